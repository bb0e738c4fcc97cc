using UnityEngine;

public static class KATrackingAndroidBridge
{
	public static AndroidJavaClass PlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	public static AndroidJavaObject activity = PlayerClass.GetStatic<AndroidJavaObject>("currentActivity");

	public static void InitSDK()
	{
	}

	public static void ShowSplash()
	{
	}

	public static void ShowInterstitial()
	{
	}

	public static void ShowRewardVideo()
	{
	}
}
