using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start program does, with no saved prefs and the scripts' static fields as
/// at a fresh start, and drives it with the start program's commands.
/// </summary>
public abstract class Game
{
	readonly StringWriter output = new StringWriter();

	protected Game()
	{
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		File.Delete(PlayerPrefs.file);
		Restart();
	}

	/// <summary>Starts the program again; only the saved prefs are kept.</summary>
	protected static void Restart()
	{
		GameConstants.LevelCounter = 0;
		GameConstants.isLevelCompleted = GameConstants.isLevelFailed = GameConstants.isLevelPaused = false;
		CountDown.timer = 100f;
		WheelHitCheck.OneShotCheck = true;
		RingsCollectionPerLevel.ringsCollected = RingsCollectionPerLevel.ringsTotal = 0;
		Score.yourScore = Score.highScore = 0;
		Player.Start();
	}

	/// <summary>Runs the commands and gives back what they printed.</summary>
	protected string Do(params string[] commands)
	{
		var from = output.GetStringBuilder().Length;
		foreach (var command in commands)
			Player.Do(command);
		return output.ToString().Substring(from);
	}

	protected static int Count(string text, string line)
	{
		return text.Split('\n').Count(l => l.Trim() == line);
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static int Unlocked
	{
		get { return PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED); }
	}

	// Whether level n's lock overlay shows.
	protected static bool Locked(int n)
	{
		return GameObject.Find("Slot" + n).transform.GetChild(1).gameObject.activeSelf;
	}

	/// <summary>The level objects that are on.</summary>
	protected static string LevelsOn()
	{
		return string.Join(" ", Host.objects.Where(o => Regex.IsMatch(o.name, "^Level[0-9]+$") && o.activeSelf).Select(o => o.name));
	}

	// Logo, then splash: the main menu shows.
	protected void Menu()
	{
		Do("wait 15");
	}

	/// <summary>From the main menu into career level n.</summary>
	protected void Career(int n)
	{
		Do("click Play", "click Career", "wait 0.1", "click " + n, "wait 0.1", "click Next", "wait 0.1");
	}

	protected void Play(int n, int unlocked = 1)
	{
		if (unlocked > 1)
			PlayerPrefs.SetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED, unlocked);
		Menu();
		Career(n);
	}
}
