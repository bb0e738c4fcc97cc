using UnityEngine;

/// <summary>
/// The one object that lives across scenes. It loads the translations, and takes the messages that the native side
/// sends to the object "Global".
/// </summary>
public class Global : MonoBehaviour
{
	public static Global instance;

	protected virtual void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);

		Translation.Load("Common");
		foreach (string file in GetAdditionalCommonTranslationFiles())
		{
			Translation.Load(file);
		}
	}

	public virtual string[] GetAdditionalCommonTranslationFiles()
	{
		return new string[0];
	}

	protected virtual void MuteGame(string str)
	{
	}

	protected virtual void UnmuteGame(string str)
	{
	}
}
