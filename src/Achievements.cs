/*
 * Keeps each achievement's progress as a fraction from 0 to 1 and sends only the changed entries
 * to the social platform. Two static arrays hold the state, indexed by each config entry's integer
 * id. Clear sizes them from the config's achievement count, and the static constructor runs it
 * first. Refresh fills the arrays from the platform and then clears the dirty flags, so loaded
 * values are not sent back.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Achievement = GameCenter_GPGSConfig.Achievement;

public static class Achievements
{
	/// <summary>
	/// Indexed by Achievement.id, so every config id must lie in 0..Count-1 or the array access
	/// throws.
	/// </summary>
	static private float[] progress;
	static private bool[] dirty;
    
	static Achievements ()
    {
        Clear ();
	}

    public static bool IdIsValid (string id) 
    {
        return GameCenter_GPGSConfig.instance.achievements.ContainsKey(id);
    }

    /// <summary>
    /// Reallocates both arrays, which drops all progress and dirty flags; entries added to the
    /// config later only get slots after another call.
    /// </summary>
    public static void Clear() 
	{       		
		int achievementCount = GameCenter_GPGSConfig.instance.achievements.Count;

        progress = new float[achievementCount];
		dirty = new bool[achievementCount];		
	}

    public static void SetProgress (int id, float progress)
    {		
        // An entry is marked dirty when progress goes up, and stays dirty when the same value is set
        // again. Setting a lower value overwrites the progress and clears the flag.
        dirty[id] = Achievements.progress[id] < progress || dirty[id] && Achievements.progress[id] == progress;
        Achievements.progress [id] = progress;
	}

    public static void SetProgress (string id, bool complete)
    {
        if (!IdIsValid (id))
            return;                
        SetProgress (id, complete ? 1 : 0);
    }

    public static void SetProgress (string id, float progress)
    {	        
        if (!IdIsValid (id))
            return;

		Achievement gcentry = GameCenter_GPGSConfig.instance.achievements[id];

        SetProgress (gcentry.id, progress);
	}

    /// <summary>
    /// Turns a count toward a target into a fraction clamped to 0..1; for example 3 of 4 gives
    /// 0.75, and 6 of 4 gives 1.
    /// </summary>
    public static void SetProgress (string id, int progress, int target)
    {		
        SetProgress (id, Mathf.Clamp01 (progress / (float)target));
	}

	public static float GetProgress (string id)
    {
        // Unknown ids read as 0 instead of throwing.
        return IdIsValid (id) ? progress[GameCenter_GPGSConfig.instance.achievements [id].id] : 0;
	}

	/// <summary>
	/// Marks every entry as already reported, so the next ReportAll sends nothing.
	/// </summary>
	public static void NoReport()
    {
		for(int i = 0; i <  GameCenter_GPGSConfig.instance.achievements.Count; i++)
        {
            dirty[i] = false;
		}
	}

	/// <summary>
	/// Sends each dirty entry's progress to the platform as a percent, under its GPGS id, and clears its flag.
	/// </summary>
	public static void ReportAll() 
	{
        var achievements = GameCenter_GPGSConfig.instance.achievements.Values;

        foreach(Achievement gcentry in achievements)
        {            
            if (!dirty[gcentry.id])
            {
                continue;
            }
            // ReportProgress takes a percent, so a stored 0.75 is sent as 75. With a null callback
            // the result is not checked, and the flag is cleared either way.
            Social.ReportProgress (gcentry.gpgsID, progress[gcentry.id] * 100.0, null);
            dirty[gcentry.id] = false;
        }
    }

    /// <summary>
    /// Linear scan over the config values; returns null when nothing matches, which Refresh uses to
    /// skip unknown platform ids.
    /// </summary>
    public static Achievement GetAchievementFromGPGSID (string idStr)
    {        
        var achievements = GameCenter_GPGSConfig.instance.achievements.Values;

        foreach(Achievement gcentry in achievements)
        {            
            if (gcentry.gpgsID == idStr)
            {
                return gcentry;
            }
        }
        return null;
    }

    public static Achievement GetAchievementFromGCID (string idStr)
    {        
        var achievements = GameCenter_GPGSConfig.instance.achievements.Values;

        foreach(Achievement gcentry in achievements)
        {            
            if (gcentry.gamecenterID == idStr)
            {
                return gcentry;
            }
        }
        return null;
    }

    public static void Refresh ()
    {
        Social.LoadAchievements (achievements =>
        {            
            // Local state is wiped before the loaded values are applied, so achievements the
            // platform does not return end at 0.
            Clear ();
            foreach (IAchievement achievement in achievements)
            {                
                Achievement gcentry = GetAchievementFromGPGSID (achievement.id);                                
                if (gcentry == null)
                {
                    continue;
                }
		        // The platform gives a percent, so 50 is stored as 0.5.
		        SetProgress (gcentry.id, (float)(achievement.percentCompleted * 0.01));
            }
            // The SetProgress calls above mark raised entries dirty; clearing them here keeps
            // ReportAll from resending values that came from the platform.
            NoReport ();
        });
    }

    public static void Show ()
    {
        Social.ShowAchievementsUI ();
    }

    public static void Reset ()
    {
        Clear ();
    }
}
