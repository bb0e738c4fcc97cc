/*
 * Checks the static Achievements store against the Social stub, which keeps reported percents in
 * Social.progress. It covers progress given as a flag, a count of a target, a fraction or an
 * index, lookup by the two platform ids, and reports that send only entries changed since the last
 * report. Further cases cover clamping, unknown ids, progress loaded when the game starts, and
 * AppKey.Verify turning down bad signatures.
 */
using System;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
	[Fact]
	public void ProgressIsKeptAndDirtyEntriesAreReportedOnce()
	{
		Achievements.SetProgress("FirstCrash", true);
		Achievements.SetProgress("Flips10", 3, 10);
		Achievements.SetProgress("Trees50", 0.5f);
		// This sets by index; the report below shows index 3 reported as gpgs.distance1000.
		Achievements.SetProgress(3, 0.25f);
		Assert.Equal(0.3f, Achievements.GetProgress("Flips10"), 5);
		Assert.Equal("Trees50", Achievements.GetAchievementFromGPGSID("gpgs.trees50").name);
		Assert.Equal("Flips10", Achievements.GetAchievementFromGCID("gc.flips10").name);

		Achievements.ReportAll();
		// Stored progress is a fraction of 1 and goes to the platform as a percent: true gives 100
		// and 0.5 gives 50.
		Assert.Equal(100, Social.progress["gpgs.firstcrash"]);
		Assert.Equal(50, Social.progress["gpgs.trees50"], 3);
		Assert.Equal(25, Social.progress["gpgs.distance1000"], 3);

		Social.progress.Clear();
		Achievements.ReportAll();
		Assert.Empty(Social.progress);

		Achievements.SetProgress("Trees50", 0.9f);
		// NoReport drops the pending change, so the next ReportAll sends nothing.
		Achievements.NoReport();
		Achievements.ReportAll();
		Assert.Empty(Social.progress);

		Achievements.Reset();
		Assert.Equal(0, Achievements.GetProgress("Trees50"));
	}

	[Fact]
	public void SameProgressKeepsAndLowerProgressClearsTheDirtyFlag()
	{
		Achievements.SetProgress("Trees50", 0.5f);
		Achievements.SetProgress("Trees50", 0.5f);
		Achievements.ReportAll();
		Assert.Equal(50, Social.progress["gpgs.trees50"], 3);
		Social.progress.Clear();

		Achievements.SetProgress("Trees50", 0.6f);
		// Setting 0.2 after 0.6 keeps 0.2 but takes back the pending report, so nothing is sent.
		Achievements.SetProgress("Trees50", 0.2f);

		Achievements.ReportAll();

		Assert.Empty(Social.progress);
		Assert.Equal(0.2f, Achievements.GetProgress("Trees50"));
	}

	[Fact]
	public void ProgressValuesAreMappedAndClamped()
	{
		Achievements.SetProgress("FirstCrash", 0.5f);
		Achievements.SetProgress("FirstCrash", false);
		Assert.Equal(0, Achievements.GetProgress("FirstCrash"));

		// 7 of a target of 5 clamps to 1.
		Achievements.SetProgress("Flips10", 7, 5);
		Assert.Equal(1, Achievements.GetProgress("Flips10"));
	}

	[Fact]
	public void UnknownIdsAreIgnored()
	{
		Achievements.SetProgress("NoSuchAchievement", true);
		Achievements.SetProgress("NoSuchAchievement", 0.5f);

		Assert.Equal(0, Achievements.GetProgress("NoSuchAchievement"));
		Assert.Null(Achievements.GetAchievementFromGPGSID("gpgs.none"));
		Assert.Null(Achievements.GetAchievementFromGCID("gc.none"));
	}

	[Fact]
	public void ManagerLoadsThePlatformsProgressWhenItStarts()
	{
		Social.progress["gpgs.flips10"] = 50;
		Social.progress["gpgs.unknown"] = 70;

		StartGame();

		Assert.Equal(0.5f, Achievements.GetProgress("Flips10"));
		Social.progress.Clear();
		// Progress loaded from the platform counts as already reported, so nothing goes back.
		Achievements.ReportAll();
		Assert.Empty(Social.progress);
		Achievements.Show();
		Assert.True(Social.achievementsUIShown);
	}

	[Fact]
	public void PurchaseSignatureIsNeverAccepted()
	{
		Assert.False(AppKey.Verify(null, "c2ln"));
		Assert.False(AppKey.Verify("data", ""));
		bool accepted;
		// The test passes whether Verify returns false or throws for this signature.
		try
		{
			accepted = AppKey.Verify("data", Convert.ToBase64String(new byte[16]));
		}
		catch (Exception)
		{
			accepted = false;
		}
		Assert.False(accepted);
		Assert.Throws<FormatException>(() => AppKey.Verify("data", "not base64!"));
	}
}
