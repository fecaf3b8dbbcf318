/*
 * Drives the title menu with scripted tap, wait and send steps. Each test seeds PlayerPrefs before
 * ExampleHost.Start so that the start-up code can read them. The tests then check which page
 * objects are shown, the GUI text and insets, the stored prefs and the loaded level. ToLevelList
 * is the shared route to the level list, and some tests append a level tap to it.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Tap steps that change page are each followed by a 3 second wait. Anything appended to this
	/// string must start with a space.
	/// </summary>
	const string ToLevelList = "tap taptoPlay wait 3 tap missionIcon tap playGui wait 3";

	[Fact]
	public void TitlePageIsSizedAndShowsMoneyGoldAndUnlockedMissions()
	{
		PlayerPrefs.SetInt("TotalAmount", 500);
		PlayerPrefs.SetInt("NoOfGold", 7);
		PlayerPrefs.SetInt("MissionLockNo", 3);
		ExampleHost.Start();
		Assert.True(Shown("menuObj") && !Shown("selectionObj"));
		Assert.Equal(new Rect(0, 0, 1280, 800), Get<GUITexture>("menubg").pixelInset);
		Assert.Equal("500", Get<GUIText>("moneyText").text);
		Assert.Equal("7", Get<GUIText>("goldText").text);
		Run(ToLevelList);
		// With MissionLockNo 3, the third mission button shows and the fourth does not.
		Assert.True(Shown("m3") && !Shown("m4"));
	}

	[Fact]
	public void ComeToSelectionOpensTheSelectionPageWithTheFirstLevelsUnlocked()
	{
		PlayerPrefs.SetString("ComeTo", "Selection");
		ExampleHost.Start();
		Run("wait 0.3");
		Assert.True(Shown("selectionObj") && Shown("missionIcon") && !Shown("menuObj") && !Shown("missionObj"));
		// Neither lock number is seeded in this test, yet both read 1 after start.
		Assert.Equal(1, PlayerPrefs.GetInt("MissionLockNo"));
		Assert.Equal(1, PlayerPrefs.GetInt("ContractLockNo"));
	}

	[Fact]
	public void MissionPathLoadsTheChosenMission()
	{
		PlayerPrefs.SetInt("MissionLockNo", 2);
		ExampleHost.Start();
		Run(ToLevelList + " tap m2");
		// Mission 2 is unlocked here, so tapping it fills the detail text and records MissionNo 2,
		// which playGui then loads as Mission2.
		Assert.Equal("OBJECTIVE: \nGET THE PLACE BACK\nDeal Amount : 1400\nGOLD : 1", Get<GUIText>("DetailText").text);
		Assert.Equal(2, PlayerPrefs.GetInt("MissionNo"));
		Run("tap playGui");
		Assert.Equal("Mission2", Application.loadedLevelName);
	}

	[Fact]
	public void ContractPathShowsItsTargetInWanted()
	{
		PlayerPrefs.SetInt("ContractLockNo", 3);
		ExampleHost.Start();
		// This follows the same route as ToLevelList but taps contractIcon instead of missionIcon.
		Run("tap taptoPlay wait 3 tap contractIcon tap playGui wait 3 tap c3");
		Assert.Equal("OBJECTIVE: KILL TWO GUY\nTime : 80 Sec\nDeal Amount : 800", Get<GUIText>("DetailText").text);
		Run("tap playGui wait 0.1");
		Assert.Equal("Wanted", Application.loadedLevelName);
		Assert.Equal("Two Guy are Standing On \ntop of The Building \nKill Those Two Person. ", Get<GUIText>("helpdetailText").text);
		Assert.Equal(new Rect(0, 0, 549, 485), Get<GUITexture>("helpBg").pixelInset);
	}

	[Fact]
	public void BackReturnsToTheTitleAndALockedLevelChangesNothing()
	{
		ExampleHost.Start();
		Run(ToLevelList + " tap m2");
		// No MissionLockNo is seeded, so m2 counts as locked. The detail text shows the generic
		// message and MissionNo stays 0.
		Assert.Equal("GET THE PLACES BACK\nBY KILLING ALL ENEMY", Get<GUIText>("DetailText").text);
		Assert.Equal(0, PlayerPrefs.GetInt("MissionNo"));
		// The first back tap returns from the level list to selection, and the second returns to
		// the title.
		Run("tap backGui wait 3 tap backGui wait 3");
		Assert.True(Shown("menuObj") && !Shown("selectionObj"));
	}

	[Fact]
	public void StoreAndSettingsOpenAfterTheFadeAndCloseAndGunWarningOpensGunSelection()
	{
		ExampleHost.Start();
		Run("tap plusSymbol wait 2");
		Assert.False(Shown("storePageObj"));
		// The store page is not yet shown 2 seconds after the tap but is shown by 3 seconds.
		Run("wait 1");
		Assert.True(Shown("storePageObj"));
		Run("tap closeGui wait 3 tap settingsGui wait 3");
		Assert.True(!Shown("storePageObj") && Shown("settingPageObj"));
		Run("tap closeGuiSetting wait 3");
		Assert.False(Shown("settingPageObj"));
		Run("tap gunWarningGui wait 3");
		Assert.Equal("GunSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MoreGamesBlocksMenuTapsUntilClosed()
	{
		ExampleHost.Start();
		// While MoreGameP is open, the taptoPlay tap does not open selection.
		Run("tap moregameGui tap taptoPlay wait 3");
		Assert.True(Shown("MoreGameP") && !Shown("selectionObj"));
		Run("tap moreGameClose tap taptoPlay wait 3");
		Assert.True(!Shown("MoreGameP") && Shown("selectionObj"));
	}
}
