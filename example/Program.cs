// The start: does the engine's part. It builds one scene holding the game's scripts and objects, with
// their inspector fields filled and blank placeholders for the art, then plays frames on the commands
// read from standard input (README.md lists them).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Every button starts on normal, and each level_tex2d pairs normal with pressed, so a button's
	/// texture name shows its state.
	/// </summary>
	static readonly Texture2D normal = Art("normal"), pressed = Art("pressed");
	/// <summary>
	/// All buttons share these clips; PlayOneShot prints a clip's name, so each play shows as one
	/// "sound:" line.
	/// </summary>
	static readonly AudioClip click = new AudioClip { name = "click" }, swipe = new AudioClip { name = "swipe" };

	public static void Main(string[] args) {
		Build();
		// Build resets the platform to LinuxPlayer, so an argument such as "Android" has to be
		// applied after it; an unknown name throws before any frame runs.
		if (args.Length > 0) Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
		Play(Console.In);
	}

	static Texture2D Art(string name) => new Texture2D { name = name };

	/// <summary>
	/// GameObject.Find skips inactive objects, and their scripts get no Start or Update until
	/// something activates them.
	/// </summary>
	static GameObject Hidden(string name) {
		var o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	// A button: a GUITexture at a 60 by 40 pixel rectangle, and the source its click sounds from.
	static GameObject Button(string name, float x, float y) {
		var o = new GameObject(name);
		var gui = o.AddComponent<GUITexture>();
		gui.texture = normal;
		gui.pixelInset = new Rect(x, y, 60, 40);
		o.AddComponent<AudioSource>();
		return o;
	}

	/// <summary>
	/// The collider is centred on the position, so a box spans the position plus or minus half its
	/// size on each axis.
	/// </summary>
	static GameObject Box(string name, Vector3 position, Vector3 size) {
		var o = new GameObject(name);
		o.transform.position = position;
		o.AddComponent<BoxCollider>().size = size;
		return o;
	}

	// A picture whose texture the scripts set when they start.
	static GUITexture Picture(string name, GameObject parent = null) {
		var o = new GameObject(name);
		// With a null parent the picture stays at the top level; with a parent it is found by a
		// path such as "selectionmenu/player".
		o.transform.parent = parent?.transform;
		o.AddComponent<Animation>();
		return o.AddComponent<GUITexture>();
	}

	public static void Build() {
		// Reset empties the objects, coroutines and prefs but not the banner flag, which is
		// cleared next. The hidden windows are made first because the buttons below refer to them.
		Engine.Reset();
		AdsManager.bannerShown = false;
		var loading = Hidden("loading");
		var score = Hidden("score");
		var credit = Hidden("credit");
		foreach (var type in Enum.GetValues<Btn>()) {
			// There is one button per enum value, stacked 50 pixels apart from y 10: Play at 10
			// and Back, the tenth, at 460. Each 40-pixel rectangle leaves a 10-pixel gap.
			var m = Button(type.ToString(), 10, 10 + 50 * (int)type).AddComponent<menubtns>();
			m.BtnType = type;
			m.level_guitexture = m.GetComponent<GUITexture>();
			m.level_tex2d = new[] { normal, pressed };
			m.click_BtnSound = click;
			m.swipeSound = swipe;
			// Score and Credit get their own windows; every other button gets the loading object.
			m.gameobject = type == Btn.Score ? score : type == Btn.Credit ? credit : loading;
			m.quitmenu = Art("quitmenu");
			m.yes = new GUIStyle();
			m.NoStyle = new GUIStyle();
		}

		// Both arrows change this one picture.
		var scene = Picture("scene");
		foreach (var type in Enum.GetValues<Arrows>()) {
			var a = Button("arrow " + type, 100, 10 + 50 * (int)type).AddComponent<arrow>();
			a.ArrowsType = type;
			a.gui_arrow = a.GetComponent<GUITexture>();
			a.level_tex2d = new[] { normal, pressed };
			a.click_ArrowsSound = click;
			a.gui_scene = scene;
			a.tex_scene = new[] { Art("scene0"), Art("scene1"), Art("scene2") };
		}

		var menu = new GameObject("selectionmenu");
		var player = Picture("player", menu);
		var opponent = Picture("opponent", menu);
		new GameObject("flag");
		var flags = Enumerable.Range(0, 6).Select(i => Art("flag" + i)).ToArray();
		foreach (var type in Enum.GetValues<click_state>()) {
			// The flag buttons continue the x 100 column below the two arrows, from y 110 to 260;
			// the stage buttons start at 310.
			var f = Button(type.ToString(), 100, 110 + 50 * (int)type).AddComponent<FlagSelector>();
			f.BtnType = type;
			f.playerflages_guitexture = player;
			f.oppontflages_guitexture = opponent;
			f.flages_texture2d = flags;
			f.click_BtnSound = click;
			f.swipeSound = swipe;
			f.loading = loading;
		}

		var gallery = new GameObject("gallery");
		foreach (var type in Enum.GetValues<stageBtn>()) {
			var p = Button("stage " + type, 100, 310 + 50 * (int)type).AddComponent<playbutton>();
			p.BtnType = type;
			p.level_guitexture = p.GetComponent<GUITexture>();
			p.level_tex2d = new[] { normal, pressed };
			p.click_BtnSound = click;
			p.gameobject = loading;
			p.curntgameobject = gallery;
		}

		var music = new GameObject("music");
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		music.AddComponent<musicplay>();
		new GameObject("TimeController").AddComponent<TimeController>();
		var ads = new GameObject("ads");
		// The myad script reaches the AdManager on its own object through this field.
		ads.AddComponent<myad>().ad = ads.AddComponent<AdManager>();

		// The lane: the camera starts where the reset puts it back, 10 screen pixels a world unit.
		var camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(2.483471f, 35.48146f, -24.60332f);
		// On the 600-pixel screen this is 30, so ScreenPointToRay scales by 2 * 30 / 600 = 0.1
		// world units a pixel. Screen (377, 24) is 23 left of and 276 below the centre, which
		// gives a ray from (0.18, 7.88) that passes inside the bowling ball's box.
		camera.AddComponent<Camera>().orthographicSize = Screen.height / 20f;
		camera.AddComponent<Animation>();
		// The lane spans y 12 to 30 at z 18 to 20, the floor y 0 to 6.5 from z 0, and the Cube x
		// 20 to 30; a ray along +z takes the nearest box it crosses.
		Box("lane", new Vector3(0, 21, 19), new Vector3(30, 18, 2));
		Box("floor", new Vector3(0, 3.25f, 25), new Vector3(30, 6.5f, 50));
		Box("Cube", new Vector3(25, 40, 36), new Vector3(10, 10, 10));
		var bowling = Box("bowlingBall", new Vector3(0.1837782f, 7.914799f, 14.86812f), new Vector3(2, 2, 2));
		bowling.AddComponent<Rigidbody>();
		var thrower = bowling.AddComponent<throwAllBall>();
		thrower.power = 1;
		thrower.speed = 10;
		var basketball = Box("Basketball_2", new Vector3(-25, 30, 22), new Vector3(2, 2, 2));
		basketball.AddComponent<Rigidbody>();
		basketball.AddComponent<touchonfootball>();
		var launcher = basketball.AddComponent<throwball>();
		launcher.basketballObject = basketball;
		launcher.power = 1;
		launcher.speed = 10;
	}

	public static void Play(TextReader input) {
		// Reading stops at the end of input or once Application.Quit has set quitting, so lines
		// after a quit never run.
		for (string line; !Application.quitting && (line = input.ReadLine()) != null;) {
			// The first word is the command and the rest is kept whole: "pref Hayzab ID 1" gives
			// "pref" and "Hayzab ID 1".
			var words = line.Trim().Split(' ', 2);
			var rest = words.Length > 1 ? words[1] : "";
			try {
				switch (words[0]) {
					case "click":
						// The object is looked up before the frame, so an inactive or missing
						// object fails here and no frame is played.
						var clicked = Find(rest);
						// The three mouse messages arrive in one frame, after that frame's Start
						// calls and before physics and Update.
						Engine.Frame(() => {
							clicked.SendMessage("OnMouseEnter");
							clicked.SendMessage("OnMouseUp");
							clicked.SendMessage("OnMouseExit");
						});
						break;
					case "touch":
						// A touch lands at the rectangle's centre over two frames, Began then
						// Ended; RateUs, at (10, 260, 60, 40), is touched at (40, 280).
						var r = Find(rest).GetComponent<GUITexture>().pixelInset;
						Touch(TouchPhase.Began, r);
						Touch(TouchPhase.Ended, r);
						break;
					// The button flag lasts only this frame, because Frame clears the input at its
					// end; the mouse position stays.
					case "press": Mouse(rest); Input.fire1Down = true; Engine.Frame(); break;
					case "move": Mouse(rest); Engine.Frame(); break;
					case "release": Mouse(rest); Input.fire1Up = true; Engine.Frame(); break;
					// Parsing ignores case, so "key escape" gives KeyCode.Escape.
					case "key": Input.keyDown = Enum.Parse<KeyCode>(rest, true); Engine.Frame(); break;
					case "wait":
						// Seconds become whole frames of 0.02: "wait 1" plays 50 and "wait 0.1"
						// plays 5, while "wait 0.01" rounds 0.5 to even and plays none.
						for (int n = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.step); n > 0; n--) Engine.Frame();
						break;
					case "pref":
						// Splitting at the last space lets keys hold spaces. A line with no space
						// gives -1 here, Substring throws, and the catch reports it.
						int cut = rest.LastIndexOf(' ');
						PlayerPrefs.SetInt(rest.Substring(0, cut), int.Parse(rest.Substring(cut + 1)));
						break;
					case "show": Show(); break;
					case "": break;
					default: Console.WriteLine("unknown command: " + line); break;
				}
			}
			catch (SystemException e) {
				Console.WriteLine("cannot " + line + ": " + e.Message);
			}
		}
	}

	/// <summary>
	/// GameObject.Find also returns null for inactive objects, so both cases give this message.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	static void Touch(TouchPhase phase, Rect r) {
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(r.x + r.width / 2, r.y + r.height / 2) } };
		Engine.Frame();
	}

	static void Mouse(string xy) {
		// This needs two numbers; a missing one throws IndexOutOfRangeException, which Play
		// catches.
		var p = xy.Split(' ').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
		Input.mousePosition = new Vector3(p[0], p[1], 0);
	}

	static void Show() {
		// "on screen" lists what OnGUI drew in the last frame, because Frame clears that list when
		// it starts. Prefs come out sorted by key, and objects are listed whether active or not.
		Console.WriteLine("level: " + Application.loadedLevelName);
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("on screen: " + string.Join(", ", GUI.drawn.Select(t => t.name)));
		foreach (var o in Engine.objects) {
			var gui = o.GetComponent<GUITexture>();
			var body = o.GetComponent<Rigidbody>();
			if (gui != null) Console.WriteLine(o.name + ": " + gui.texture?.name);
			if (body != null) Console.WriteLine(o.name + ": position " + o.transform.position + ", velocity " + body.velocity);
		}
	}
}
