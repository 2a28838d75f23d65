// The game's start: plays Unity's part on the engine stand-in in stubs/. It makes the objects of each scene, wired as
// Unity's inspector would (art and sounds are blank placeholders), and runs a typed line, then a frame:
//   <object path> <Method> [argument]   a click on a button, an animation event or a physics contact
//   click <toggle path> | key <KeyCode> | wait <seconds> | spawn <Tanto|Shuriken> | load <scene>
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// With no argument the game starts at MainScreen, then runs each input line in turn until
	/// input ends.
	/// </summary>
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "MainScreen");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>
	/// The builder must be set before LoadLevel. LoadLevel only records the scene name, and this
	/// first Frame builds the scene through sceneBuilder and calls Start on its new behaviours.
	/// </summary>
	public static void Start(string scene)
	{
		Engine.sceneBuilder = Build;
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	public static void Run(string line)
	{
		// Splits into at most three words, so the third keeps its spaces. For example,
		// "_UIMenuCanvas OnShareToTwitter Slice & dice" gives "Slice & dice" as one argument.
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// The named commands take everything after the first word. The default branch reads words
		// directly instead.
		string arg = string.Join(" ", words.Skip(1));
		// Any failure, such as an unknown path, key or number, is printed, and the frame below
		// still runs.
		try
		{
			switch (words[0])
			{
				case "click":
					Toggle toggle = Find(arg).GetComponent<Toggle>();
					// Flipping isOn fires the toggle's listeners, which BuildMainScreen wires to
					// the menu's handlers.
					toggle.isOn = !toggle.isOn;
					break;
				// The released key reads as up during the next frame, which is the one run at the
				// end of this line.
				case "key": Input.ReleaseKey(Enum.Parse<KeyCode>(arg)); break;
				// Invariant culture makes "0.5" parse the same on any machine. Wait then runs one
				// frame for each 0.02 s of game time.
				case "wait": Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "spawn": Spawn(arg); break;
				case "load": Application.LoadLevel(arg); break;
				default:
					// A single word that is not a command cannot be an object call, because that
					// needs a method name too.
					if (words.Length < 2) throw new ArgumentException("unknown command: " + line);
					// Path, method and an optional argument. SendMessage calls the method on every
					// component of the object that has it.
					Find(words[0]).SendMessage(words[1], words.Length > 2 ? Argument(words[2]) : null);
					break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
		}
		Engine.Frame();
	}

	/// <summary>
	/// GameObject.Find gives null for a missing or inactive object. This turns the null into an
	/// error that Run prints.
	/// </summary>
	static GameObject Find(string path) => GameObject.Find(path) ?? throw new ArgumentException("no object " + path);

	// A whole number, true/false, an object's path, else the text
	static object Argument(string text)
	{
		if (int.TryParse(text, out int number)) return number;
		if (bool.TryParse(text, out bool flag)) return flag;
		// An inactive object is not found, so its name passes as plain text. For example,
		// "ShowPanel PanelShopDojo" sends the string while the shop is hidden.
		return (object)GameObject.Find(text) ?? text;
	}

	static void Spawn(string prefab)
	{
		// Only the two weapon names are accepted; any other name throws before anything is made.
		if (prefab != "Tanto" && prefab != "Shuriken") throw new ArgumentException("no prefab " + prefab);
		//The player throws a tanto, an enemy a shuriken
		GameObject thrower = prefab == "Shuriken" ? GameObject.FindGameObjectsWithTag("Enemy").FirstOrDefault() : null;
		GameObject player = Find("Player");
		// With no active enemy, a shuriken is thrown from the player as well.
		Vector3 at = (thrower ?? player).transform.position;
		// ahead is -1 only when the player throws while facing left. Player at (0,0) facing right
		// puts a tanto at (1,1); the first enemy made, AirNinja at (6,3), puts a shuriken at
		// (7,4).
		float ahead = thrower == null && !player.GetComponent<PlayerControllerScript>().GetFacingRight() ? -1 : 1;
		GameObject weapon = Body(prefab, "Untagged", at.x + ahead, at.y + 1);
		// The script's Start runs in the frame that Run calls after this line.
		if (prefab == "Tanto") weapon.AddComponent<WeaponTantoScript>();
		else weapon.AddComponent<WeaponShurikenScript>();
	}

	/// <summary>
	/// Every scene first gets the same three managers, then its own objects. An unknown scene name
	/// only prints.
	/// </summary>
	static void Build(string scene)
	{
		GameObject soundManager = new GameObject("_SoundManager");
		SoundEffectManagerScript sounds = soundManager.AddComponent<SoundEffectManagerScript>();
		sounds.MenuMusic = Music(soundManager, "MenuMusic");
		sounds.GameMusic = Music(soundManager, "GameMusic");
		sounds.Effects = soundManager.AddComponent<AudioSource>();
		string[] named = { "Click", "Throw", "Blood" };
		// Makes 24 clips: the first three are named, the rest are "Effect" plus their index, so
		// prints read "sound Effect5 plays".
		sounds.EffectClips = Enumerable.Range(0, 24).Select(i => new AudioClip { name = i < named.Length ? named[i] : "Effect" + i }).ToArray();
		new GameObject("_StatsManager").AddComponent<StatsManagerScript>();
		new GameObject("_LanguageManager").AddComponent<lngManager>();
		if (scene == "MainScreen") BuildMainScreen();
		else if (scene.StartsWith("Level-")) BuildLevel();
		else if (scene == "TheEnd") BuildTheEnd();
		else Console.WriteLine("no scene " + scene);
	}

	static void BuildMainScreen()
	{
		GameObject canvas = new GameObject("_UIMenuCanvas");
		MenuUIManager menu = canvas.AddComponent<MenuUIManager>();
		//The manager's fields by their names: panels (hidden but the main one), texts, toggles, the loading background
		foreach (FieldInfo field in typeof(MenuUIManager).GetFields())
		{
			// When TextBuyResult is reached, PanelShopDojo must already be assigned, because Child
			// reads its parent's transform.
			string name = field.Name;
			if (name == "canvasMenuUI") field.SetValue(menu, canvas);
			else if (name.StartsWith("Panel")) field.SetValue(menu, Panel(canvas, name, name == "PanelMain"));
			else if (field.FieldType == typeof(Text)) field.SetValue(menu, Child(name == "TextBuyResult" ? menu.PanelShopDojo : canvas, name).AddComponent<Text>());
			else if (field.FieldType == typeof(Toggle)) field.SetValue(menu, Child(canvas, name).AddComponent<Toggle>());
			else field.SetValue(menu, Child(canvas, name, false));
		}
		// isOn is set before the listeners are added, so these starting values call no handler.
		menu.ToggleMusicOnOff.isOn = true;
		// The listener ignores the new value and passes the toggle itself to the menu handler.
		menu.ToggleMusicOnOff.onValueChanged.AddListener(on => menu.MusicOnOff(menu.ToggleMusicOnOff));
		menu.ToggleEffectsOnOff.isOn = true;
		menu.ToggleEffectsOnOff.onValueChanged.AddListener(on => menu.EffectsOnOff(menu.ToggleEffectsOnOff));
		// The shop buttons are added after the loop, once PanelShopDojo has been filled.
		Child(menu.PanelShopDojo, "ButtonRemoveAds").AddComponent<Button>();
		Child(menu.PanelShopDojo, "ButtonRestorePurchases").AddComponent<Button>();
	}

	static void BuildLevel()
	{
		GameObject levelsUI = new GameObject("_LevelsUIManager");
		levelsUI.AddComponent<LevelsUIManagerScript>().PanelBloodForEnemy = Panel(levelsUI, "PanelBloodForEnemy", false);
		GameObject canvas = new GameObject("_UILevelCanvas");
		PanelPauseUIControllerScript pause = canvas.AddComponent<PanelPauseUIControllerScript>();
		// The pause-and-stats panel is kept in no field; it is reached by the path
		// _UILevelCanvas/PanelPauseAndStats.
		Panel(canvas, "PanelPauseAndStats", true);
		pause.PanelDialogBoxInLevels = Panel(canvas, "PanelDialogBoxInLevels", false);
		pause.TextQuit = Child(pause.PanelDialogBoxInLevels, "TextQuit").AddComponent<Text>();
		pause.TextSayYes = Child(pause.PanelDialogBoxInLevels, "TextSayYes").AddComponent<Text>();
		pause.TextSayNo = Child(pause.PanelDialogBoxInLevels, "TextSayNo").AddComponent<Text>();
		Panel(canvas, "PanelInstantMessage", true).AddComponent<PanelInstantMessageController>();
		// One Walk stick and the zones A and B, the controls that pausing hides and shows.
		CFInput.ctrl = new TouchController
		{
			sticks = new[] { new TouchStick { name = "Walk" } },
			zones = new[] { new TouchZone { name = "A" }, new TouchZone { name = "B" } }
		};
		// playerName must match the name of the Player body below.
		new GameObject("_GameManager").AddComponent<GameManager>().playerName = "Player";
		GameObject player = Body("Player", "Player", 0, 0);
		player.AddComponent<PlayerControllerScript>();
		player.AddComponent<PlayerAnimationMethods>();
		// Enemies are made in this order, so AirNinja is the first one FindGameObjectsWithTag
		// returns and the one Spawn uses as a shuriken's thrower.
		Body("AirNinja", "Enemy", 6, 3).AddComponent<AirNinjaScript>();
		Body("WhiteNinja", "Enemy", 4, 0).AddComponent<BlackNinjaScript>();
		Body("ShinobiNinja", "Enemy", 8, 0).AddComponent<ShinobiNinjaScript>();
		// The samurai starts with health 2 and is flagged as the one whose death ends the level.
		Body("Samurai_Katana", "Enemy", 12, 0).AddComponent<SamuraiArmoredScript>().endOfLevelSamurai = true;
		new GameObject("Plus1Object").AddComponent<Animator>();
		new GameObject("DisappearObject").AddComponent<Animator>();
		Body("Pushable", "Pushable", 2, 0);
		Body("Explode", "Explode", 3, 0);
		Body("Ground", "Untagged", 0, -1);
		// Timber is a root object, so its trigger is found by the path Timber/TimberHolder.
		GameObject holder = Child(new GameObject("Timber"), "TimberHolder");
		holder.AddComponent<TimberHolderScript>();
		holder.AddComponent<Collider2D>();
	}

	static void BuildTheEnd()
	{
		GameObject panel = new GameObject("PanelHeadDisplay");
		panel.AddComponent<TheEndLevelScript>();
		// Each text is a child of the panel, reached by a path such as
		// PanelHeadDisplay/TextHealth.
		foreach (string text in new[] { "TextHealth", "TextCoins", "TextTanto", "TextTheEnd" })
		{
			Child(panel, text).AddComponent<Text>();
		}
	}

	static GameObject Child(GameObject parent, string name, bool active = true)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		// Engine.Print is silent while a scene is built, so this hide prints nothing. An inactive
		// child and everything beneath it are skipped by Find and by Frame.
		if (!active) child.SetActive(false);
		return child;
	}

	static GameObject Panel(GameObject parent, string name, bool active)
	{
		GameObject panel = Child(parent, name, active);
		// Each panel gets its own Animator for show and hide triggers, plus the shared panel
		// script.
		panel.AddComponent<Animator>();
		panel.AddComponent<PanelsMethodsScript>();
		return panel;
	}

	static GameObject Body(string name, string tag, float x, float y)
	{
		GameObject body = new GameObject(name) { tag = tag };
		body.transform.position = new Vector3(x, y, 0);
		// Every body can take a velocity and trigger contacts; Spawn places it at the thrower's
		// position plus an offset.
		body.AddComponent<Rigidbody2D>();
		body.AddComponent<Collider2D>();
		return body;
	}

	static AudioSource Music(GameObject soundManager, string clip)
	{
		AudioSource source = soundManager.AddComponent<AudioSource>();
		// A looping source whose clip carries the music's name, so it prints as "sound MenuMusic
		// plays (loop)".
		source.loop = true;
		source.clip = new AudioClip { name = clip };
		return source;
	}
}
