// Not Unity: Unity loads the game's scenes and calls their scripts; it does not run here and its
// scenes are not written. This console program plays the engine's part and no more: it builds each
// scene as the scripts look it up (blank placeholder materials, textures and clips, named by their
// index), runs frames at 60 to the second through the stand-in in stubs/UnityEngine, and passes on
// the taps and keys typed on its input.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public const float frameTime = 1 / 60f;

	/// Starts as the example does: a 1280x720 full screen, then the scene, run until it settles.
	public static void Open (string scene)
	{
		Screen.SetResolution(1280, 720, true);
		Engine.openedURL = null;
		Load(scene);
		Settle();
	}

	/// Asks for the scene and runs the frame that builds it; its scripts wake on the next frame.
	public static void Load (string scene)
	{
		Engine.build = Build;
		Application.LoadLevel(scene);
		Engine.Frame(frameTime);
	}

	/// Runs frames while a coroutine waits or a script has not started, for one minute at most.
	public static void Settle ()
	{
		int frames = 0;
		do Engine.Frame(frameTime); while (Engine.waiting && ++frames < 3600);
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame(frameTime);
	}

	/// One frame with the mouse released on the named active object, or a touch ended on it.
	public static bool Tap (string name, bool touch = false)
	{
		GameObject target = Engine.objects.Find(o => o.name == name && o.activeSelf);
		if (!target) return false;
		Vector3 at = target.transform.position;
		if (touch) Engine.Frame(frameTime, touchEnded: new Vector2(at.x, at.y));
		else Engine.Frame(frameTime, mouseUp: at);
		return true;
	}

	/// One frame with the key pressed, then one with it released.
	public static void Key (KeyCode key)
	{
		Engine.Frame(frameTime, keyDown: key);
		Engine.Frame(frameTime, keyUp: key);
	}

	public static void Build (string scene)
	{
		switch (scene)
		{
		case "Options": options(); break;
		case "Characters": characters(); break;
		case "Menu": menu(); break;
		case "Game": game(); break;
		default: Console.WriteLine("Level " + scene + " loaded; this example does not build it."); break;
		}
	}

	static void options ()
	{
		GameObject host = make("OptionController");
		host.AddComponent<AudioSource>();
		optionController c = host.AddComponent<optionController>();
		c.tapSfx = clip("tap");
		c.boardFrame = make("BoardFrame", "board");
		c.boardMaterials = named<Material>("board", 4);
		c.farBGFrame = make("FarBGFrame", "farBG");
		c.farBGMaterials = named<Material>("farBG", 9);
		c.initialState = new int[2];
		c.checkMarkGfx = make("CheckMark-Gfx", "checkMark");
		c.checkMarkCamera = make("CheckMark-Camera", "checkMark");
		c.checkMarkFullscreen = make("CheckMark-FullScreen", "checkMark");
		c.checkMarkSfx = make("CheckMark-Sfx", "checkMark");
		c.cursorFrame = make("CursorFrame", "cursorFrame");
		c.mouseCursorTextures = named<Texture2D>("cursorTexture", 4);
		c.mouseCursorObjects = Enumerable.Range(1, 4).Select(i => make("cursor-" + i, "cursorIcon", true)).ToArray();
		foreach (string button in new[] { "Arrow_L_01", "Arrow_R_01", "Arrow_L_02", "Arrow_R_02", "Checkbox-Gfx", "Checkbox-Camera",
			"Checkbox-FullScreen", "Checkbox-Sfx", "BackButton", "SaveButton", "restoreButton" })
			make(button, "button", true);
		c.AvailableInFullPrefab = prefab();
		make("NowLoading", "nowLoading").AddComponent<nowLoading>();
	}

	static void characters ()
	{
		GameObject host = make("InputController");
		host.AddComponent<AudioSource>();
		inputController c = host.AddComponent<inputController>();
		c.tapSfx = clip("tap");
		c.imageFrames = Enumerable.Range(1, 4).Select(i => make("Player-" + i, "player")).ToArray();
		c.characterMaterials_01 = named<Material>("player1-look", 3);
		c.characterMaterials_02 = named<Material>("player2-look", 3);
		c.characterMaterials_03 = named<Material>("player3-look", 3);
		c.characterMaterials_04 = named<Material>("player4-look", 3);
		c.initialState = new int[4];
		c.startButton = make("StartBTN", "button", true);
		for (int i = 1; i <= 4; i++)
		{
			make("Arrow_L_0" + i, "button", true);
			make("Arrow_R_0" + i, "button", true);
		}
		c.AvailableInFullPrefab = prefab();
		make("NowLoading", "nowLoading").AddComponent<nowLoading>();
	}

	static void menu ()
	{
		make("FreeVersionOnly", "free").AddComponent<disableOnFullVersion>();
		make("FullVersionOnly", "full").AddComponent<enableOnFullVersion>();
		make("PlayButton", "button", true).AddComponent<fixButtonPositionOnAllResolutions>();
		make("MoreGames").AddComponent<moreGamesTap>().webpageUrls = Enumerable.Range(1, 6).Select(i => "https://example.com/more-games/" + i).ToArray();
		foreach (string button in new[] { "__snakeFree", "__snakeFull", "__BTMFREE", "__BTMFULL", "__BrirevoWeb", "__BrirevoFacebook" })
			make(button, "button", true);
		make("Register").AddComponent<internetRegisterClass>().addUrl = "http://127.0.0.1:8085/register?";
	}

	static void game ()
	{
		GameObject manager = make("GameManager");
		manager.AddComponent<globalGameController>();
		characterMoodController mood = make("CharacterMood", "mood").AddComponent<characterMoodController>();
		mood.gameManager = manager;
		mood.moodTextures = named<Texture2D>("mood", 11);
		mood.turnHelpers = Enumerable.Range(1, 4).Select(i => make("TurnHelper-" + i, "turnHelper")).ToArray();
		GameObject pawn = make("Pawn", "pawn");
		pawn.AddComponent<AudioSource>();
		beanManager bean = pawn.AddComponent<beanManager>();
		bean.smokeParticle = make("Smoke", "smoke");
		bean.smokeParticle.SetActive(false);
		bean.fastMoveWithSixSfx = clip("fastMoveWithSix");
	}

	/// A new object, ten units right of the one before; with a look it gets a renderer with a blank
	/// material of that name, and a tappable one a collider.
	static GameObject make (string name, string look = null, bool tappable = false)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(10 * Engine.objects.Count, 0, 0);
		if (look != null) o.AddComponent<Renderer>().material = new Material { name = look };
		if (tappable) o.AddComponent<Collider>();
		return o;
	}

	/// The "available in full version" prefab: an asset, not in the scene.
	static GameObject prefab ()
	{
		GameObject o = make("AvailableInFull", "availableInFull");
		Engine.objects.Remove(o);
		return o;
	}

	static T[] named<T> (string prefix, int count) where T : UnityEngine.Object, new()
	{
		return Enumerable.Range(0, count).Select(i => new T { name = prefix + "-" + i }).ToArray();
	}

	static AudioClip clip (string name) { return new AudioClip { name = name, length = 0.5f }; }
}

