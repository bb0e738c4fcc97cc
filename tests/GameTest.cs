using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene's objects in code as the host does, and resets the state that the tests share.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		ClearScene();
		PlayerPrefs.DeleteAll();
		Social.progress.Clear();
		Social.achievementsUIShown = false;
		Application.openedURL = null;
		Application.quitRequested = false;
		AudioListener.volume = 1;
		GameData.coins = 0;
		GameData.productsBought.Clear();
		DraranorMessages.notifications.Clear();
		Achievements.Reset();
	}

	protected static void ClearScene()
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			UnityEngine.Object.Destroy(go);
		Global.instance = null;
	}

	/// <summary>
	/// The first scene's objects, BrakesGlobal.Create and a frame.
	/// </summary>
	protected static void StartGame()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		GameObject hud = new GameObject("HUD");
		hud.AddComponent<HUDManager>();
		GameObject dialog = Child(hud, "DynamicDialog");
		foreach (string name in new[] { "Title", "Message", "Button0", "Button1" })
		{
			GameObject part = Child(dialog, name);
			part.AddComponent<Text>();
			if (name.StartsWith("Button"))
				part.AddComponent<Button>();
		}
		dialog.SetActive(false);
		Make<ChannelManager>("ChannelManager", c => c.CurrentChannel = "official");
		BrakesGlobal.Create();
		Engine.Frame(0.1f);
	}

	/// <summary>
	/// Adds the component to a new object with its fields set before Awake, as a scene's are.
	/// </summary>
	protected static T Make<T>(string name, Action<T> setup = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T component = go.AddComponent<T>();
		if (setup != null)
			setup(component);
		go.SetActive(true);
		return component;
	}

	protected static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	protected static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
