// The start: does the host's part for the game's scripts on the engine stand-in. It registers the scenes,
// loads scene 0, and turns commands read from standard input into clicks, slides, keys, contacts and frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Game
{
	/// <summary>
	/// Set only by Quit through Application.quitting; both the input loop in Main and the frame
	/// loop of wait stop once it is true.
	/// </summary>
	public static bool quit;

	static void Main()
	{
		Start();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(Run(line));
		}
	}

	public static void Start()
	{
		Engine.scenes[0] = Menu;
		for (int i = 1; i <= 9; i++)
		{
			Engine.scenes[i] = Level;
		}
		Engine.scenes[10] = Endless;
		// Removing before adding keeps a single subscription even if Start is called more than
		// once.
		Application.quitting -= Quit;
		Application.quitting += Quit;
		quit = false;
		// LoadScene only marks scene 0 as pending; this first Frame builds the menu and runs its
		// Awake and Start, so the first command already finds its objects.
		SceneManager.LoadScene(0);
		Engine.Frame();
	}

	static void Quit()
	{
		quit = true;
	}

	// Runs one command and returns what it prints.
	public static string Run(string line)
	{
		// Runs of spaces collapse, and rest rejoins every word after the command with single
		// spaces, so "click Main  Camera" looks up "Main Camera".
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words.FirstOrDefault())
			{
				case "click":
					// A button that is not interactable, or sits under an inactive panel, ignores
					// the click without an error.
					var button = Find(rest).GetComponent<Button>();
					if (button.interactable && button.gameObject.activeInHierarchy)
					{
						button.onClick.Invoke();
					}
					return "";
				case "slide":
					// The last word is the value and the words between name the slider: "slide
					// MusicSlider 0.5" gives the name MusicSlider and 0.5, which the slider clamps
					// before calling its handlers.
					Find(string.Join(" ", words[1..^1])).GetComponent<Slider>().value = float.Parse(words[^1], CultureInfo.InvariantCulture);
					return "";
				case "press":
					Input.held.Add(Key(rest));
					return "";
				case "release":
					Input.held.Remove(Key(rest));
					return "";
				case "touch":
					// Each name is one word here, so objects with spaces in their names cannot be
					// touched.
					Engine.Touch(Find(words[1]), Find(words[2]));
					return "";
				case "wait":
					// Seconds become whole fixed frames: "wait 1" is 1 / 0.02 = 50 frames; at
					// timeScale 0 the frames still run but game time stands still.
					for (int i = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Time.fixedDeltaTime); i > 0 && !quit; i--)
					{
						Engine.Frame();
					}
					return "";
				case "show":
					return rest == "" ? Show() : Show(Find(rest));
			}
			// An empty line or an unknown command falls through to this list.
			return "commands: click NAME, slide NAME VALUE, press mouse|space, release mouse|space, touch NAME OTHER, wait SECONDS, show [NAME]\n";
		}
		catch (Exception e)
		{
			// Bad numbers, unknown names, bad indexes and missing components all end here, so one
			// bad command never ends the loop.
			return e.Message + "\n";
		}
	}

	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);
	}

	static KeyCode Key(string name)
	{
		return name == "mouse" ? KeyCode.Mouse0 : name == "space" ? KeyCode.Space : throw new ArgumentException("press or release mouse or space");
	}

	static string Show()
	{
		var s = new StringBuilder($"scene {SceneManager.GetActiveScene().buildIndex}, timeScale {Time.timeScale}\n");
		s.AppendLine("prefs: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			s.AppendLine(o.GetComponent<Text>() is Text t ? o.name + ": " + t.text : o.name);
		}
		return s.ToString();
	}

	// The object's own state, then each component's public values that read as one line.
	static string Show(GameObject o)
	{
		var s = new StringBuilder($"{o.name}: activeSelf {o.activeSelf}, position {o.transform.position}, rotation {o.transform.eulerAngles}\n");
		foreach (var c in o.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Public fields and the public instance properties declared on the component's own
			// class; reading material would give a SpriteRenderer its own instance, and a
			// MainModule would print only its type name, so both are left out. Engine objects
			// print by name.
			var values = c.GetType().GetFields().Select(f => (f.Name, v: f.GetValue(c)))
				.Concat(c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(p => p.Name != "material" && p.Name != "main").Select(p => (p.Name, v: p.GetValue(c))))
				.Where(m => m.v is string || m.v is ValueType || m.v is Sprite || m.v is AudioClip);
			// Graphics also report the alpha their fades have reached.
			s.AppendLine("  " + c.GetType().Name + string.Concat(values.Select(m => $", {m.Name} {(m.v as UnityEngine.Object)?.name ?? m.v}")) + (c is Graphic g ? ", alpha " + g.canvasRenderer.GetAlpha() : ""));
		}
		return s.ToString();
	}
}
