using UnityEngine;

/// <summary>
/// Signs in to the platform's achievements: when it starts it loads the progress stored there.
/// </summary>
public class GameCenter_GPGSManager : MonoBehaviour
{
	static GameCenter_GPGSManager instance;

	public static void Create()
	{
		if (!instance)
		{
			instance = Global.instance.gameObject.AddComponent<GameCenter_GPGSManager>();
		}
	}

	void Start()
	{
		Achievements.Refresh();
	}
}