public static class Program
{
	public static int Main (string[] args)
	{
		if (args.Length != 1 || !new[] { "Options", "Characters", "Menu", "Game" }.Contains(args[0]))
		{
			Console.WriteLine("usage: dotnet run --project example -- Options|Characters|Menu|Game");
			return 2;
		}
		Scenes.Open(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			KeyCode key;
			if (word.Length == 2 && (word[0] == "tap" || word[0] == "touch"))
			{
				if (!Scenes.Tap(word[1], word[0] == "touch")) Console.WriteLine("No active object named " + word[1]);
			}
			else if (word.Length == 2 && word[0] == "key" && Enum.TryParse(word[1], out key)) Scenes.Key(key);
			else if (word.Length == 3 && word[0] == "screen") Screen.SetResolution(int.Parse(word[1]), int.Parse(word[2]), Screen.fullScreen);
			else if (word.Length == 2 && word[0] == "load") Application.LoadLevel(word[1]);
			else if (word.Length == 1 && word[0] == "show") show();
			else if (word.Length > 0) Console.WriteLine("Input lines: tap NAME, touch NAME, key NAME, screen W H, load SCENE, show");
			Scenes.Settle();
		}
		return 0;
	}

	static void show ()
	{
		foreach (GameObject o in Engine.objects)
		{
			Renderer r = o.renderer;
			string look = !r ? "no renderer" : r.material.name + (r.material.mainTexture ? " / " + r.material.mainTexture.name : "") + (r.enabled ? "" : ", renderer off");
			Console.WriteLine($"  {o.name}: {(o.activeSelf ? "active" : "inactive")}, {look}, x {o.transform.position.x:0.###}, scale {o.transform.localScale.x:0.###}");
		}
		Console.WriteLine("cursor: " + (Engine.cursor ? Engine.cursor.name : "default"));
		Console.WriteLine($"screen: {Screen.width}x{Screen.height}, {(Screen.fullScreen ? "full screen" : "window")}");
		Console.WriteLine("volume: " + AudioListener.volume);
		Console.WriteLine("level loaded last: " + Engine.loadedLevel);
		Console.WriteLine("page opened last: " + (Engine.openedURL ?? "none"));
		foreach (var pref in Engine.prefs) Console.WriteLine($"PlayerPrefs {pref.Key} = {pref.Value}");
	}
}
