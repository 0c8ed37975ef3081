/*
 * Builds the game's two scenes in code for Host. Logo is one object, and MainMenu lays out the
 * splash, the hidden menu panels, the hidden play screen with ten levels, and free mode. Each new
 * GameObject joins Host.objects at once, so any later search by name follows creation order. A
 * script added to an active object wakes during the build, before the fields set on the lines
 * after it. A script under a hidden root wakes only when shown. Some fields are filled by hand
 * first, and then Wire runs over every script and fills only what is still null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code as the scene files would hold them. Art is blank: a sprite
/// is only a name. Fields are wired as the inspector would: by the field's name where an object
/// has it, else here by hand.
/// </summary>
public static class Scenes
{
	/// <summary>Each pedal's handlers for pointer down and up.</summary>
	public static readonly Dictionary<GameObject, Action[]> pedals = new Dictionary<GameObject, Action[]>();

	public static void Logo()
	{
		var logo = Obj("Logo");
		logo.AddComponent<GUITexture>();
		logo.AddComponent<Logo>().speed = 0.01f;
	}

	public static void MainMenu()
	{
		// Each load of this scene makes new pedal objects, so the table is emptied first and only
		// the three pairs below remain.
		pedals.Clear();
		// Ads is active, so its Awake runs here and sets the shared ad instance before any other
		// script of the scene exists.
		Obj("Ads").AddComponent<GoogleMobileAdsDemoScript>();
		var sounds = Obj("Sounds");
		foreach (var name in new[] { "click", "popUp", "SuccessPopUpSound", "FailPopUpSound", "fireShoot", "CarIdle" })
			Obj(name, sounds).AddComponent<AudioSource>();

		Obj("Splash");
		var background = Img("Background", Obj("SplashCanvas"));
		// Background is active, so this script wakes before sprites and bg are set below. Its
		// Start comes in the first frame, after all wiring.
		var switching = background.gameObject.AddComponent<ImageSwitchingGeneral>();
		switching.sprites = Sprites("Splash", 3);
		switching.bg = background.gameObject;
		Obj("Loader").AddComponent<SplashScreenToMainMenu>();

		var environment = Obj("Environment", null, false);
		var beacon = Obj("Beacon", environment).AddComponent<MaterialSwitching>();
		beacon.Mat = new Material { name = "Beacon" };
		beacon.Red = new Color(1, 0, 0);
		beacon.Blue = new Color(0, 0, 1);
		var patrol = Obj("Patrol", environment).AddComponent<WaypointExample>();
		patrol.waypoints = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// Positions step 20 along x and zigzag in z: Waypoint1 at (0, 0, 40), Waypoint2 at
			// (20, 0, 60), Waypoint3 at (40, 0, 40).
			var point = Obj("Waypoint" + (i + 1), environment, true, new Vector3(20 * i, 0, 40 + 20 * (i % 2)));
			point.AddComponent<Waypoint>();
			patrol.waypoints[i] = point.transform;
		}

		// The menu panels: each holds its script and its buttons; its canvas is the backdrop.
		var preGame = Obj("PreGame", null, false);
		// The panels sit under the hidden PreGame root, so their scripts wake only once both the
		// root and the panel are shown.
		var menu = Panel<MainMenuScript>("MainMenu", preGame);
		foreach (var name in new[] { "Play", "MoreApps", "RateUs", "Google", "Facebook" })
			Btn(name, menu.gameObject, menu.MainMenuButtonHandler);
		// The exit popup starts hidden inside the menu, and its Yes and No go to the same handler
		// as the menu buttons.
		var exit = Obj("ExitPopUp", menu.gameObject, false);
		Btn("Yes", exit, menu.MainMenuButtonHandler);
		Btn("No", exit, menu.MainMenuButtonHandler);
		var promo = Img("Promo", menu.gameObject).gameObject.AddComponent<RandomImageSwitching>();
		promo.sprites = Sprites("Promo", 3);
		promo.urls = new[] { "https://example.com/promo1", "https://example.com/promo2", "https://example.com/promo3" };
		promo.bg = promo.gameObject;
		// This click goes to the promo script, not to the menu.
		Btn("UrlBtn", promo.gameObject, promo.ButtonHandler);

		var mode = Panel<GameModeScript>("GameModeSelection", preGame);
		foreach (var name in new[] { "Back", "Career", "Free" })
			Btn(name, mode.gameObject, mode.GameModeButtonHandler);

		var selection = Panel<LevelSelectionScript>("LevelSelection", preGame);
		Btn("Back", selection.gameObject, selection.LevelSelectionButtonHandler);
		var buttons = Obj("Levels", selection.gameObject);
		// Ten slots are made, each holding a button named by its number and a Lock that starts
		// shown. Program's click refuses the button while its Lock is shown.
		for (int n = 1; n <= 10; n++)
		{
			var slot = Obj("Slot" + n, buttons);
			Btn(n.ToString(), slot, selection.LevelSelectionButtonHandler);
			Obj("Lock", slot);
		}

		var objective = Panel<ObjectiveScript>("Objective", preGame);
		for (int n = 1; n <= 10; n++)
			Txt("Objective" + n, objective.gameObject, "Pass the " + (n + 1) + " rings and reach the finish").gameObject.SetActive(false);
		Btn("Back", objective.gameObject, objective.ObjectiveButtonHandler);
		Btn("Next", objective.gameObject, objective.ObjectiveButtonHandler);

		// The play screen.
		var gameIn = Obj("GameIn", null, false);
		var target = Obj("Target", gameIn, true, new Vector3(0, 0.5f, 0));
		// The car starts at the target's point (0, 0.5, 0) and is the object found by the Car tag.
		// Its Body child carries the Player tag that WheelHitCheck tests for.
		var car = Obj("Car", gameIn, true, target.transform.position, "Car");
		car.AddComponent<EVP.VehicleStandardInput>();
		car.AddComponent<Score>();
		car.AddComponent<HealthManager>();
		car.AddComponent<LevelFailIfCollidedWithTags>().tags = new[] { "Water" };
		Obj("Body", car, true, car.transform.position, "Player").AddComponent<Collider>();

		var hud = Obj("GamePlayCanvas", gameIn, false);
		Img("HealthBar", hud);
		Txt("RingsCollectedText", hud, "0");
		Txt("RingsTotalText", hud, "");
		var clock = Obj("Clock", hud);
		clock.AddComponent<Text>();
		// CountDown runs only while the HUD is shown, and it writes to the Text on this same
		// object.
		clock.AddComponent<CountDown>();

		var controller = Obj("Controller", gameIn);
		var music = controller.AddComponent<AudioSource>();
		var loops = controller.AddComponent<SoundManager>();
		// This is set by hand because no object is named GamePlay for Wire to find.
		loops.GamePlay = music;
		var game = controller.AddComponent<GameController>();

		var levels = Obj("LevelObjects", gameIn);
		for (int n = 1; n <= 10; n++)
		{
			var level = Obj("Level" + n, levels, false);
			Trigger("Finish", level, new Vector3(0, 0, 300)).AddComponent<LevelComplete>();
			// Level n holds n + 1 rings, 20 apart along z: level 2 has rings at z 20, 40 and 60,
			// each with a Fire sibling as its fireRing.
			for (int r = 1; r <= n + 1; r++)
			{
				var fire = Obj("Fire" + r, level);
				var ring = Trigger("Ring" + r, level, new Vector3(0, 2, 20 * r));
				ring.AddComponent<RingsCollectionPerLevel>().fireRing = fire;
				var spin = ring.AddComponent<ObjectRotation>();
				spin.speed = 90;
				spin.y = true;
			}
			// Each level gets an Objects-tagged trigger, a Water-tagged trigger and an off-road
			// trigger that fails the round on the first Player entry.
			Trigger("Obstacle", level, new Vector3(5, 0, 50)).tag = "Objects";
			Trigger("Water", level, new Vector3(-30, 0, 80)).tag = "Water";
			Trigger("OffRoad", level, new Vector3(30, 0, 80)).AddComponent<WheelHitCheck>();
		}

		var controls = Obj("Controls", gameIn);
		var drive = controls.AddComponent<VehicleMobileControls>();
		Btn("Pause", controls, game.GamePlayButtonHandler);
		Btn("Reset", controls, game.GamePlayButtonHandler);
		// Program's down and up commands call index 0 and index 1 of these pairs.
		pedals[Obj("Forward", controls)] = new Action[] { drive.MoveForward, drive.StopForward };
		pedals[Obj("Reverse", controls)] = new Action[] { drive.MoveReverse, drive.StopReverse };
		pedals[Obj("Brake", controls)] = new Action[] { drive.HandBrake, drive.LeaveHandBrake };
		// Each entry is a popup name, a colon and its button names: PausePopUp gets Resume, Home,
		// Restart and Close. All start hidden with their popup and are handled by the game
		// controller.
		foreach (var popUp in new[] { "PausePopUp:Resume Home Restart Close", "SuccessPopUp:Next Home Restart", "FailPopUp:Home Restart" })
		{
			var panel = Obj(popUp.Split(':')[0], gameIn, false);
			foreach (var name in popUp.Split(':')[1].Split(' '))
				Btn(name, panel, game.GamePlayButtonHandler);
		}

		Obj("MainCamera", gameIn).AddComponent<SmoothFollowCSharp>().target = car.transform;
		var miniMap = Obj("MiniMapCamera", gameIn).AddComponent<UnityStandardAssets.Utility.SmoothFollow>();
		// SmoothFollow's fields are non-public, so Wire can't reach them, and they are set by
		// reflection instead.
		void Set(string field, object value) => miniMap.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(miniMap, value);
		Set("target", car.transform);
		Set("distance", 8f);
		Set("height", 20f);
		Set("rotationDamping", 3f);
		Set("heightDamping", 2f);

		var freeMode = Obj("FreeMode", null, false);
		for (int r = 1; r <= 3; r++)
			Trigger("FreeRing" + r, freeMode, new Vector3(10 * r, 2, 30)).tag = "Ring";
		var freeCanvas = Obj("FreeModeCanvas", null, false);
		foreach (var name in new[] { "ScoreText", "HighScoreText", "ScoreTextGO", "HighScoreTextGO" })
			Txt(name, freeCanvas, "0");

		// These fields are set before Wire, which skips fields already set. Otherwise Wire would
		// match Levels to the slot container named Levels.
		game.Levels = levels;
		game.LevelsCanvas = hud;
		game.LevelsSelection = selection.gameObject;
		// This is the canvas that Panel made beside the level-selection panel.
		game.LevelsSelectionCanvas = Host.objects.Find(o => o.name == "LevelSelectionCanvas");
		game.GameMode = mode.gameObject;
		game.cameraTexture = new Texture2D();
		// This runs over every object, hidden ones included, after all objects exist, so a field
		// can match an object made later.
		foreach (var o in Host.objects)
			foreach (var script in o.GetComponents<MonoBehaviour>())
				Wire(script);
	}

	/// <summary>Fills each empty public field with the object of its name, or that object's component.</summary>
	static void Wire(MonoBehaviour script)
	{
		// GetFields returns public fields only, static ones included, and the static ones are
		// skipped below.
		foreach (var field in script.GetType().GetFields())
		{
			// Names compare ignoring case, and the first object in creation order wins: a field
			// named back gets the GameModeSelection panel's Back button.
			var match = Host.objects.Find(o => string.Equals(o.name, field.Name, StringComparison.OrdinalIgnoreCase));
			// A value-type field is never null once boxed, so only reference fields that are still
			// null get filled.
			if (field.IsStatic || match == null || field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, match);
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(script, match.GetComponent(field.FieldType));
		}
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, Vector3 position = default, string tag = null)
	{
		var o = new GameObject(name);
		// The active flag is set before parenting. A new object has no components yet, so nothing
		// wakes here.
		o.SetActive(active);
		o.transform.parent = parent == null ? null : parent.transform;
		// Positions are world values: a child keeps its own position and doesn't follow its
		// parent.
		o.transform.position = position;
		// With no tag given, the object keeps the default Untagged.
		o.tag = tag ?? o.tag;
		return o;
	}

	static GameObject Trigger(string name, GameObject parent, Vector3 position)
	{
		var o = Obj(name, parent, true, position);
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>A menu panel with its script, and its canvas beside it; both hidden until shown.</summary>
	static T Panel<T>(string name, GameObject parent) where T : MonoBehaviour, new()
	{
		// The canvas and the panel are hidden siblings under the parent, so the panel's script
		// wakes only when the panel is shown.
		Obj(name + "Canvas", parent, false);
		return Obj(name, parent, false).AddComponent<T>();
	}

	/// <summary>A button named and tagged alike, whose click calls the handler with it.</summary>
	static Button Btn(string name, GameObject parent, Action<Button> handler)
	{
		// The tag equals the name. The listener passes the button itself, so one handler can serve
		// many buttons.
		var button = Obj(name, parent, true, default, name).AddComponent<Button>();
		button.onClick.AddListener(() => handler(button));
		return button;
	}

	static Image Img(string name, GameObject parent)
	{
		// The object is made with a RectTransform and not through Obj, so it is active, untagged
		// and at the origin.
		var o = new GameObject(name, typeof(RectTransform));
		o.transform.parent = parent.transform;
		return o.AddComponent<Image>();
	}

	static Text Txt(string name, GameObject parent, string text)
	{
		var t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Sprite[] Sprites(string name, int count)
	{
		// Numbering starts at 1: Sprites("Splash", 3) gives Splash1, Splash2 and Splash3.
		return Enumerable.Range(1, count).Select(i => new Sprite(name + i)).ToArray();
	}
}
