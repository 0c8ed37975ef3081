/*
 * Drives the game from standard input in place of a player and the engine's frame loop. Start
 * registers the two scene builders and loads Logo, and Main then hands each typed line to Do until
 * input ends or Host.quit is set. Do turns a line into engine calls: frames run through Host.Run,
 * clicks go through a Button's onClick, and pedal presses go through Scenes.pedals. Triggers and
 * collisions go as SendMessage to both the touched object and the car. The show command reads the
 * live scene through Host.objects and reflection, and Format turns field values into short text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start program. It plays the engine's part: it registers the game's scenes, loads the Logo
/// scene and takes the player's typed commands, one a line, until the input ends or the game quits.
/// </summary>
public static class Player
{
	public static void Main()
	{
		Start();
		string line;
		// The loop ends at the end of input or once quit sets Host.quit. Only a bad number or a
		// word index past the end is caught: "hit Ring1" with no speed prints can't read, and the
		// loop goes on.
		while (!Host.quit && (line = Console.ReadLine()) != null)
			try
			{
				Do(line);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("can't read: " + line);
			}
	}

	public static void Start()
	{
		// MainMenu is registered too, because Host.Load looks up every later scene by name in the
		// same table.
		Host.Register("Logo", Scenes.Logo);
		Host.Register("MainMenu", Scenes.MainMenu);
		Host.Start("Logo");
	}

	public static void Do(string line)
	{
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0)
			return;
		var name = word.Length > 1 ? word[1] : null;
		var body = GameObject.Find("Body");
		// Find sees only objects active in the hierarchy, so a target inside a hidden level counts
		// as absent.
		var other = name == null ? null : GameObject.Find(name);
		if (other == null && new[] { "enter", "exit", "hit" }.Contains(word[0]))
		{
			Console.WriteLine("no " + name + " here");
			return;
		}
		switch (word[0])
		{
			case "wait":
				// Frames are a fixed 1/30 s, so "wait 2" runs Math.Round(60) = 60 frames and "wait
				// 0.01" runs none.
				Host.Run(Number(name));
				break;
			case "click":
				// The search is done by hand rather than with Find, because several buttons share
				// a name (Back, Home, Restart). The first active object with that name that holds
				// a Button wins.
				var button = Host.objects.Find(o => o.name == name && o.activeInHierarchy && o.GetComponent<Button>() != null);
				if (button == null || Locked(button))
					Console.WriteLine("no " + name + " to click");
				else
					button.GetComponent<Button>().onClick.Invoke();
				break;
			case "down":
			case "up":
				// Each pedal maps to two actions: index 0 for down and 1 for up. An unknown or
				// hidden name does nothing.
				if (other != null && Scenes.pedals.TryGetValue(other, out var calls))
					calls[word[0] == "down" ? 0 : 1]();
				break;
			case "key":
				// The press reads as down only in the next frame, so a wait must follow for a
				// script to see it.
				if (name == "escape")
					Host.Press(KeyCode.Escape);
				break;
			case "enter":
			case "exit":
				// Physics sends the message to both sides: the trigger, and the car that holds the body.
				var message = word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
				other.SendMessage(message, body.GetComponent<Collider>());
				body.transform.parent.gameObject.SendMessage(message, other.GetComponent<Collider>());
				break;
			case "hit":
				// The speed becomes a relative velocity along z: "hit Obstacle 12" sends (0, 0,
				// 12) to both sides, each with the other's collider.
				var speed = new Vector3(0, 0, Number(word[2]));
				other.SendMessage("OnCollisionEnter", new Collision(body.GetComponent<Collider>(), speed));
				body.transform.parent.gameObject.SendMessage("OnCollisionEnter", new Collision(other.GetComponent<Collider>(), speed));
				break;
			case "move":
				var car = GameObject.FindGameObjectWithTag("Car").transform;
				car.position = new Vector3(Number(word[1]), Number(word[2]), Number(word[3]));
				// Pitch and roll are reset. "move 0 0.5 40 90" leaves the car facing along +x, and
				// with no yaw it faces +z.
				car.rotation = Quaternion.Euler(0, word.Length > 4 ? Number(word[4]) : 0, 0);
				break;
			case "gizmos":
				// The list is copied first, so a handler that creates objects can't change it
				// mid-loop.
				foreach (var o in Host.objects.Where(o => o.activeInHierarchy).ToList())
					o.SendMessage("OnDrawGizmos");
				break;
			case "show":
				// With no name, the whole tree and a status line print. A name that isn't active
				// prints nothing.
				if (name == null)
					Show();
				else if (other != null)
					Show(other);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("commands: wait S, click NAME, down NAME, up NAME, key escape, enter NAME, exit NAME, hit NAME SPEED, move X Y Z [YAW], gizmos, show [NAME], quit");
				break;
		}
	}

	static float Number(string text)
	{
		// Invariant culture, so "0.5" reads the same on any system locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// A level button under its shown lock overlay can't be clicked.
	static bool Locked(GameObject button)
	{
		var slot = button.transform.parent;
		// Only the button's siblings are checked, and only their own active flag.
		return Enumerable.Range(0, slot.GetChildCount()).Any(i => slot.GetChild(i).gameObject.name == "Lock" && slot.GetChild(i).gameObject.activeSelf);
	}

	static void Show()
	{
		// Each root starts a tree, and Show(Transform, int) adds the children.
		foreach (var o in Host.objects.Where(o => o.transform.parent == null))
			Show(o.transform, 0);
		var ads = GoogleMobileAdsDemoScript.admobinstance;
		// The timer shows at most one decimal, so 12.34 prints as 12.3. Unlocked reads 0 while the
		// pref is unset, and the banner reads hidden when no ads object exists.
		Console.WriteLine("LevelCounter " + GameConstants.LevelCounter + ", timeScale " + Time.timeScale + ", timer " + CountDown.timer.ToString("0.#", CultureInfo.InvariantCulture)
			+ ", unlocked " + PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED) + ", high score " + PlayerPrefs.GetInt("HighScore") + ", banner " + (ads != null && ads.bannerShown ? "shown" : "hidden"));
	}

	static void Show(Transform t, int depth)
	{
		var o = t.gameObject;
		// A hidden object hides its whole subtree, because its children are never visited.
		if (!o.activeSelf)
			return;
		var text = o.GetComponent<Text>();
		var image = o.GetComponent<Image>();
		// The indent is two spaces per level. A Text adds its quoted text and an Image its sprite
		// in brackets.
		Console.WriteLine(new string(' ', 2 * depth) + o.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null ? " [" + Format(image.sprite) + "]" : ""));
		for (int i = 0; i < t.GetChildCount(); i++)
			Show(t.GetChild(i), depth + 1);
	}

	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + " at " + o.transform.position + ", angles " + o.transform.eulerAngles + ", scale " + o.transform.localScale);
		// Every component except the Transform is listed with the public instance fields declared
		// on its own class, so Component's gameObject field is left out.
		foreach (var c in o.GetComponents<Component>().Where(c => !(c is Transform)))
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(f => f.Name + " " + Format(f.GetValue(c)))));
	}

	static string Format(object value)
	{
		// Arrays print space-separated in brackets, with each item passed through Format again.
		if (value is Array list)
			return "[" + string.Join(" ", list.Cast<object>().Select(Format)) + "]";
		if (value is Material material)
			return material.color.ToString();
		// This case is tested before the general Object case, so a component shows the name of the
		// object that holds it.
		if (value is Component c && c)
			return c.gameObject.name;
		// Other engine objects, such as a Sprite, print by name.
		if (value is UnityEngine.Object u)
			return u ? u.name : "none";
		// Plain values use invariant culture, so 0.5f prints as 0.5. Null prints none.
		return value == null ? "none" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
