/*
 * Runs the menu scene: sliding sections, Escape handling, settings toggles saved in PlayerPrefs,
 * the music source and the toy wheel moved by tilt and mouse. Settings are checked in Globals, in
 * the saved ints and in the label text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	static float X (string name) { return Host.Find(name).transform.position.x; }

	[Fact]
	public void NavigateSlidesTheSectionsAndLoadsTheLevel () {
		Start("Menu");
		Do("click PlayButton", "step 60");
		MenuController mc = Get<MenuController>("MenuController");
		Assert.True(mc.section == 1 && mc.depth == 1);
		// After 60 frames the sections have slid one width left, rounding to -10, 0 and 10.
		Assert.Equal(new[] { -10f, 0f, 10f }, new[] { X("MainSection"), X("LevelsSection"), X("SettingsSection") }.Select(x => (float)System.Math.Round(x)));
		Do("click QuitButton");
		Assert.True(Engine.quit);
		Do("click LevelButton");
		Assert.NotNull(Any("LevelControl"));
	}

	[Fact]
	public void EscapeStepsBackAndQuitsAtTheTop () {
		Start("Menu");
		Do("click SettingsButton", "key Escape", "step");
		Assert.Equal(0, Get<MenuController>("MenuController").depth);
		Assert.False(Engine.quit);
		Do("key Escape", "step");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SettingClickFlipsGlobalsSavedValueAndLabel () {
		Start("Menu");
		TextMesh label = Get<TextMesh>("BloodLabel");
		Assert.Equal("ON", label.text);
		Do("click BloodButton");
		// A saved setting reads 1 for off and 2 for on, leaving 0 for a key never set.
		Assert.True(!Globals.SETblood && PlayerPrefs.GetInt("SETTING_Blood") == 1 && label.text == "OFF");
		Do("click SfxButton", "click SfxButton");
		Assert.True(Globals.SETsfx && PlayerPrefs.GetInt("SETTING_Sfx") == 2);

		// Going to the level and back rebuilds the menu, whose label still reads OFF.
		Do("click LevelButton", "step", "key Escape", "step", "step");
		Assert.Equal("OFF", Get<TextMesh>("BloodLabel").text);
	}

	[Fact]
	public void SavedSettingsStartAsSaved () {
		PlayerPrefs.SetInt("SETTING_Music", 1);
		Start("Menu");
		Assert.Equal("OFF", Get<TextMesh>("MusicLabel").text);
		Assert.False(Globals.SETmusic);
		Assert.False(Get<AudioSource>("Music").enabled);
		Assert.Equal("ON", Get<TextMesh>("BloodLabel").text);
		// An unset key shows ON and is saved as 2 when the menu starts.
		Assert.Equal(2, PlayerPrefs.GetInt("SETTING_Blood"));
	}

	[Fact]
	public void MusicPlaysOnlyWhenSavedOn () {
		Start("Menu");
		AudioSource music = Get<AudioSource>("Music");
		Assert.True(music.enabled);
		Do("click MusicButton");
		Assert.False(music.enabled);
		Do("click MusicButton");
		Assert.True(music.enabled);
	}

	[Fact]
	public void MenuToysFollowTiltAndMouse () {
		Start("Menu");
		Rigidbody wheel = Get<Rigidbody>("Wheel");
		Do("tilt 0.5 0", "step", "tilt 0 0");
		// 0.0981 is tilt 0.5 × 9.81 × 0.02 for one frame.
		Assert.Equal(0.0981f, wheel.velocity.x, 4);
		Do("mouse 100 100 down", "step", "mouse 130 160", "step");
		Assert.Equal(new Vector3(0.2981f, 1.2f, 0).ToString(), wheel.velocity.ToString());
		Do("mouse 130 160 up", "step", "step");
		Assert.Equal(2.4f, wheel.velocity.y, 4);
	}

	[Fact]
	public void BloodOffLeavesStabAndCrumbleWithoutBlood () {
		Start("Menu");
		Do("click BloodButton", "click LevelButton", "step");
		Do("enter Head DeathZone", "speed Shin 0 2", "enter Shin Rect", "step 2");
		Assert.Null(Any("Shin"));
		Assert.Empty(Hinges("Head"));
		// With blood off, stab and crumble still cut the hinges and remove the shin but create no
		// blood objects.
		Assert.DoesNotContain(Engine.Objects(), g => g.name == "Blood" || g.name == "BloodExplode");
	}
}
