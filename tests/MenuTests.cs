/*
 * Checks the main menu from a fresh start: saved statistics on Status, panel navigation under the
 * splash fade, level locks and star marks, the character shop, the settings sliders, the sliding
 * button row, the logo fade and the camera width. Clicks take effect under a fade of about a
 * second, so most steps wait 1.1 s before checking.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void StatusShowsTheSavedStatistics()
	{
		PlayerPrefs.SetInt("Total_Star", 7);
		PlayerPrefs.SetInt("Total_Try", 3);
		PlayerPrefs.SetInt("Total_Bounce", 12);
		PlayerPrefs.SetFloat("infinite_score", 41.6f);
		Run("click StatusButton", "wait 1.1");
		// The saved best 41.6 is shown rounded as "42".
		Assert.Equal(new[] { "7", "3", "12", "42" }, new[] { "TotalStars", "TotalTries", "TotalBounces", "Highscore" }.Select(n => Get<Text>(n).text));
	}

	[Fact]
	public void ButtonsOpenTheirPanelsUnderTheFadeAndBackReturns()
	{
		// The splash is up at 0.9 s and the new panel swaps in between 0.9 and 1.1 s; the splash
		// is off by 2.1 s.
		Run("click Play", "wait 0.9");
		Assert.True(Obj("Splash").activeSelf);
		Assert.False(Obj("PlaySelection").activeSelf);
		Run("wait 0.2");
		Assert.True(Obj("PlaySelection").activeSelf);
		Assert.False(Obj("MainMenu").activeSelf);
		Run("wait 1");
		Assert.False(Obj("Splash").activeSelf);
		// Levels and Character open from PlaySelection, so each pass goes back and in again; their
		// back buttons return to MainMenu.
		foreach (var (open, panel, back) in new[] { ("LevelsButton", "Levels", "LevelsBack"), ("Endless", "Character", "CharacterBack") })
		{
			Run("click PlayBack", "wait 1.1", "click Play", "wait 1.1", "click " + open, "wait 1.1");
			Assert.True(Obj(panel).activeSelf);
			Run("click " + back, "wait 1.1");
			Assert.False(Obj(panel).activeSelf);
			Assert.True(Obj("MainMenu").activeSelf);
		}
		foreach (var (open, panel, back) in new[] { ("HelpButton", "Help", "HelpBack"), ("SettingButton", "Settings", "SettingsBack"), ("StatusButton", "Status", "StatusBack") })
		{
			Run("click " + open, "wait 1.1");
			Assert.True(Obj(panel).activeSelf);
			Assert.False(Obj("MainMenu").activeSelf);
			Run("click " + back, "wait 1.1");
			Assert.False(Obj(panel).activeSelf);
			Assert.True(Obj("MainMenu").activeSelf);
		}
		// Fading with "shop" leaves MainMenu showing and every listed panel closed.
		Get<Main_Menu>("Menu").Fade("shop");
		Run("wait 2.1");
		Assert.True(Obj("MainMenu").activeSelf);
		Assert.DoesNotContain(new[] { "PlaySelection", "Levels", "Character", "Settings", "Help", "Status" }, n => Obj(n).activeSelf);
		Run("click Quit");
		// Quit is seen through the game's quit flag.
		Assert.True(Game.quit);
	}

	[Fact]
	public void LevelSelectUnlocksUpToPlayerLevelAndReddensStars()
	{
		PlayerPrefs.SetInt("playerlevel", 3);
		PlayerPrefs.SetInt("level2star", 2);
		Run("click Play", "wait 1.1", "click LevelsButton", "wait 1.1");
		// playerlevel 3 leaves only Level1 to Level3 clickable.
		Assert.Equal(Enumerable.Range(1, 10).Select(n => n <= 3), Enumerable.Range(1, 10).Select(n => Get<Button>("Level" + n).interactable));
		// A level 2 record of 2 turns LevelStar3 and LevelStar4 red, and no other of 0 to 5.
		Assert.Equal(new[] { false, false, false, true, true, false }, Enumerable.Range(0, 6).Select(i => Get<Image>("LevelStar" + i).color.Equals(Color.red)));
		// Level4 is locked, so clicking it keeps Levels open and never opens Character.
		Run("click Level4", "wait 1.1");
		Assert.True(Obj("Levels").activeSelf);
		Assert.False(Obj("Character").activeSelf);
	}

	[Fact]
	public void ShopSellsLockedCharactersForStarsAndLoadsWithAnUnlockedOne()
	{
		PlayerPrefs.SetInt("Total_Star", 12);
		Run("click Play", "wait 1.1", "click Endless", "wait 1.1");
		// The star count is shown with a minus sign, 12 as "-12".
		Assert.Equal("-12", Get<Text>("StarCount").text);
		Run("click Sprite3", "wait 0.04");
		Assert.True(Obj("BuyPanel").activeSelf);
		Assert.False(Obj("Smile").activeSelf);
		// Sprite3 costs 15, so with 12 stars Yes opens NoPanel and nothing is bought.
		Assert.Equal("You Need 15 Stars...", Get<Text>("StarNeed").text);
		Run("click Yes");
		Assert.True(Obj("NoPanel").activeSelf);
		Assert.Equal(0, Pref("sprite3"));
		Run("click Ok", "click Sprite2", "wait 0.04", "click No");
		Assert.True(Obj("Smile").activeSelf);
		Assert.False(Obj("BuyPanel").activeSelf);
		// Buying Sprite2 drops 12 stars to 2, so it costs 10; its flag is saved as 1 and its lock
		// hides.
		Run("click Sprite2", "wait 0.04", "click Yes");
		Assert.Equal(1, Pref("sprite2"));
		Assert.Equal(2, Pref("Total_Star"));
		Assert.Equal("-2", Get<Text>("StarCount").text);
		Assert.False(Get<Image>("Lock2").enabled);
		// Clicking an owned character hides the panel, shows the loading bar and loads scene 10
		// with that sprite number.
		Run("click Sprite2", "wait 0.02");
		Assert.False(Obj("Character").activeSelf);
		Assert.True(Obj("LoadingBar").activeSelf);
		Run("wait 0.02");
		Assert.Equal(10, Scene());
		Assert.Equal(2, spriteselector.sprite_number);
	}

	[Fact]
	public void SettingsSlidersSetBackgroundGrassAndMusic()
	{
		// The background slider at 2 picks colour 2, the grass slider at 3.7 picks colour 3, and
		// the music slider sets the camera's audio volume.
		Run("click SettingButton", "wait 1.1", "slide BackSlider 2", "slide GrassSlider 3.7", "slide MusicSlider 0.25");
		var colors = Get<setting>("Settings").Background_color;
		Assert.Equal(colors[2], Camera.main.backgroundColor);
		Assert.All(new[] { "Grass1", "Grass2", "Grass3" }, n => Assert.Equal(colors[3], Get<Image>(n).color));
		Assert.Equal(0.25f, Get<AudioSource>("Main Camera").volume);
	}

	[Fact]
	public void MenuSliderStepsToEachEndAndBack()
	{
		// Spot positions are read before anything moves; Play starts at spot 3 and each Left moves
		// the row one spot lower, three steps reaching spot 0.
		var spots = Enumerable.Range(0, 7).Select(i => Obj("Spot" + i).transform.position.x).ToArray();
		Run("wait 0.04");
		Assert.False(Get<Button>("Right").interactable);
		Run("click Left", "wait 0.5");
		Assert.Equal(spots[2], Obj("Play").transform.position.x, 2);
		Assert.Equal(spots[5], Obj("StatusButton").transform.position.x, 2);
		Run("click Left", "wait 0.5", "click Left", "wait 0.5");
		Assert.False(Get<Button>("Left").interactable);
		// A fourth Left changes nothing, and three Rights bring Play back to spot 3 with Right
		// disabled again.
		Run("click Left", "wait 0.5");
		Assert.Equal(spots[0], Obj("Play").transform.position.x, 2);
		Run("click Right", "wait 0.5", "click Right", "wait 0.5", "click Right", "wait 0.5");
		Assert.False(Get<Button>("Right").interactable);
		Assert.True(Get<Button>("Left").interactable);
		Assert.Equal(spots[3], Obj("Play").transform.position.x, 2);
	}

	[Fact]
	public void LogoFadesInAndOutAndCameraKeepsItsWidth()
	{
		var logo = Get<Image>("Logo").canvasRenderer;
		Run("wait 0.5");
		// The logo is partly faded in at 0.5 s and fully gone by 2.6 s.
		Assert.InRange(logo.GetAlpha(), 0.2f, 0.45f);
		Run("wait 2.1");
		Assert.Equal(0, logo.GetAlpha());
		var cam = Camera.main;
		// After the aspect changes to 2, the camera adjusts its field of view so field of view
		// times aspect stays the same.
		var width = cam.fieldOfView * cam.aspect;
		cam.aspect = 2;
		Run("wait 0.04");
		Assert.Equal(width, cam.fieldOfView * cam.aspect, 3);
	}
}
