/*
 * Tests stand-alone scene components: the quit and coupon dialogs, the daily reset stored in
 * PlayerPrefs, fetching a text file, the array JSON helper and the remote settings listener. Most
 * tests build one component with Make and run a frame where its first update matters.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : GameTest
{
	[Fact]
	public void QuitDialogShowsOnceClosesAndQuits()
	{
		StartGame();
		QuitGameDialog dialog = Make<QuitGameDialog>("QuitDialog", d => d.gameObject.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController());
		Assert.False(dialog.gameObject.activeSelf);
		Animator animator = dialog.GetComponent<Animator>();
		int closed = Animator.StringToHash("Closed");

		dialog.Show();
		Assert.True(dialog.gameObject.activeSelf);
		// Cancel only sets the animator's Closed bool, and a Show during closing leaves it set.
		// The object goes inactive only on the DisableSelf event.
		dialog.OnButtonCancelClicked();
		Assert.True(animator.GetBool(closed));
		dialog.Show();
		Assert.True(animator.GetBool(closed));
		dialog.gameObject.SendMessage("DisableSelf");
		Assert.False(dialog.gameObject.activeSelf);

		dialog.Show();
		dialog.OnButtonConfirmClicked();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void CouponDialogShowsTheResultAndCloses()
	{
		CouponResultDialog dialog = Make<CouponResultDialog>("CouponDialog", d => d.CallbackText = new GameObject("Text").AddComponent<Text>());

		dialog.SetCallbackText("兑换成功");
		dialog.Show();
		Assert.True(dialog.gameObject.activeSelf);
		Assert.Equal("兑换成功", dialog.CallbackText.text);
		dialog.OnButtonCancelClicked();
		Assert.False(dialog.gameObject.activeSelf);
	}

	[Fact]
	public void NewDayResetsTheDailyOffers()
	{
		// A login saved yesterday makes the first update set ShowLuckyPack to 1, clear
		// BonusAdAmount and save today as the login time.
		PlayerPrefs.SetString("lastLoginTime", DateTime.Today.AddDays(-1).ToString());
		PlayerPrefs.SetInt("BonusAdAmount", 3);

		Make<DateTimeManager>("DateTime");
		Engine.Frame(0.1f);

		Assert.Equal(1, PlayerPrefs.GetInt("ShowLuckyPack"));
		Assert.Equal(0, PlayerPrefs.GetInt("BonusAdAmount"));
		Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString("lastLoginTime")).Date);
	}

	[Fact]
	public void SameDayResetsNothing()
	{
		// A zone whose date is not UTC's now, so that a login time kept in UTC falls on another day.
		string zone = Environment.GetEnvironmentVariable("TZ");
		// From 10:00 UTC on, UTC+14 is chosen (the Etc sign is reversed); otherwise UTC-12. Either
		// way the local date differs from UTC's: at 11:00 UTC the local time is 01:00 the next
		// day.
		Environment.SetEnvironmentVariable("TZ", DateTime.UtcNow.Hour >= 10 ? "Etc/GMT-14" : "Etc/GMT+12");
		// Clearing the cache makes the local zone be read again from TZ; the finally block
		// restores both.
		TimeZoneInfo.ClearCachedData();
		try
		{
			Make<DateTimeManager>("DateTime");
			Engine.Frame(0.1f);
			Make<DateTimeManager>("DateTime");
			Engine.Frame(0.1f);

			// The second manager sees the first one's login as today, so ShowLuckyPack is never
			// written and keeps the default of -1.
			Assert.Equal(-1, PlayerPrefs.GetInt("ShowLuckyPack", -1));
			Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString("lastLoginTime")).Date);
		}
		finally
		{
			Environment.SetEnvironmentVariable("TZ", zone);
			TimeZoneInfo.ClearCachedData();
		}
	}

	[Fact]
	public void NetInfoShowsTheFetchedText()
	{
		string folder = Path.Combine(Path.GetTempPath(), "netinfo-test");
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "notice.txt"), "服务器维护");

		GetNetInfo info = Make<GetNetInfo>("NetInfo", n =>
		{
			n.text = n.gameObject.AddComponent<Text>();
			n.address = new Uri(folder + "/").AbsoluteUri;
			n.fileName = "notice.txt";
		});

		// No frame runs, so the text must already be filled when Make returns.
		Assert.Equal("服务器维护", info.text.text);
	}

	[Fact]
	public void JsonHelperRoundTripsAnArray()
	{
		int[] values = { 3, 1, 2 };

		// The array is wrapped in an object under Items. Both the compact and the indented forms
		// read back to the same values.
		Assert.Equal("{\"Items\":[3,1,2]}", JsonHelper.ToJson(values));
		Assert.Equal(values, JsonHelper.FromJson<int>(JsonHelper.ToJson(values)));
		string pretty = JsonHelper.ToJson(values, true);
		Assert.Contains("\n", pretty);
		Assert.Equal(values, JsonHelper.FromJson<int>(pretty));
	}

	[Fact]
	public void RemoteSettingsUpdateReachesTheManager()
	{
		RemoteSettingManager manager = Make<RemoteSettingManager>("RemoteSettings");
		Engine.Frame(0.1f);
		RemoteSettings.values["IS_SHOW_REWARD_INTERSTITIAL"] = true;
		RemoteSettings.values["BONUS_AD_REWARD"] = 50;
		RemoteSettings.values["BONUS_AD_LIMIT"] = 3;

		RemoteSettings.ForceUpdate();

		Assert.True(manager.isShowRewardCoinButton);
		Assert.Equal(50, manager.reward);
		Assert.Equal(3, manager.limit);
		Assert.Same(manager, RemoteSettingManager.Instance);
	}
}
