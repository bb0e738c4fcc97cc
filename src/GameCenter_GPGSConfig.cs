using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievements by name, with their Google Play Games and Game Center ids, from Resources/Achievements. Each
/// achievement's id is its place in that list, so the ids run from 0 to count-1.
/// </summary>
public class GameCenter_GPGSConfig
{
	public static readonly GameCenter_GPGSConfig instance = new GameCenter_GPGSConfig();

	public Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

	GameCenter_GPGSConfig()
	{
		Achievement[] list = JsonHelper.FromJson<Achievement>(Resources.Load<TextAsset>("Achievements").text);
		for (int i = 0; i < list.Length; i++)
		{
			list[i].id = i;
			achievements[list[i].name] = list[i];
		}
	}

	[System.Serializable]
	public class Achievement
	{
		public int id;
		public string name;
		public string gpgsID;
		public string gamecenterID;
	}
}
