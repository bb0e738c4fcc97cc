/*
 * Resets daily flags once per calendar day. On Start it compares the stored last login date with
 * today, resets if that date is earlier, then stores the current time.
 */
using System;
using UnityEngine;

public class DateTimeManager : MonoBehaviour
{
	public static DateTime lastLoginTime;
	const string KEY_LOGIN_TIME = "lastLoginTime";

	// Use this for initialization
	void Start()
	{
		// With no saved value the default is today, so a first launch skips the reset.
		string lastTime = PlayerPrefs.GetString(KEY_LOGIN_TIME, DateTime.Today.ToString());
		if (DateTime.Parse(lastTime).Date < DateTime.Today)
		{
			ResetDailyData();
		}
		lastLoginTime = DateTime.Now;
		PlayerPrefs.SetString(KEY_LOGIN_TIME, lastLoginTime.ToString());
	}

	private void ResetDailyData()
	{
		PlayerPrefs.SetInt("ShowLuckyPack", 1);//支持领取
		PlayerPrefs.SetInt("BonusAdAmount", 0);//看广告次数
	}
}
