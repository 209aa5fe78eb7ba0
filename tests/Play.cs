using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the program does, from a clean slate, and drives it by the start's commands.
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Input.held.Clear();
		Time.timeScale = 1;
		spriteselector.levelNumber = 0;
		spriteselector.sprite_number = 0;
		Game.Start();
	}

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands)
		{
			Assert.Equal("", Game.Run(command));
		}
	}

	protected static void Until(float seconds)
	{
		while (Time.timeSinceLevelLoad < seconds)
		{
			Run("wait 0.02");
		}
	}

	protected static GameObject[] Clones(string name)
	{
		return Engine.objects.Where(o => o.name.StartsWith(name) && o.name.EndsWith("(Clone)")).ToArray();
	}

	protected static GameObject Obj(string name)
	{
		return GameObject.Find(name);
	}

	protected static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	protected static int Scene()
	{
		return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
	}

	// Through the menu as a player goes: Play, then a level or Endless, then a character.
	protected static void Choose(string level, int sprite)
	{
		Run("click Play", "wait 1.1");
		Run(level == "Endless" ? new[] { "click Endless", "wait 1.1" } : new[] { "click LevelsButton", "wait 1.1", "click " + level, "wait 1.1" });
		Run("click Sprite" + sprite, "wait 0.06");
	}

	// Pause freezes the game and the music; its buttons resume, restart, go home and quit.
	protected static void PauseAndItsButtons(string level)
	{
		Choose(level, 0);
		Run("click Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Assert.True(Obj("PausePanel").activeSelf);
		Run("click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Assert.False(Obj("PausePanel").activeSelf);
		Run("click Pause", "click Restart", "wait 0.04");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Pref("Total_Try"));
		Run("click Pause", "click Home", "wait 0.04");
		Assert.Equal(0, Scene());
		Choose(level, 0);
		Run("click Pause", "click Quit");
		Assert.True(Game.quit);
	}
}
