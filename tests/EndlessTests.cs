/*
 * Plays endless mode through the shared Play base, which clears saved preferences and starts the
 * game before each test, then steps time with Run and Until and checks objects, components and
 * saved values. Obstacle and star clones are found by prefab name plus the "(Clone)" suffix, so
 * those names must stay as they are. The tests cover bounce and try counts, score and best saving,
 * spawning by phase, deaths and their panels, pause, weather windows with camera tilt, and the
 * standalone score panel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndlessTests : Play
{
	[Fact]
	public void RunPlaysAClipShowsTheSpriteBouncesAndCountsTries()
	{
		// A saved 1 marks character 4 as owned, so choosing it loads Endless, scene index 10, with
		// that sprite.
		PlayerPrefs.SetInt("sprite4", 1);
		Choose("Endless", 4);
		Assert.Equal(10, Scene());
		Assert.Equal("sprite4", Get<SpriteRenderer>("Player").sprite.name);
		var music = Get<AudioSource>("Music");
		Assert.True(music.isPlaying);
		Assert.Contains(music.clip, Get<Infinte_Hasegon_Player>("Player").sound);
		// The bounce needs a platform contact while space is held; 0.1 s later the upward speed is
		// 2, to three decimals.
		Run("touch Player Platform", "press space", "wait 0.1");
		Assert.Equal(2, Get<Rigidbody2D>("Player").velocity.y, 3);
		Assert.Equal(1, Pref("Total_Bounce"));
		Assert.Equal(1, Pref("Total_Try"));
		// Restart reloads the scene, and the reload counts a second try.
		Run("click Pause", "click Restart", "wait 0.04");
		Assert.Equal(2, Pref("Total_Try"));
	}

	[Fact]
	public void ScoreGrowsAndANewBestIsSavedWithTheBannerOnce()
	{
		PlayerPrefs.SetFloat("infinite_score", 100);
		Choose("Endless", 0);
		var spawn = Get<Infinite_Spawn>("Spawner");
		var before = spawn.score_only_Show;
		Run("wait 1");
		// One simulated second is expected to add 36 to the shown score, to two decimals.
		Assert.Equal(before + 36, spawn.score_only_Show, 2);
		// The Score label shows the score rounded, and the game-over OverScore label mirrors it.
		Assert.Equal(Mathf.Round(spawn.score_only_Show).ToString(), Get<Text>("Score").text);
		Assert.Equal(Get<Text>("Score").text, Get<Text>("OverScore").text);
		Assert.False(Obj("NewBestBanner").activeSelf);
		// By 3 s the score has passed the saved 100, so it is written as the new best and the
		// banner switches on; about 3.1 s later the banner is gone.
		Until(3);
		Assert.Equal(spawn.score_only_Show, PlayerPrefs.GetFloat("infinite_score"));
		Assert.True(Obj("NewBestBanner").activeSelf);
		Run("wait 3.1");
		Assert.Null(Obj("NewBestBanner"));
		var best = PlayerPrefs.GetFloat("infinite_score");
		// The menu's Status panel shows the saved best rounded.
		Run("click Pause", "click Home", "wait 0.04", "click StatusButton", "wait 1.1");
		Assert.Equal(Mathf.Round(best).ToString(), Get<Text>("Highscore").text);
	}

	[Fact]
	public void ObstaclesAndStarsSpawnAtTheirPointsAndObstaclesMoveAndGo()
	{
		Choose("Endless", 0);
		Until(3.1f);
		var obstacles = Clones("Obstacle");
		// At 3.1 s there are five obstacle clones at height -3, the leftmost between x -5 and -4,
		// and one star clone at height 2.
		Assert.Equal(5, obstacles.Length);
		Assert.All(obstacles, o => Assert.Equal(-3, o.transform.position.y));
		Assert.InRange(obstacles.Min(o => o.transform.position.x), -5, -4);
		var star = Assert.Single(Clones("StarPrefab"));
		Assert.Equal(2, star.transform.position.y);
		Until(12);
		// By 12 s the leftmost remaining obstacle lies between -68.5 and -60, so clones drift left
		// and older ones leave the scene.
		Assert.InRange(Clones("Obstacle").Min(o => o.transform.position.x), -68.5f, -60);
	}

	[Fact]
	public void EachPhaseSpawnsFromItsRangeOfObstacles()
	{
		Choose("Endless", 0);
		var seen = new HashSet<GameObject>();
		// Each phase is (start time, lowest prefab index, highest prefab index); from 74 s on, any
		// of 0 to 26 may appear.
		var phases = new[] { (0f, 0, 4), (15, 0, 9), (29, 10, 14), (44, 5, 19), (59, 15, 24), (74, 0, 26) };
		while (Time.timeSinceLevelLoad < 90)
		{
			Run("wait 0.02");
			var time = Time.timeSinceLevelLoad;
			// HashSet.Add returns true only the first time, so each clone is checked once, at the
			// step it first appears.
			foreach (var o in Clones("Obstacle").Where(seen.Add))
			{
				// Clones appearing within 0.1 s of a phase start are skipped, since that step may
				// straddle the switch.
				if (phases.All(p => System.Math.Abs(time - p.Item1) > 0.1f))
				{
					// The phase is the last one starting before now; at 30 s that is (29, 10, 14).
					var phase = phases.Last(p => p.Item1 < time);
					// The slice drops the 8 letters of "Obstacle" and the 7 of "(Clone)", so
					// "Obstacle12(Clone)" yields 12.
					Assert.InRange(int.Parse(o.name[8..^7]), phase.Item2, phase.Item3);
				}
			}
		}
		// Over 150 distinct clones in 90 s keeps the range checks from passing on too few samples.
		Assert.True(seen.Count > 150);
	}

	[Fact]
	public void StarsAreCollectedLandAndGoWithTheirParent()
	{
		Choose("Endless", 0);
		Until(2.1f);
		var body = Obj("StarBody");
		// Landing on the platform makes the star body kinematic and a trigger, so a later player
		// contact collects it.
		Run("touch StarBody Platform");
		Assert.Equal(RigidbodyType2D.Kinematic, Get<Rigidbody2D>("StarBody").bodyType);
		Assert.True(Get<BoxCollider2D>("StarBody").isTrigger);
		Run("touch Player StarBody", "wait 0.02");
		Assert.Equal(1, Pref("Total_Star"));
		Assert.Equal("1", Get<Text>("StarCount").text);
		Assert.Equal("1", Get<Text>("OverStars").text);
		Assert.DoesNotContain(body, Engine.objects);
		// Each entry is a spawn time and a way the newest star leaves: hitting an obstacle,
		// falling to y -8, or nothing at all; in each case it must be gone 2.8 s later.
		var ends = new (float, System.Action)[]
		{
			(5.1f, () => Run("touch StarBody " + Clones("Obstacle")[0].name)),
			(8.1f, () => Obj("StarBody").transform.position = new Vector3(0, -8, 0)),
			(11.1f, () => { }),
		};
		foreach (var (time, end) in ends)
		{
			Until(time);
			var star = Clones("StarPrefab").Last();
			end();
			Until(time + 2.8f);
			Assert.DoesNotContain(star, Engine.objects);
		}
	}

	[Fact]
	public void DeathShowsNewBestOrGameOverAndItsButtonsReloadOrGoHome()
	{
		Choose("Endless", 0);
		Run("wait 1.1");
		// Touching the first obstacle clone kills the player, stopping the music and enabling the
		// death sound.
		Run("touch Player " + Clones("Obstacle")[0].name);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Assert.True(Get<AudioSource>("DeathSound").enabled);
		// The result panel comes between 0.9 and 1.1 s after death with time frozen; with no saved
		// best, the score counts as new.
		Run("wait 0.9");
		Assert.False(Obj("NewBest").activeSelf);
		Run("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Obj("StarIcon").activeSelf);
		Assert.False(Obj("Pause").activeSelf);
		Assert.True(Obj("NewBest").activeSelf);
		Assert.True(Get<AudioSource>("HighscoreSound").enabled);
		Run("click BestRetry", "wait 0.04");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Pref("Total_Try"));
		// A best of 1000 cannot be beaten in 1.1 s, so the next death shows GameOver without the
		// highscore sound.
		PlayerPrefs.SetFloat("infinite_score", 1000);
		Run("wait 1.1");
		Run("touch Player " + Clones("Obstacle")[0].name, "wait 1.1");
		Assert.True(Obj("GameOver").activeSelf);
		Assert.False(Obj("NewBest").activeSelf);
		Assert.False(Get<AudioSource>("HighscoreSound").enabled);
		Run("click Retry", "wait 0.04");
		// Moving the player to x -3 also kills, leaving a single burst clone.
		Obj("Player").transform.position = new Vector3(-3, 0, 0);
		Run("wait 1.1");
		Assert.Equal(0, Time.timeScale);
		Assert.Single(Clones("Burst"));
		Run("click Menu", "wait 0.04");
		Assert.Equal(0, Scene());
	}

	[Fact]
	public void BestIsComparedRounded()
	{
		PlayerPrefs.SetFloat("infinite_score", 20.1f);
		Choose("Endless", 0);
		var spawn = Get<Infinite_Spawn>("Spawner");
		// Steps until the shown score just passes 20.1, which still rounds to 20 like the saved
		// best.
		while (spawn.score_only_Show <= 20.1f)
		{
			Run("wait 0.02");
		}
		// Equal rounded values are not a new best, so neither the save nor the banner happens,
		// while the death screen still shows NewBest.
		Assert.Equal(20.1f, PlayerPrefs.GetFloat("infinite_score"));
		Assert.False(Obj("NewBestBanner").activeSelf);
		Run("touch Player Obstacle0", "wait 1.1");
		Assert.True(Obj("NewBest").activeSelf);
	}

	[Fact]
	public void PauseFreezesAndItsButtonsResumeRestartGoHomeAndQuit()
	{
		PauseAndItsButtons("Endless");
	}

	[Fact]
	public void WeatherChangesOnEnteringEachWindowAndTheCameraTilts()
	{
		Choose("Endless", 0);
		var platform = Get<SpriteRenderer>("Platform");
		var follow = Camera.main.GetComponent<camerafollow>();
		var material = platform.material;
		// Each window is a time at which the platform material should be replaced, paired with any
		// extra check made after it.
		var windows = new (int, System.Action)[]
		{
			(21, () => { Until(30.9f); Assert.False(follow.increase); Until(31.1f); Assert.True(follow.increase); }),
			(50, () => { Until(51.5f); Assert.Equal(15, follow.max); }),
			(70, () => { }),
			(85, () => { }),
		};
		foreach (var (window, then) in windows)
		{
			// Half a second before a window the material is the same object; half a second after
			// it is a new one and the background takes one of the weather colours.
			Until(window - 0.5f);
			Assert.Same(material, platform.material);
			Until(window + 0.5f);
			Assert.NotSame(material, platform.material);
			Assert.Contains(Camera.main.backgroundColor, Get<Infinte_whether>("Platform").color);
			material = platform.material;
			then();
		}
		// Over the windows the camera's increase flag turns on between 30.9 and 31.1 s, and its
		// max reaches 15 by 51.5 s and 20 by 85.6 s.
		Until(85.6f);
		Assert.Equal(20, follow.max);
	}

	[Fact]
	public void ScorePanelSavesAScoreAboveItsBest()
	{
		PlayerPrefs.SetFloat("highscore", 50);
		// The panel runs alone on a new object; each short wait lets it read the score, so only
		// 70, above the saved 50, is written.
		var panel = new GameObject("ScorePanel").AddComponent<scorepanel>();
		Run("wait 0.02");
		panel.score = 40;
		Run("wait 0.02");
		Assert.Equal(50, PlayerPrefs.GetFloat("highscore"));
		panel.score = 70;
		Run("wait 0.02");
		Assert.Equal(70, PlayerPrefs.GetFloat("highscore"));
	}
}
