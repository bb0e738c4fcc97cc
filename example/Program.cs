/*
 * Builds the first scene by hand, putting each manager on its own GameObject, then calls
 * BrakesGlobal.Create and runs three frames of 1/30 s each. It then prints the store products and
 * notifications that the game set up during those frames.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the first scene (its objects, BrakesGlobal.Create, a few frames) and prints
/// what the game set up.
/// </summary>
public static class Program
{
	public static void Main()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		// AudioSource goes on first because AudioManager's Awake fetches it with GetComponent.
		new GameObject("AudioManager").AddComponent<AudioSource>().gameObject.AddComponent<AudioManager>();
		new GameObject("FXManager").AddComponent<FXManager>();
		// SpawnBling parents every bling to canvasRect, so it is given a canvas here.
		new GameObject("CoinBlinger").AddComponent<CoinBlinger>().canvasRect = new GameObject("Canvas").AddComponent<RectTransform>();
		GameObject hud = new GameObject("HUD");
		hud.AddComponent<HUDManager>();
		new GameObject("DynamicDialog").transform.SetParent(hud.transform);
		new GameObject("ChannelManager").AddComponent<ChannelManager>().CurrentChannel = "official";
		new GameObject("RemoteSettingManager").AddComponent<RemoteSettingManager>();
		new GameObject("DateTimeManager").AddComponent<DateTimeManager>();
		new GameObject("TalkingDataManager").AddComponent<TalkingDataManager>();

		BrakesGlobal.Create();
		for (int i = 0; i < 3; i++)
			Engine.Frame(1 / 30f);

		Console.WriteLine("Store products:");
		// StoreManager.Start clears this dictionary, then raises OnFakeProductRequest, whose
		// handler fills it through FakeCacheProduct.
		foreach (StoreProduct product in StoreManager.products.Values)
			Console.WriteLine("  {0,-20} {1,-14} {2,-8} {3}", product.productIdentifier, product.localizedTitle, product.price, product.iapId);
		Console.WriteLine("Notifications:");
		foreach (DraranorMessages.Notification notification in DraranorMessages.notifications)
			Console.WriteLine("  {0}: {1}", notification.id, notification.title);
	}
}
