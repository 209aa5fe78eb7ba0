// The scenes the scripts expect, built in code as placeholders: each object with its scripts, the values an
// inspector would hold, and the buttons' and sliders' handlers. Art is blank.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
	/// <summary>
	/// The constructor lists the object in Engine.objects; position is a world position, so a child
	/// placed here does not move with its parent, and every object is active unless asked
	/// otherwise.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true, float x = 0, float y = 0)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3(x, y, 0);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Gives the component its own object named name, with Obj's defaults: active, untagged, at the
	/// origin.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// The listener runs when the host clicks the button by name while it is interactable and
	/// active.
	/// </summary>
	static Button Btn(string name, GameObject parent, Action click)
	{
		var button = Add<Button>(name, parent);
		button.onClick.AddListener(click);
		return button;
	}

	/// <summary>
	/// minValue stays 0, so the slider takes values from 0 to max; the new value is dropped and the
	/// handler is called with no argument. Setting maxValue here fires no handler.
	/// </summary>
	static Slider Sld(string name, GameObject parent, float max, Action changed)
	{
		var slider = Add<Slider>(name, parent);
		slider.maxValue = max;
		slider.onValueChanged.AddListener(v => changed());
		return slider;
	}

	// An object that contacts reach: a tag and a box collider.
	static GameObject Body(string name, string tag, bool trigger, float x = 0, float y = 0, GameObject parent = null)
	{
		// With trigger true a contact sends OnTriggerEnter2D to the other object, else
		// OnCollisionEnter2D carrying this collider.
		var o = Obj(name, parent, tag, x: x, y: y);
		o.AddComponent<BoxCollider2D>().isTrigger = trigger;
		return o;
	}

	static T[] Many<T>(int count, Func<int, T> make)
	{
		// make receives each index from 0 to count - 1, in order.
		return Enumerable.Range(0, count).Select(make).ToArray();
	}

	// The sixteen characters' sprites, which the shop and both players hold alike.
	static Sprite[] Sprites()
	{
		// Each call makes new sprites: the shop and each player get distinct objects with the same
		// names, sprite0 to sprite15.
		return Many(16, i => new Sprite { name = "sprite" + i });
	}

	static Color[] Colors(int count)
	{
		// Red rises and green falls with the index: Colors(5) gives i = 2 as (0.4, 0.6, 0.5),
		// alpha 1.
		return Many(count, i => new Color(i / (float)count, 1 - i / (float)count, .5f));
	}

	// PausePanel and its buttons, wired alike in both game scenes to their canvas script.
	static GameObject PausePanel(GameObject canvas, Action resume, Action reload, Action<int> load, Action quit)
	{
		// The panel starts hidden; Home loads build index 0, the menu.
		var panel = Obj("PausePanel", canvas, active: false);
		Btn("Resume", panel, resume);
		Btn("Restart", panel, reload);
		Btn("Home", panel, () => load(0));
		Btn("Quit", panel, quit);
		return panel;
	}

	static void Menu()
	{
		var cam = Obj("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		// The menu's music source is playing from the start.
		cam.AddComponent<AudioSource>().Play();
		cam.AddComponent<CameraAspect>();
		var logo = Obj("Logo");
		logo.AddComponent<Image>();
		logo.AddComponent<Fading>();
		var menu = Obj("Menu");
		var mm = menu.AddComponent<Main_Menu>();
		var select = menu.AddComponent<spriteselector>();
		mm.sprite = new[] { Obj("Spinner1", menu).transform, Obj("Spinner2", menu).transform };
		// Every panel but MainMenu starts inactive, so at first only MainMenu's buttons answer
		// clicks.
		mm.splash = Obj("Splash", active: false);
		mm.Splash_image = mm.splash.AddComponent<Image>();
		var main = mm.main_menu = Obj("MainMenu");
		var play = mm.play_Selection = Obj("PlaySelection", active: false);
		var levels = mm.Level = Obj("Levels", active: false);
		var character = mm.character = Obj("Character", active: false);
		var settings = mm.setting = Obj("Settings", active: false);
		mm.help = Obj("Help", active: false);
		mm.status = Obj("Status", active: false);
		foreach (var panel in new[] { play, levels, character, settings, mm.help, mm.status })
		{
			// PlaySelection's back button is PlayBack; the others are the panel name plus Back,
			// such as LevelsBack and StatusBack.
			Btn(panel.name == "PlaySelection" ? "PlayBack" : panel.name + "Back", panel, () => mm.Fade("back"));
		}

		var slider = main.AddComponent<MenuSlider>();
		slider.menubuttn = new[] { Btn("Play", main, () => mm.Fade("play_selection")), Btn("HelpButton", main, () => mm.Fade("help")), Btn("SettingButton", main, () => mm.Fade("setting")), Btn("StatusButton", main, () => mm.Fade("status")) };
		// Spots lie at x = 2i - 6, from -6 to 6.
		slider.desiredlocatn = Many(7, i => Obj("Spot" + i, main, x: 2 * i - 6));
		for (int i = 0; i < 4; i++)
		{
			// The four buttons sit on spots 3 to 6: Play at x 0, HelpButton at 2, SettingButton at
			// 4, StatusButton at 6.
			slider.menubuttn[i].transform.position = slider.desiredlocatn[i + 3].transform.position;
		}
		slider.B_left = Btn("Left", main, slider.B_left_button_click);
		slider.B_right = Btn("Right", main, slider.B_right_button_click);
		slider.INSPECTORtimelrp = 0.05f;
		// This Quit and the pause panels' Quit share a name, but they never exist in the same
		// scene.
		Btn("Quit", main, mm.quit);

		Btn("LevelsButton", play, () => mm.Fade("level_play"));
		// 10 is the build index that Start registers for Endless.
		Btn("Endless", play, () => { select.levelselect(10); mm.Fade("level"); });

		var unlocked = levels.AddComponent<LevelUnlocked>();
		// Each lambda keeps its own i, so Level1 passes 1 and Level10 passes 10.
		unlocked.level_button = Many(10, i => Btn("Level" + (i + 1), levels, () => { select.levelselect(i + 1); mm.Fade("level"); }));
		// Only Level1 starts interactable; clicks on the others do nothing until something turns
		// them on.
		foreach (var button in unlocked.level_button.Skip(1))
		{
			button.interactable = false;
		}
		unlocked.starimage = Many(27, i => Add<Image>("LevelStar" + i, levels));

		var shop = character.AddComponent<SpriteUnlock>();
		shop.sprite = Sprites();
		shop.sprite_String = Many(16, i => "sprite" + i);
		// Sprite k asks for 5 * k stars, so Sprite3 asks for 15; the Image goes on the button's
		// own object.
		shop.buttonImage = Many(16, k => Btn("Sprite" + k, character, () => { select.spritenumber(k); shop.starrequired(5 * k); shop.check(k); }).gameObject.AddComponent<Image>());
		shop.imagelock = Many(16, k => Add<Image>("Lock" + k, character));
		// The first character's lock starts disabled.
		shop.imagelock[0].enabled = false;
		shop.smile = Obj("Smile", character);
		shop.star_Counting_Text = Add<Text>("StarCount", character);
		shop.starNeed_Text = Add<Text>("StarNeed", character);
		shop.Buy_Panel = Obj("BuyPanel", character, active: false);
		Btn("Yes", shop.Buy_Panel, shop.buy);
		Btn("No", shop.Buy_Panel, shop.I_dont_want);
		shop.No_Panel = Obj("NoPanel", character, active: false);
		// Ok closes NoPanel and brings Smile back.
		Btn("Ok", shop.No_Panel, () => { shop.No_Panel.SetActive(false); shop.smile.SetActive(true); });
		shop.Loading_Bar = Obj("LoadingBar", active: false);

		var set = settings.AddComponent<setting>();
		set.Camera_Gameobj = cam;
		set.Background_color = Colors(5);
		set.background = Many(3, i => Add<Image>("Grass" + (i + 1), settings));
		// The back and grass sliders run from 0 to 4, music from 0 to 1.
		set.slider_back = new[] { Sld("BackSlider", settings, 4, set.change_Back_color), Sld("GrassSlider", settings, 4, set.change_Grass_color), Sld("MusicSlider", settings, 1, set.change_Music_Audio) };

		mm.total_star = Add<Text>("TotalStars", mm.status);
		mm.total_attempt = Add<Text>("TotalTries", mm.status);
		mm.Total_bounce = Add<Text>("TotalBounces", mm.status);
		mm.Highscore = Add<Text>("Highscore", mm.status);
	}

	// Player with its sprites, body and Trail, Burst and Dust, and Main Camera following it: both game scenes have them.
	static GameObject Player()
	{
		var player = Obj("Player");
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>();
		var cam = Obj("Main Camera", tag: "MainCamera");
		// The camera sits 10 units back from the plane where z is 0.
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraAspect>();
		var follow = cam.AddComponent<camerafollow>();
		follow.target = player.transform;
		follow.time = 0.5f;
		follow.max = 10;
		var trail = Add<ParticleSystem>("Trail", player).gameObject.AddComponent<particle_color>();
		// Burst and Dust are top-level objects, not children of Player or Trail.
		trail.Prefab_on_destroy = Add<ParticleSystem>("Burst").gameObject;
		trail.environment_partcle_obj = Add<ParticleSystem>("Dust").gameObject;
		trail.ParticleColor = Colors(16);
		return player;
	}

	static void Level()
	{
		var player = Player();
		var hp = player.AddComponent<haxagonPlayer>();
		hp.sprite = Sprites();
		// Finds the Burst that Player made just above; the scene was cleared before this builder
		// ran, so only one Burst exists.
		hp.destroyparticle = GameObject.Find("Burst");
		hp.sounddest = Add<AudioSource>("Music");
		hp.soundwon = Add<AudioSource>("WonSound");
		hp.sounddeath = Add<AudioSource>("DeathSound");
		// DeathSound starts disabled.
		hp.sounddeath.enabled = false;
		var stars = Obj("StarIcons").AddComponent<start_Rotate>();
		stars.Images = Many(3, i => Add<Image>("StarIcon" + (i + 1), stars.gameObject));
		stars.star_Speed = 1;

		var canvas = Obj("Canvas");
		var screen = canvas.AddComponent<pausescreen>();
		hp.pausescreen = Btn("Pause", canvas, screen.Pause).gameObject;
		screen.PauseScrn = PausePanel(canvas, screen.resume, screen.reload, screen.loadlevel, screen.quit);
		hp.Panel_Level = Obj("WonPanel", canvas, active: false);
		Btn("Next", hp.Panel_Level, screen.nextload);
		Btn("Replay", hp.Panel_Level, screen.reload);
		Btn("Menu", hp.Panel_Level, () => screen.loadlevel(0));

		var progress = hp.counting_image = Obj("Progress", canvas);
		var track = Obj("Track");
		track.AddComponent<SpriteRenderer>();
		var scroll = track.AddComponent<scroll>();
		var fill = Add<Image>("ProgressFill", progress);
		fill.fillAmount = 0;
		scroll.imageUI = fill.gameObject;
		scroll.scoretext = Add<Text>("Percent", progress);
		scroll.imageScore = Add<Image>("ProgressIcon", progress);
		scroll.imageScore.gameObject.AddComponent<Animator>();
		// Camera.main finds the active, enabled MainCamera that Player made, so this line must
		// follow Player().
		scroll.cameraobj = Camera.main.gameObject;
		scroll.cameraobj.GetComponent<camerafollow>().increase = true;
		scroll.color1 = new Color(1, .5f, 0);
		scroll.color2 = new Color(.5f, 0, 1);

		// Tags decide what each contact means to the scripts; the strings, spellings included,
		// must match what they compare against.
		Body("Ground", "Finish", false, y: -1);
		var spike = Body("Spike", "enemy", false, 8);
		spike.AddComponent<SpriteRenderer>();
		spike.AddComponent<destroyObject>();
		for (int i = 1; i <= 3; i++)
		{
			// Three trigger stars at x 3, 6 and 9, one unit up, each with a coin script.
			Body("Star" + i, "coion", true, 3 * i, 1).AddComponent<coin>();
		}
		Body("Pad", "score", true, 11);
		Body("Key", "Bouncekey", true, 12);
		Body("Goal", "won", true, 20);
		var block = Body("Block", "Untagged", false);
		block.AddComponent<SpriteRenderer>();
		// Points at x 10, 15 and 20.
		block.AddComponent<Level_Editor>().pos = Many(3, i => Obj("Point" + (i + 1), x: 10 + 5 * i).transform);
		Body("Bound", "Bound", false, -9);
		Obj("Cloud", x: 20, y: 4).AddComponent<spawn>().speed = 50;
		Obj("Rock", x: 6, y: -1).AddComponent<collide>();
	}

	static void Endless()
	{
		var player = Player();
		var ip = player.AddComponent<Infinte_Hasegon_Player>();
		ip.sprite = Sprites();
		ip.sound = Many(3, i => new AudioClip { name = "track" + i });
		ip.destroyparticle = GameObject.Find("Burst");
		ip.sounddest = Add<AudioSource>("Music");
		ip.sounddeath = Add<AudioSource>("DeathSound");
		// DeathSound and HighscoreSound start disabled.
		ip.sounddeath.enabled = false;
		ip.soundHighscore = Add<AudioSource>("HighscoreSound");
		ip.soundHighscore.enabled = false;

		var canvas = Obj("Canvas");
		var screen = canvas.AddComponent<Infinite_Canvas_Screen>();
		// The screen holds the player's object, not its script.
		screen.infinteHaxegon_Player = player;
		ip.Star_countText = Add<Text>("StarCount", canvas);
		ip.starimage = Obj("StarIcon", canvas);
		ip.pause_panel = Btn("Pause", canvas, screen.Pause).gameObject;
		screen.PauseScrn = PausePanel(canvas, screen.resume, screen.reload, screen.loadlevel, screen.quit);
		var over = ip.After_Death_Panel = Obj("GameOver", canvas, active: false);
		Btn("Retry", over, screen.reload);
		Btn("Menu", over, () => screen.loadlevel(0));
		var best = ip.After_Death_Panel1 = Obj("NewBest", canvas, active: false);
		Btn("BestRetry", best, screen.reload);
		Btn("BestMenu", best, () => screen.loadlevel(0));
		screen.star_text = new[] { Add<Text>("OverStars", over), Add<Text>("BestStars", best) };
		screen.score_text = new[] { Add<Text>("OverScore", over), Add<Text>("BestScore", best) };
		screen.highscore_text = new[] { Add<Text>("OverBest", over), Add<Text>("BestBest", best) };

		// One Spawner object is shared by the screen and the player.
		var spawner = screen.Infinite_Spawn_gameobject = ip.infinite_spawn = Obj("Spawner");
		var spawn = spawner.AddComponent<Infinite_Spawn>();
		spawn.prefeb = Many(27, i => Body("Obstacle" + i, "enemy", false));
		foreach (var obstacle in spawn.prefeb)
		{
			obstacle.AddComponent<initialspwan>();
			// Deactivated after their scripts are added: inactive objects get no Awake, Start or
			// Update from Frame, while Instantiate activates each copy.
			obstacle.SetActive(false);
		}
		spawn.spwanpoint = Obj("SpawnPoint", x: 12, y: -3);
		spawn.spawnpoint_STAR = Obj("StarPoint", x: 12, y: 2);
		// The star prefab is an inactive root with a StarBody child.
		spawn.star_prefab = Obj("StarPrefab", active: false);
		var star = Body("StarBody", "coion", false, parent: spawn.star_prefab);
		star.AddComponent<Rigidbody2D>();
		// Instantiate remaps references inside the copied hierarchy, so each copy's infinite_star
		// points at its own clone root, not at this prefab.
		star.AddComponent<infinite_star>().parent = spawn.star_prefab;
		spawn.highscore_text = Obj("NewBestBanner", canvas, active: false);
		spawn.score_text = Add<Text>("Score", canvas);
		// Spawn timings in seconds, as an inspector would hold them.
		spawn.invoketime = 1;
		spawn.ratetime = 0.5f;
		spawn.star_ivoke_time = 2;
		spawn.star_rate_time = 3;

		// The endless scene's ground, tagged Finish like Level's Ground, four units down.
		var platform = Body("Platform", "Finish", false, y: -4);
		platform.AddComponent<SpriteRenderer>();
		var weather = platform.AddComponent<Infinte_whether>();
		weather.cameraobj = Camera.main.gameObject;
		weather.color = Colors(4);
		weather.plateform_material = Many(3, i => new Material { name = "ground" + i });
	}
}
