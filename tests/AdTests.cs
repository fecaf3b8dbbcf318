using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
	/// <summary>
	/// Has no upgradepage attribute: the first test appends one, and the second serves the schedule
	/// as it is and expects a NullReferenceException.
	/// </summary>
	const string Schedule = "menu=\"zzz\" levelsel=\"adc\" levelcom=\"c\" levelfail=\"ad\" levelpas=\"ad\" gamewin=\"ad\" adc=\"true\" adtime=\"40\" adctime=\"0\"";

	static JAdController Ads => Get<JAdController>("AdController");

	/// <summary>
	/// Regex.Escape makes the dots, commas and spaces in a line literal, and overlapping matches
	/// are not counted.
	/// </summary>
	static int Count(string log, string line) => Regex.Matches(log, Regex.Escape(line)).Count;

	[Fact]
	public void ServedScheduleFallsBackOnUnknownValuesAndPassesAdcAsGiven()
	{
		ServeSchedule(Schedule + " upgradepage=\"0\"");
		ExampleHost.Start();
		// Six seconds are 180 frames of 1/30 s.
		Run("wait 6");
		AssertLoggedInOrder("Chart B load", "c  adfadfadf");
		Ads.ShowAd("levelsel");
		Assert.Contains("AdColony: video played", Log);
	}

	[Fact]
	public void ScheduleWithAMissingAttributeLoadsNothing()
	{
		ServeSchedule(Schedule);
		ExampleHost.Start();
		Run("wait 18");
		Assert.Contains("Error: NullReferenceException", Log);
		Assert.DoesNotContain("Chart B load", Log);
		Assert.DoesNotContain("Sign-in", Log);
	}

	[Fact]
	public void StartUpSequenceRunsWithTheDefaultsWhenTheServerFails()
	{
		ExampleHost.Start();
		Run("wait 16");
		Assert.DoesNotContain("Notification", Log);
		Run("wait 2");
		AssertLoggedInOrder("Chartboost: interstitial cached", "AdColony: configured", "AdMob: interstitial loaded",
			"AdMob: banner created", "c  adfadfadf", "Chartboost: interstitial cached", "AdMob: interstitial loaded",
			"Sign-in: button placed at 100, 5", "Notification: local notification scheduled");
	}

	[Fact]
	public void ShowadShowsOnlyOnceTheIntervalHasPassed()
	{
		ExampleHost.Start();
		Run("wait 6");
		Ads.ShowAd("levelsel");
		Assert.DoesNotContain("interstitial shown", Log);
		// By the next ShowAd, 41 seconds of game time have passed. The LoadAd and ShowAd right
		// after it must not show a second interstitial.
		Run("wait 35");
		Ads.ShowAd("levelsel");
		Ads.LoadAd("levelsel");
		Ads.ShowAd("levelsel");
		Assert.Equal(1, Count(Log, "AdMob: interstitial shown"));
	}

	[Fact]
	public void LevelListLoadsTheFullScreenAdAndMoreGamesOpens()
	{
		ExampleHost.Start();
		// After the playGui tap, 3.9 s is 117 frames and the 0.2 s below is six more, so the one
		// extra interstitial load has to fall within those six frames.
		Run("wait 6 tap taptoPlay wait 3 tap playGui wait 3.9");
		var before = Count(Log, "AdMob: interstitial loaded");
		Run("wait 0.2");
		Assert.Equal(before + 1, Count(Log, "AdMob: interstitial loaded"));
		Ads.OpenMoreGame();
		Assert.True(Shown("MoreGameP") && MoreGameAction.ismoreGameShowing);
	}

	[Fact]
	public void PushIsAddedOnceFromLevel3()
	{
		ExampleHost.Start();
		PlayerPrefs.SetInt("Level", 2);
		Ads.AddPushWoosh();
		Assert.Null(Get<PushNotificationsAndroid>("AdController"));
		PlayerPrefs.SetInt("Level", 3);
		Ads.AddPushWoosh();
		Ads.AddPushWoosh();
		// A component added outside a level build gets its Start only on the next Step, so frames
		// must pass before the push line is logged; 0.1 s is 3 frames.
		Run("wait 0.1");
		Assert.Equal(1, Count(Log, "Push: registered"));
	}

	[Fact]
	public void AdColonyVideoRewardsThroughToostPanelOrSaysItFailed()
	{
		ExampleHost.Start();
		Run("tap plusSymbol wait 3");
		new GameObject("StoreCoins(Clone)");
		var adColony = Get<JAdColony>("AdController");
		adColony.ShowAd();
		Assert.Equal(1, PlayerPrefs.GetInt("XP"));
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("YOU GOT 1 XP", Get<GUIText>("ToostPanel").text);
		adColony.PlayAVideo("unconfigured zone");
		Assert.Equal("VIDEO COULD NOT BE LOADED", Get<GUIText>("ToostPanel").text);
		adColony.PlayV4VCAd("YOUR_ADCOLONY_V4VC_ZONE_ID", true, true);
		Assert.Equal(2, PlayerPrefs.GetInt("XP"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLives"));
	}
}
