/*
 * Only logs each notification offer's tag and whether it was accepted.
 */
using UnityEngine;

public static class Analytics
{
	public static void NotificationOffer(string tag, bool accepted)
	{
		Debug.Log("Analytics: NotificationOffer " + tag + (accepted ? " accepted" : " declined"));
	}
}
