// Stand-in for Unity's player services: preferences in memory, resources read from Resources/ beside the program,
// scenes by name, JsonUtility through Newtonsoft.Json, and plain platform services (Social, RemoteSettings) that
// keep what they are told. There is no browser, store or settings server here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return prefs.TryGetValue(key, out value) ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return prefs.TryGetValue(key, out value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void Save()
		{
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public static class Application
	{
		public static string identifier = "com.example.brakes";
		// Kept so that they can be read: there is no browser to open and no player to quit.
		public static string openedURL;
		public static bool quitRequested;

		public static void OpenURL(string url)
		{
			openedURL = url;
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/path.txt or .json beside the program as a TextAsset; null when there is none.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			foreach (string extension in new[] { ".txt", ".json" })
			{
				string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", path + extension);
				if (File.Exists(file))
					return new TextAsset(File.ReadAllText(file)) as T;
			}
			return null;
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json);
		}

		public static string ToJson(object obj, bool prettyPrint = false)
		{
			return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None);
		}
	}

	public static class Social
	{
		// The platform's progress in percent by achievement id, as ReportProgress stored it.
		public static readonly Dictionary<string, double> progress = new Dictionary<string, double>();
		public static bool achievementsUIShown;

		public static void ReportProgress(string achievementID, double percent, Action<bool> callback)
		{
			progress[achievementID] = percent;
			if (callback != null)
				callback(true);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());
		}

		public static void ShowAchievementsUI()
		{
			achievementsUIShown = true;
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
		}
	}

	public static class RemoteSettings
	{
		public delegate void UpdatedEventHandler();

		public static event UpdatedEventHandler Updated;
		// The values that the settings service holds; the host gives them.
		public static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool GetBool(string key, bool defaultValue = false)
		{
			object value;
			return values.TryGetValue(key, out value) ? Convert.ToBoolean(value) : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) ? Convert.ToInt32(value) : defaultValue;
		}

		public static void ForceUpdate()
		{
			if (Updated != null)
				Updated();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static Scene activeScene;

		public static void LoadScene(string sceneName)
		{
			activeScene.name = sceneName;
		}

		public static Scene GetActiveScene()
		{
			return activeScene;
		}
	}
}
