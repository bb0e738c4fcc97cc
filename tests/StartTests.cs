/*
 * Tests what BrakesGlobal.Create sets up on a started game: the global object's components, the
 * offline price list, the purchase packs and their cache, translations, theme hooks, and the
 * handlers for mute, notifications, ads and scene buttons. Each test begins with StartGame.
 * PlayerPrefs survive ClearScene, which is how cached packs return on a second start.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void CreateSetsUpTheGlobalObject()
	{
		StartGame();

		GameObject global = Global.instance.gameObject;
		Assert.IsType<BrakesGlobal>(Global.instance);
		Assert.NotNull(global.GetComponent<GameCenter_GPGSManager>());
		Assert.NotNull(global.GetComponent<Gamepad>());
		Assert.Same(global.GetComponent<InputManager>(), InputManager.instance);
		Assert.NotNull(global.GetComponent<DraranorCompass>());
		Assert.NotNull(global.GetComponent<BrakesReplayManager>());
		Assert.Same(global.GetComponent<StoreManager>(), StoreManager.instance);
		Assert.Equal("FAILY RIDER", XPromo.xPromoGameDefault);
		Assert.Equal(6, ThemeInfo.GetRandomThemeRange());
		Assert.Equal(6, PurchasePacks.GetAllPacks().Length);
		Assert.True(StoreManager.products.ContainsKey("brakes.removeads"));
	}

	[Fact]
	public void SecondCreateDoesNothing()
	{
		StartGame();
		Global first = Global.instance;

		// A second Create keeps the first global and adds no other BrakesGlobal.
		BrakesGlobal.Create();

		Assert.Same(first, Global.instance);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<BrakesGlobal>());
	}

	[Fact]
	public void StoreServesTheOfflinePriceList()
	{
		StartGame();

		string id = Application.identifier;
		// car.matador1 and anita.default are not in the list. Each iapId joins the application
		// identifier to a suffix of kind and price, so ¥12 gives .car.12 for a car and .noads.12
		// for ad removal.
		Assert.False(StoreManager.products.ContainsKey("car.matador1"));
		Assert.Equal("¥6", StoreManager.products["car.matador2"].price);
		Assert.Equal("¥12", StoreManager.products["car.hornet3"].price);
		Assert.Equal(id + ".car.12", StoreManager.products["car.hornet3"].iapId);
		Assert.Equal("¥18", StoreManager.products["car.specialchina3"].price);
		Assert.False(StoreManager.products.ContainsKey("anita.default"));
		Assert.Equal(id + ".faily.6", StoreManager.products["phil.santa1"].iapId);
		Assert.Equal(id + ".anita.6", StoreManager.products["anita.santa1"].iapId);
		// Pack prices are in dollars, while cars, costumes and ad removal are priced in yuan.
		Assert.Equal("$0.18", StoreManager.products["pack.xmas"].price);
		Assert.Equal("$0.045", StoreManager.products["pack.novice"].price);
		Assert.Equal("¥12", StoreManager.products["brakes.removeads"].price);
		Assert.Equal(id + ".noads.12", StoreManager.products["brakes.removeads"].iapId);
	}

	[Fact]
	public void CodedPacksAreRegisteredWithThisYearsDates()
	{
		StartGame();

		PurchasePacks.Pack[] packs = PurchasePacks.GetAllPacks();
		Assert.Equal(new[] { "pack.novice", "pack.xmas", "pack.weiyaji", "pack.cnnewyear", "pack.valentine", "pack.timelimit" }, packs.Select(p => p.productID));
		int year = DateTime.Today.Year;
		// Pack dates use the current year: the second pack starts on 24 December and the fifth
		// ends on 16 February.
		Assert.Equal(new DateTime(year, 12, 24).Ticks, packs[1].validFromTicks);
		Assert.Equal(new DateTime(year, 2, 16).Ticks, packs[4].validTilTicks);
	}

	[Fact]
	public void CachedPacksComeBackAndCodedOnesReplaceThem()
	{
		StartGame();
		// Packs added here come back after ClearScene, which leaves PlayerPrefs alone. On restart
		// the six coded packs plus pack.old make 7, and the coded pack.novice replaces the cached
		// title.
		PurchasePacks.AddPack(new PurchasePacks.Pack { productID = "pack.old", productIDs = new string[0], title = "old" });
		PurchasePacks.AddPack(new PurchasePacks.Pack { productID = "pack.novice", productIDs = new string[0], title = "old" });
		ClearScene();

		StartGame();

		PurchasePacks.Pack[] packs = PurchasePacks.GetAllPacks();
		Assert.Equal(7, packs.Length);
		Assert.Equal("old", packs.Single(p => p.productID == "pack.old").title);
		Assert.Equal("新手礼包", packs.Single(p => p.productID == "pack.novice").title);
	}

	[Fact]
	public void MuteMessagesSilenceAndRestoreTheGame()
	{
		StartGame();

		// MuteGame sets the listener volume to 0, and UnmuteGame sets it back to 1.
		Global.instance.gameObject.SendMessage("MuteGame", "");
		Assert.Equal(0, AudioListener.volume);
		Global.instance.gameObject.SendMessage("UnmuteGame", "");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void CrossPromotionNotificationOpensTheStorePageOnOk()
	{
		StartGame();
		DraranorMessages.Notification notification = DraranorMessages.notifications.Single(n => n.id == "PLAY_SKATER");
		Transform dialog = HUDManager.instance.transform.Find("DynamicDialog");

		// A tap fills and shows the dynamic dialog. Button1 cancels: it logs the decline, opens no
		// URL and hides the dialog. Button0 logs acceptance and opens the store page.
		notification.onTap();
		Assert.True(dialog.gameObject.activeSelf);
		Assert.Contains("Faily Skater", dialog.Find("Message").GetComponent<Text>().text);
		Assert.Equal("取消", dialog.Find("Button1").GetComponent<Text>().text);
		string log = Log(() => dialog.Find("Button1").GetComponent<Button>().onClick.Invoke());
		Assert.Contains("PlayFailySkater declined", log);
		Assert.Null(Application.openedURL);
		Assert.False(dialog.gameObject.activeSelf);

		notification.onTap();
		log = Log(() => dialog.Find("Button0").GetComponent<Button>().onClick.Invoke());
		Assert.Contains("PlayFailySkater accepted", log);
		Assert.Contains("failyskater", Application.openedURL);
	}

	[Fact]
	public void TranslationsOfCommonAndOnlineAreLoaded()
	{
		StartGame();

		Assert.Equal("确定", Translation.Get("popup.okay"));
		Assert.Equal("中国", Translation.Get("theme.china"));
		Assert.Equal("获取 Faily Skater", Translation.Format("gameoverscreen.get", "Faily Skater"));
	}

	[Fact]
	public void UnknownTranslationKeyGivesTheKey()
	{
		Assert.Equal("no.such.key", Translation.Get("no.such.key"));
	}

	[Fact]
	public void ThemeHooksLimitTheRandomPickAndKeepTheIndex()
	{
		StartGame();

		// Random picks with -1 all stay within themes 0 to 5, while JAPAN_INDEX keeps index 8,
		// outside that range.
		for (int i = 0; i < 200; i++)
		{
			ThemeInfo.SelectTheme(-1);
			Assert.InRange(ThemeInfo.currentIndex, 0, 5);
		}
		ThemeInfo.SelectTheme(BrakesThemeInfo.JAPAN_INDEX);
		Assert.Equal(8, ThemeInfo.currentIndex);
	}

	[Fact]
	public void RemoveAdsButtonHidesAndRecordsThePurchase()
	{
		StartGame();
		RemoveAdsButton button = Make<RemoveAdsButton>("RemoveAds");
		// The button is hidden after a frame, yet clicking it still records the product in
		// GameData and in the saved productsBought string.
		Engine.Frame(0.1f);
		Assert.False(button.gameObject.activeSelf);

		button.OnButtonClicked();

		Assert.Contains("brakes.removeads", GameData.productsBought);
		Assert.Contains("brakes.removeads", PlayerPrefs.GetString("productsBought"));
	}

	[Fact]
	public void TalkingDataSessionFollowsPauseAndResume()
	{
		StartGame();
		Make<TalkingDataManager>("TalkingData");

		// Pause(false) starts the session with the channel set by StartGame's ChannelManager, and
		// Pause(true) ends it.
		Engine.Pause(false);
		Assert.True(TalkingDataPlugin.sessionActive);
		Assert.Equal("YOUR_TALKINGDATA_APP_ID", TalkingDataPlugin.appId);
		Assert.Equal("official", TalkingDataPlugin.channelId);
		Engine.Pause(true);
		Assert.False(TalkingDataPlugin.sessionActive);
	}

	[Fact]
	public void TestButtonOpensTheNovicePack()
	{
		StartGame();
		// The Game scene is loaded first so the switch to vehicle selection can be seen.
		SceneManager.LoadScene("Game");

		Make<TestButton>("TestButton").GoBuyPack();

		Assert.Equal("pack.novice", ChannelManager.Instance.CurrentPackId);
		Assert.Equal(GameManager.VEHICLE_SELECTION_SCENE, SceneManager.GetActiveScene().name);
		Assert.True(GameManager.showPackOnSelection);
	}

	[Fact]
	public void PackPopupOpensTheLuckyPack()
	{
		StartGame();
		SceneManager.LoadScene("Game");

		// The popup chooses pack.timelimit and then opens vehicle selection.
		Make<PopupPackScreen>("PopupPack").OnButtonClicked();

		Assert.Equal("pack.timelimit", ChannelManager.Instance.CurrentPackId);
		Assert.Equal(GameManager.VEHICLE_SELECTION_SCENE, SceneManager.GetActiveScene().name);
	}
}
