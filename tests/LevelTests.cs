/*
 * Drives the numbered levels through the menu: the chosen character and its particle colour, when
 * a bounce is allowed and how pads and keys change it, star collection with saved records and
 * unlocks, death by spike or by falling behind with a reload, pause, and scenery tied to time,
 * progress and contacts. Each test starts from cleared preferences, so counters such as Total_Try
 * begin at zero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void ChosenSpriteShowsWithItsColourOnTheParticles()
	{
		PlayerPrefs.SetInt("sprite5", 1);
		Choose("Level1", 5);
		Assert.Equal("sprite5", Get<SpriteRenderer>("Player").sprite.name);
		// The colour list is indexed by sprite number, so sprite 5 sets the trail, burst and dust
		// start colour.
		var color = Get<particle_color>("Trail").ParticleColor[5];
		Assert.All(new[] { "Trail", "Burst", "Dust" }, n => Assert.Equal(color, Get<ParticleSystem>(n).main.startColor));
	}

	[Fact]
	public void PlayerBouncesOnlyAfterLandingAndPadsDoubleOneBounce()
	{
		Choose("Level1", 0);
		var body = Get<Rigidbody2D>("Player");
		// Space before the first landing gives no upward speed; after touching Ground the bounce
		// gives 2.
		Run("press space", "wait 0.1");
		Assert.Equal(0, body.velocity.y);
		Run("touch Player Ground", "wait 0.1");
		Assert.Equal(2, body.velocity.y, 3);
		Run("wait 0.2");
		Assert.Equal(1, Pref("Total_Bounce"));
		// The speeds trace the combinations: Pad with nothing held gives 6, Ground with the mouse
		// held 8, Key while held 12, and Key after release still 12; four bounces are counted.
		Run("release space", "touch Player Pad", "wait 0.1");
		Assert.Equal(6, body.velocity.y, 3);
		Run("touch Player Ground", "press mouse", "wait 0.1");
		Assert.Equal(8, body.velocity.y, 3);
		Run("touch Player Key", "wait 0.1");
		Assert.Equal(12, body.velocity.y, 3);
		Run("release mouse", "touch Player Key", "wait 0.1");
		Assert.Equal(12, body.velocity.y, 3);
		Assert.Equal(4, Pref("Total_Bounce"));
	}

	[Fact]
	public void StarsAreCountedAndGoalSavesTheRecordAndUnlocksTheNext()
	{
		// With a saved record of 1 and 4 total stars, two stars raise the record to 2, the total
		// to 6 and playerlevel to 2.
		PlayerPrefs.SetInt("level1star", 1);
		PlayerPrefs.SetInt("Total_Star", 4);
		Choose("Level1", 0);
		Run("touch Player Star1", "touch Player Star2", "wait 0.1");
		Assert.Equal(2, Get<start_Rotate>("StarIcons").star_Count);
		Assert.Null(Obj("Star1"));
		// Two stars turn only the first two icons green.
		Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(i => Get<Image>("StarIcon" + i).color.Equals(Color.green)));
		Run("touch Player Goal");
		Assert.Equal(2, Pref("level1star"));
		Assert.Equal(2, Pref("playerlevel"));
		Assert.Equal(6, Pref("Total_Star"));
		Assert.True(Get<AudioSource>("WonSound").isPlaying);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		// The win panel appears between 3.9 and 4.1 s after the goal.
		Run("wait 3.9");
		Assert.False(Obj("WonPanel").activeSelf);
		Run("wait 0.2");
		Assert.True(Obj("WonPanel").activeSelf);
		Assert.False(Obj("Progress").activeSelf);
		Run("click Next", "wait 0.04");
		Assert.Equal(2, Scene());
		// Finishing level 2 raises playerlevel to 3 even though Replay reloads scene 2.
		Run("touch Player Goal", "wait 4.1", "click Replay", "wait 0.04");
		Assert.Equal(2, Scene());
		Assert.Equal(3, Pref("playerlevel"));
		Run("touch Player Goal", "wait 4.1", "click Menu", "wait 0.04");
		Assert.Equal(0, Scene());
		Run("click Play", "wait 1.1", "click LevelsButton", "wait 1.1");
		// playerlevel 3 unlocks buttons up to Level3, and the level 1 record turns LevelStar1 red.
		Assert.True(Get<Button>("Level3").interactable);
		Assert.False(Get<Button>("Level4").interactable);
		Assert.True(Get<Image>("LevelStar1").color.Equals(Color.red));
	}

	[Fact]
	public void RecordKeepsTheSavedBestAndUnlockNeverLowersPlayerLevel()
	{
		// One star does not replace a saved record of 2 and playerlevel 6 is not lowered, yet the
		// star still adds to Total_Star.
		PlayerPrefs.SetInt("level3star", 2);
		PlayerPrefs.SetInt("playerlevel", 6);
		Choose("Level3", 0);
		Run("touch Player Star1", "touch Player Goal");
		Assert.Equal(2, Pref("level3star"));
		Assert.Equal(6, Pref("playerlevel"));
		Assert.Equal(1, Pref("Total_Star"));
	}

	[Fact]
	public void SpikeOrFallingBehindKillsAndReloadsTheLevel()
	{
		Choose("Level1", 0);
		// Entering the level counts the first try; each reload after death adds one.
		Assert.Equal(1, Pref("Total_Try"));
		Run("touch Player Spike", "wait 0.1");
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Assert.True(Get<AudioSource>("DeathSound").enabled);
		Assert.False(Get<SpriteRenderer>("Player").enabled);
		Assert.NotNull(Obj("Burst(Clone)"));
		Run("wait 1");
		Assert.Equal(2, Pref("Total_Try"));
		Assert.True(Get<SpriteRenderer>("Player").enabled);
		// At x -3 the player has fallen behind and dies with one burst clone; the reload keeps
		// scene index 1.
		Obj("Player").transform.position = new Vector3(-3, 0, 0);
		Run("wait 0.1");
		Assert.Single(Clones("Burst"));
		Run("wait 1");
		Assert.Equal(3, Pref("Total_Try"));
		Assert.Equal(1, Scene());
	}

	[Fact]
	public void PauseFreezesAndItsButtonsResumeRestartGoHomeAndQuit()
	{
		PauseAndItsButtons("Level1");
	}

	[Fact]
	public void SceneryFollowsProgressTimeAndContacts()
	{
		Choose("Level1", 0);
		var percent = Get<Text>("Percent");
		var cam = Camera.main.transform;
		Until(1);
		// The camera starts tilted near 6 degrees and eases to between 1 and 5 by 3 s; progress
		// reads 1% at 1.1 s and 2% at 1.6 s.
		Assert.InRange(cam.eulerAngles.z, 5.5f, 6.5f);
		Until(1.1f);
		Assert.Equal("1%", percent.text);
		Until(1.6f);
		Assert.Equal("2%", percent.text);
		Until(3);
		Assert.InRange(cam.eulerAngles.z, 1, 5);
		// Each Bound contact moves Block about 5 to the right, from near 15 to near 20, and the
		// third removes it.
		Run("touch Block Bound", "wait 0.02");
		Assert.InRange(Obj("Block").transform.position.x, 14.5f, 15);
		Run("touch Block Bound", "wait 0.02");
		Assert.InRange(Obj("Block").transform.position.x, 19.5f, 20);
		Run("touch Block Bound", "touch Star1 Spike", "wait 0.02");
		Assert.Null(Obj("Block"));
		Assert.Null(Obj("Star1"));
		// Objects moved to x -11 are removed, and the camera rises with the player at y 4 to
		// between 1 and 2.
		Obj("Spike").transform.position = new Vector3(-11, 0, 0);
		Obj("Rock").transform.position = new Vector3(-11, 0, 0);
		Obj("Player").transform.position = new Vector3(0, 4, 0);
		Run("wait 0.1");
		Assert.Null(Obj("Spike"));
		Assert.Null(Obj("Rock"));
		Assert.InRange(cam.position.y, 1, 2);
		var track = Get<scroll>("Track");
		// The background takes color1 by 17.6 s and color2 by 35.6 s; by 46.6 s the progress icon
		// animates and the cloud is gone.
		Until(17.6f);
		Assert.Equal(track.color1, Camera.main.backgroundColor);
		Until(35.6f);
		Assert.Equal(track.color2, Camera.main.backgroundColor);
		Assert.False(Get<Animator>("ProgressIcon").enabled);
		Until(46.6f);
		Assert.True(Get<Animator>("ProgressIcon").enabled);
		Assert.Null(Obj("Cloud"));
	}
}
