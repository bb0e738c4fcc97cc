/*
 * Forwards SDK and ad calls to Java methods of the same names on the current Unity Android
 * activity.
 */
using UnityEngine;

public static class KATrackingAndroidBridge
{
	/// <summary>
	/// These static fields resolve the activity once, when the class is first used, which needs the
	/// Android player.
	/// </summary>
	public static AndroidJavaClass PlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	public static AndroidJavaObject activity = PlayerClass.GetStatic<AndroidJavaObject>("currentActivity");

	public static void InitSDK()
	{
		activity.Call("InitSDK");
	}

	public static void ShowSplash()
	{
		activity.Call("ShowSplash");
	}

	public static void ShowInterstitial()
	{
		activity.Call("ShowInterstitial");
	}

	public static void ShowRewardVideo()
	{
		activity.Call("ShowRewardVideo");
	}
}
