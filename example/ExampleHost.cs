// The example host: plays Unity's part on the engine stand-in. It builds the scenes in code, loads
// the Menu, then runs the commands given on the command line:
//   tap NAME                 one press at the centre of that object's GUITexture
//   wait SECONDS             frames for that much time
//   send NAME METHOD [ARG]   a SendMessage to that object, as the game's UI buttons send
//   show                     the loaded level, the active textures and texts, the audio
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class ExampleHost
{
	/// <summary>
	/// These words end an optional send argument: a word after send NAME METHOD is taken as the
	/// argument unless it is one of these.
	/// </summary>
	static readonly string[] Verbs = { "tap", "wait", "send", "show" };
	/// <summary>
	/// Menu fields with these names get objects under menuObj, the page shown at start; BuildMenu
	/// puts every other field on another page.
	/// </summary>
	static readonly string[] TitlePage = { "menubg", "sniperGui", "theGui", "teamGui", "scopeGui", "taptoPlay", "char1Gui", "char2Gui" };

	/// <summary>Each button's place on the 1280 x 800 screen, so that one tap hits one button.</summary>
	static readonly Dictionary<string, (float x, float y)> Places = new Dictionary<string, (float, float)>
	{
		// Places are in screen pixels. Tex divides them by 1280 and 800 and GetScreenRect
		// multiplies back, so playGui at (800, 580) covers 800 to 860 by 580 to 640, and a tap
		// hits (830, 610).
		["missionIcon"] = (800, 655), ["contractIcon"] = (960, 655), ["playGui"] = (800, 580),
		["backGui"] = (800, 470), ["plusSymbol"] = (1000, 470), ["gunWarningGui"] = (800, 395),
		["settingsGui"] = (800, 360), ["moregameGui"] = (800, 325), ["taptoPlay"] = (800, 290),
		["closeGui"] = (800, 220), ["closeGuiSetting"] = (880, 220), ["soundToggle"] = (960, 220),
		["musicToggle"] = (1040, 220), ["moreGameClose"] = (800, 150),
	};

	/// <summary>
	/// Runs the command-line words after the Menu's first frame, e.g. tap taptoPlay wait 3 show.
	/// </summary>
	static void Main(string[] args)
	{
		Start();
		Run(args);
	}

	/// <summary>Registers the scenes, loads the Menu and runs its first frame.</summary>
	public static void Start()
	{
		// A level whose name is not registered but starts with one of these names is built by that
		// builder. GunSelection gets an empty builder, so loading it gives an empty scene instead
		// of an error.
		Engine.Register("Menu", BuildMenu);
		Engine.Register("Wanted", BuildWanted);
		Engine.Register("Mission", BuildMission);
		Engine.Register("GunSelection", () => { });
		Engine.Load("Menu");
		// Load has already called Awake; this first frame runs every active behaviour's Start and
		// then its Update.
		Engine.Step();
	}

	public static void Run(params string[] commands)
	{
		for (int i = 0; i < commands.Length; i++)
		{
			switch (commands[i])
			{
				case "tap":
					// A name that is not found is logged by Named, and the frame below still runs,
					// without a press.
					if (Named(commands[++i]) is GameObject tapped)
					{
						var rect = tapped.GetComponent<GUITexture>().GetScreenRect();
						// The press lasts for one Step only, which clears it after every Update
						// has seen it.
						Engine.Press(rect.x + rect.width / 2, rect.y + rect.height / 2);
					}
					Engine.Step();
					break;
				case "wait":
					// Seconds become whole frames of FrameLength, 1/30 s: wait 3.9 gives 117
					// frames, and wait 0.01 rounds to none. Each frame adds FrameLength times
					// timeScale to Time.time, so under timeScale 0 frames pass but game time does
					// not.
					for (var frames = Math.Round(double.Parse(commands[++i], CultureInfo.InvariantCulture) / Engine.FrameLength); frames > 0; frames--)
						Engine.Step();
					break;
				case "send":
					var target = Named(commands[++i]);
					var method = commands[++i];
					// So send X M show passes no argument and leaves show to run next; any other
					// following word is passed on as a string.
					var value = i + 1 < commands.Length && !Verbs.Contains(commands[i + 1]) ? commands[++i] : null;
					target?.SendMessage(method, value);
					Engine.Step();
					break;
				case "show":
					Show();
					break;
				default:
					Debug.LogError("Unknown command " + commands[i]);
					break;
			}
		}
	}

	/// <summary>
	/// Finds inactive objects too, unlike GameObject.Find, so hidden pages and icons can be named.
	/// </summary>
	static GameObject Named(string name)
	{
		var found = Engine.Objects.FirstOrDefault(g => g.name == name);
		if (found == null)
			Debug.LogError("No object named " + name);
		return found;
	}

	static void Show()
	{
		// Only objects active in the hierarchy count, so an active child of a hidden page is left
		// out.
		var shown = Engine.Objects.Where(g => g.activeInHierarchy).ToList();
		Console.WriteLine("level: " + Application.loadedLevelName);
		// Where(t => t) uses Object's bool conversion to drop the objects that have no GUITexture.
		Console.WriteLine("textures: " + string.Join(", ", shown.Select(g => g.GetComponent<GUITexture>()).Where(t => t)
			.Select(t => t.texture ? t.name + "=" + t.texture.name : t.name)));
		Console.WriteLine("texts: " + string.Join(" | ", shown.Select(g => g.GetComponent<GUIText>()).Where(t => t && !string.IsNullOrEmpty(t.text))
			.Select(t => t.name + ": " + t.text.Replace("\n", " / "))));
		var music = Object.FindObjectOfType<UIROOT>();
		// FindObjectOfType sees only active objects, so a level without an active UIROOT prints no
		// music.
		Console.WriteLine("volume: " + AudioListener.volume + ", music muted: " + (music ? music.GetComponent<AudioSource>().mute + "" : "no music"));
	}

	/// <summary>
	/// A null parent makes a root. Inactive here hides the object and, through activeInHierarchy,
	/// everything under it.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		Engine.SetParent(g, parent);
		g.SetActive(active);
		return g;
	}

	/// <summary>A GUITexture at its place in Places, else at the given one, else at the origin.</summary>
	static GUITexture Tex(string name, GameObject parent, float x = 0, float y = 0)
	{
		var t = Obj(name, parent).AddComponent<GUITexture>();
		// An entry in Places wins over the given x and y, so a named button lands on its fixed
		// place whatever the caller passes.
		var place = Places.GetValueOrDefault(name, (x, y));
		t.transform.position = new Vector3(place.x / 1280, place.y / 800, 0);
		// Every texture is a 60 by 60 pixel square whose lower left corner is its place.
		t.pixelInset = new Rect(0, 0, 60, 60);
		return t;
	}

	static void BuildMenu()
	{
		Obj("Main Camera").AddComponent<Camera>();
		var menu = Obj("Menu").AddComponent<Menu>();
		menu.menuObj = Obj("menuObj");
		menu.selectionObj = Obj("selectionObj", null, false);
		menu.storePageObj = Obj("storePageObj", null, false);
		menu.settingPageObj = Obj("settingPageObj", null, false);
		menu.missionObj = Obj("missionObj", menu.selectionObj, false);
		menu.contractObj = Obj("contractObj", menu.selectionObj, false);
		// Every public GUITexture or GUIText field of Menu gets a fresh object named after the
		// field; fields of other types are skipped. The page objects above must exist first, since
		// each field is parented by its name to menuObj, storePageObj, settingPageObj or
		// selectionObj.
		foreach (var field in typeof(Menu).GetFields())
		{
			var page = TitlePage.Contains(field.Name) ? menu.menuObj
				: field.Name == "closeGui" ? menu.storePageObj
				: field.Name == "closeGuiSetting" ? menu.settingPageObj : menu.selectionObj;
			if (field.FieldType == typeof(GUITexture))
				field.SetValue(menu, Tex(field.Name, page));
			if (field.FieldType == typeof(GUIText))
				field.SetValue(menu, Obj(field.Name, page).AddComponent<GUIText>());
		}
		// Slots 1 to 10 are filled below, and slot 0 stays null.
		menu.m = new GUITexture[11];
		menu.c = new GUITexture[11];
		for (int i = 1; i <= 10; i++)
		{
			// Five icons to a row: m7 sits at (155, 510) and c7 at (140, 230), and all of them
			// start hidden.
			menu.m[i] = Tex("m" + i, menu.missionObj, 155 * ((i - 1) % 5), i <= 5 ? 655 : 510);
			menu.c[i] = Tex("c" + i, menu.contractObj, 140 * ((i - 1) % 5), i <= 5 ? 370 : 230);
			menu.m[i].gameObject.SetActive(false);
			menu.c[i].gameObject.SetActive(false);
		}
		Obj("ToostPanel", menu.storePageObj).AddComponent<GUIText>().gameObject.AddComponent<ToostPanel>();
		var sound = Tex("soundToggle", menu.settingPageObj).gameObject.AddComponent<SoundOnOff>();
		sound.onTexture = new Texture { name = "soundOn" };
		sound.OffTexture = new Texture { name = "soundOff" };
		var music = Tex("musicToggle", menu.settingPageObj).gameObject.AddComponent<MusicOnOff>();
		music.onTexture = new Texture { name = "musicOn" };
		music.OffTexture = new Texture { name = "musicOff" };
		Obj("UIROOT").AddComponent<AudioSource>().gameObject.AddComponent<UIROOT>();
		BuildMoreGame();
		// GameObject.Find sees only active objects. An active AdController that survived the load,
		// as a kept root does in Engine.Load, stops a second set from being added.
		if (!GameObject.Find("AdController"))
		{
			var ads = Obj("AdController");
			ads.AddComponent<JAdController>();
			ads.AddComponent<JGoogleDll>();
			ads.AddComponent<JGoogleAnalytics>();
			ads.AddComponent<ChartboostExample>();
			ads.AddComponent<JAdColony>();
			ads.AddComponent<JGplusCaller>();
			ads.AddComponent<JNotificationNative>();
		}
	}

	/// <summary>
	/// Both Menu and Mission use this; MoreGameP starts hidden.
	/// </summary>
	static void BuildMoreGame()
	{
		var more = Obj("MoreGame").AddComponent<MoreGameAction>();
		more.moreGamePage = Obj("MoreGameP", null, false);
		more.moreGameClose = Tex("moreGameClose", more.moreGamePage);
	}

	static void BuildWanted()
	{
		var help = Obj("HelpWanted").AddComponent<HelpWanted>();
		help.helpBg = Tex("helpBg", null);
		help.helpText = Tex("helpText", null);
		help.helpdetailText = Obj("helpdetailText").AddComponent<GUIText>();
	}

	/// <summary>Stand-in for the missions, which are not part of this code: it opens paused.</summary>
	static void BuildMission()
	{
		var stick = Tex("Joystick", null).gameObject;
		// The frame loop skips a disabled behaviour, so neither Start nor Update of this Joystick
		// runs.
		stick.AddComponent<Joystick>().enabled = false;
		stick.AddComponent<JoysticSizer>();
		Obj("GameManager").AddComponent<GameManager>();
		BuildMoreGame();
		var pause = Obj("PausePage").AddComponent<PausePage>();
		pause.StorePage = Obj("StorePage", pause.gameObject, false);
		pause.closeGui = Tex("closeGui", pause.gameObject);
		// With timeScale 0, Time.time stops, so WaitForSeconds and Invoke delays in this level
		// never come due until timeScale changes.
		Time.timeScale = 0;
	}
}
