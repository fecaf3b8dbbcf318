/*
 * Checks the settings toggles and their stored prefs, the pause page that Mission1 opens on load,
 * its home route back to Menu, and the joystick delay after resume. AssertLoggedInOrder checks
 * that log lines appear in the given order.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void TogglesStartOnAndSwitchTexturePrefAndMusic()
	{
		ExampleHost.Start();
		Run("tap settingsGui wait 3");
		Assert.Equal("soundOn", Get<GUITexture>("soundToggle").texture.name);
		Assert.Equal("musicOn", Get<GUITexture>("musicToggle").texture.name);
		Assert.False(Get<AudioSource>("UIROOT").mute);
		Run("tap soundToggle tap musicToggle");
		Assert.Equal("soundOff", Get<GUITexture>("soundToggle").texture.name);
		Assert.Equal("musicOff", Get<GUITexture>("musicToggle").texture.name);
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal("Off", PlayerPrefs.GetString("Music"));
		Assert.True(Get<AudioSource>("UIROOT").mute);
		// After Menu is reloaded, the UIROOT source stays muted, matching the stored Music value
		// of "Off".
		Load("Menu");
		Run("wait 0.1");
		Assert.True(Get<AudioSource>("UIROOT").mute);
		Run("tap settingsGui wait 3 tap musicToggle");
		Assert.False(Get<AudioSource>("UIROOT").mute);
	}

	[Fact]
	public void PausePageSilencesShowsItsAdsAndResumes()
	{
		ExampleHost.Start();
		Run("wait 4");
		Load("Mission1");
		Run("wait 0.1");
		// Loading Mission1 puts the pause page up with volume and timeScale both at 0.
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, Time.timeScale);
		AssertLoggedInOrder("AdMob: banner shown");
		Run("send PausePage OnResume");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		// The pause page must report itself hidden before the banner is hidden.
		AssertLoggedInOrder("GameManager: pause page hidden", "AdMob: banner hidden");
		Run("wait 0.3");
		Assert.Null(GameObject.Find("PausePage"));
	}

	[Fact]
	public void PausePageHomeReturnsToTheTitlePageThatAsksForItsAds()
	{
		// ComeTo is seeded as Selection, yet the home route lands on the title page.
		PlayerPrefs.SetString("ComeTo", "Selection");
		ExampleHost.Start();
		Run("wait 6");
		Load("Mission1");
		Run("wait 0.1 send PausePage OnHome wait 0.5");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Shown("menuObj") && !Shown("selectionObj"));
		Assert.Equal(1, AudioListener.volume);
		AssertLoggedInOrder("At Menu c", "Chartboost: interstitial shown");
	}

	[Fact]
	public void JoystickIsEnabledAQuarterSecondAfterPlayResumes()
	{
		ExampleHost.Start();
		Load("Mission1");
		Run("wait 1");
		Assert.Equal(new Rect(0, 0, 220, 220), Get<GUITexture>("Joystick").pixelInset);
		Assert.False(Get<Joystick>("Joystick").enabled);
		// The joystick is re-enabled between 0.2 and 0.3 seconds after resume.
		Run("send PausePage OnResume wait 0.2");
		Assert.False(Get<Joystick>("Joystick").enabled);
		Run("wait 0.1");
		Assert.True(Get<Joystick>("Joystick").enabled);
	}
}
