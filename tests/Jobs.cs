/*
 * Each test starts a fresh game through the base class and drives it with host commands: clicks,
 * key presses, waits, trigger enters and exits, and hits. It then checks the scene objects that
 * show, the printed log lines, the static game fields and the saved prefs. Timed checks bracket a
 * change between two waits, so the game's delays must stay inside those windows. Tests that begin
 * at the main menu first call Menu, whose 15-second wait covers the logo and the splash.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, as a player starts and sees it.</summary>
public class Jobs : Game
{
	[Fact]
	public void Logo()
	{
		var texture = Get<GUITexture>("Logo");
		// The logo fades in, so its alpha must rise between two samples 0.1 s apart.
		Do("wait 0.1");
		var alpha = texture.color.a;
		Do("wait 0.1");
		Assert.True(texture.color.a > alpha);
		// The logo still shows at 9.8 s and is replaced by the splash by 10.2 s, so its hide time
		// must fall in that window.
		Do("wait 9.6");
		Assert.True(Shown("Logo"));
		Do("wait 0.4");
		Assert.False(Shown("Logo"));
		Assert.True(Shown("Splash"));
	}

	[Fact]
	public void Splash()
	{
		Do("wait 10.2");
		var background = Get<Image>("Background");
		// At 10.2 s the splash background has no sprite; by 12.2 s it has one, and by 14.2 s the
		// menu scene has replaced the splash.
		Assert.Null(background.sprite);
		Do("wait 2");
		Assert.NotNull(background.sprite);
		Assert.True(Shown("Splash"));
		Do("wait 2");
		Assert.False(Shown("Splash") || Shown("SplashCanvas"));
		Assert.True(Shown("MainMenu") && Shown("MainMenuCanvas") && Shown("Environment") && Shown("PreGame"));
	}

	[Fact]
	public void MainMenu()
	{
		var start = Do("wait 15");
		// Banner and interstitial are each set up once during start-up.
		Assert.Equal(1, Count(start, "[ads] banner shown"));
		Assert.Equal(1, Count(start, "[ads] interstitial loaded"));
		var links = Do("click MoreApps", "click RateUs", "click Google", "click Facebook");
		// Splitting on the url prefix gives one more piece than there are matches, so the four
		// link buttons yield five pieces.
		Assert.Equal(4, links.Split("[url] http").Length - 1);
		// The exit pop-up appears only after a frame runs, hence the wait.
		Do("key escape", "wait 0.1");
		Assert.True(Shown("ExitPopUp"));
		Do("click No");
		Assert.False(Shown("ExitPopUp"));
		Do("click Play");
		Assert.True(Shown("GameModeSelection"));
		Assert.False(Shown("MainMenu"));
		Do("click Back", "key escape", "wait 0.1", "click Yes");
		Assert.True(Host.quit);
		Assert.True(File.Exists(PlayerPrefs.file));
	}

	[Fact]
	public void GameMode()
	{
		Menu();
		// Back and the escape key both return from mode selection to the main menu.
		Do("click Play", "click Back");
		Assert.True(Shown("MainMenu") && !Shown("GameModeSelection"));
		Do("click Play", "key escape", "wait 0.1");
		Assert.True(Shown("MainMenu") && !Shown("GameModeSelection"));
		Do("click Play", "click Career");
		Assert.True(Shown("LevelSelection") && !Shown("GameModeSelection"));
		Do("click Back", "click Free", "wait 0.1");
		// Free mode sets the level counter to -2 and shows neither the pre-game scene nor the
		// clock.
		Assert.Equal(-2, GameConstants.LevelCounter);
		Assert.True(Shown("GameIn") && Shown("FreeMode") && Shown("Car"));
		Assert.False(Shown("PreGame") || Shown("Clock"));
	}

	[Fact]
	public void LevelSelection()
	{
		Menu();
		Do("click Play", "click Career", "wait 0.1");
		// With no saved prefs one level counts as unlocked: slot 2 keeps its lock overlay and the
		// host refuses the click on it.
		Assert.Equal(1, Unlocked);
		Assert.False(Locked(1));
		Assert.True(Locked(2));
		Assert.Contains("no 2 to click", Do("click 2"));
		Do("click Back");
		Assert.True(Shown("GameModeSelection") && !Shown("LevelSelection"));
		Do("click Career", "wait 0.1", "key escape", "wait 0.1");
		Assert.True(Shown("GameModeSelection") && !Shown("LevelSelection"));
		Do("click Career", "click 1");
		Assert.Equal(1, GameConstants.LevelCounter);
		Assert.True(Shown("Objective") && !Shown("LevelSelection"));
	}

	[Fact]
	public void Objective()
	{
		// The pref is set before the menu loads so that the level list reads two unlocked levels.
		PlayerPrefs.SetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED, 2);
		Menu();
		Do("click Play", "click Career", "wait 0.1", "click 1", "wait 0.1");
		Assert.True(Shown("Objective1") && !Shown("Objective2"));
		Do("click Back");
		Assert.True(Shown("LevelSelection") && !Shown("Objective"));
		Do("click 2", "wait 0.1");
		Assert.True(Shown("Objective2") && !Shown("Objective1"));
		Do("key escape", "wait 0.1");
		Assert.True(Shown("LevelSelection") && !Shown("Objective"));
		Do("click 1", "click Next");
		// Entering play hides the pre-game scene and the banner and turns on only the chosen
		// level's object.
		Assert.False(Shown("PreGame") || GoogleMobileAdsDemoScript.admobinstance.bannerShown);
		Assert.True(Shown("GameIn") && Shown("GamePlayCanvas"));
		Assert.Equal("Level1", LevelsOn());
	}

	[Fact]
	public void CareerClock()
	{
		Play(1);
		Do("wait 10");
		// Level 1's clock starts at 100, so after 10 s the timer is near 90 and the text reads 89
		// or 90.
		Assert.InRange(CountDown.timer, 89.5f, 90.5f);
		Assert.Contains(Get<Text>("Clock").text, new[] { "89", "90" });
		// The total of 101 s runs past zero, which must open the fail pop-up and play its sound
		// once.
		var end = Do("wait 91");
		Assert.True(Shown("FailPopUp"));
		Assert.Equal(1, Count(end, "[sound] FailPopUpSound"));
		// The fail is not left standing: the next round doesn't fail at once.
		Do("click Home", "wait 0.1");
		Career(1);
		Do("wait 1");
		Assert.False(Shown("FailPopUp"));
	}

	[Fact]
	public void FinishLine()
	{
		Play(1);
		// The success pop-up is delayed: not yet shown 0.05 s after the finish, but shown by 0.15
		// s.
		Do("move 5 0 150", "enter Finish", "wait 0.05");
		Assert.False(Shown("SuccessPopUp"));
		var end = Do("wait 0.1");
		Assert.True(Shown("SuccessPopUp"));
		Assert.Equal(1, Count(end, "[sound] SuccessPopUpSound"));
		// Success stops time, puts the car on Target, refills the clock to 100 and unlocks level
		// 2.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(GameObject.Find("Target").transform.position, GameObject.Find("Car").transform.position);
		Assert.Equal(100f, CountDown.timer);
		Assert.Equal(2, Unlocked);
		// Replaying an older level unlocks nothing.
		Do("click Next", "wait 0.1", "click 1", "wait 0.1", "click Next", "wait 0.1", "enter Finish", "wait 0.2");
		Assert.True(Shown("SuccessPopUp"));
		Assert.Equal(2, Unlocked);
	}

	[Fact]
	public void RingsPerLevel()
	{
		Play(1);
		// Leaving a ring's trigger hides the ring and its fire and plays one shot sound.
		Assert.Equal("2", Get<Text>("RingsTotalText").text);
		var ring = Do("exit Ring1", "wait 0.2");
		Assert.Equal(1, Count(ring, "[sound] fireShoot"));
		Assert.False(Shown("Ring1") || Shown("Fire1") || Shown("SuccessPopUp"));
		Assert.Equal("1", Get<Text>("RingsCollectedText").text);
		Do("exit Ring2", "wait 0.2");
		Assert.Equal("2", Get<Text>("RingsCollectedText").text);
		// Collecting the last ring completes the level without reaching the finish.
		Assert.True(Shown("SuccessPopUp"));
	}

	[Fact]
	public void HazardTags()
	{
		Play(1);
		// Obstacle and Finish hits don't fail the round; a Water hit does.
		Do("hit Obstacle 5", "hit Finish 5", "wait 0.2");
		Assert.False(Shown("FailPopUp"));
		Do("hit Water 1", "wait 0.2");
		Assert.True(Shown("FailPopUp"));
	}

	[Fact]
	public void WheelHit()
	{
		Play(1);
		Do("enter OffRoad", "wait 0.2");
		Assert.True(Shown("FailPopUp"));
		// A second off-road entry in the same round leaves the failed flag false.
		Do("enter OffRoad");
		Assert.False(GameConstants.isLevelFailed);
		// Both Restart and Home followed by re-entry must re-arm the off-road check.
		foreach (var again in new[] { "click Restart", "click Home" })
		{
			Do(again, "wait 0.1");
			if (again == "click Home")
				Career(1);
			Do("enter OffRoad", "wait 0.2");
			Assert.True(Shown("FailPopUp"));
		}
	}

	[Fact]
	public void Health()
	{
		Play(1);
		var bar = Get<Image>("HealthBar").rectTransform;
		// Only the three Obstacle hits with 3 count: each vibrates and takes 0.1 off the bar's
		// width, 1 to 0.7.
		var hits = Do("hit Obstacle 3", "hit Obstacle 3", "hit Obstacle 3", "hit Obstacle 2", "hit Finish 3", "wait 0.1");
		Assert.Equal(3, Count(hits, "[vibrate]"));
		Assert.Equal(0.7f, bar.localScale.x, 3);
		// Six more counted hits leave 0.1 without failing; the tenth fails the round and the bar
		// refills to full width.
		for (int i = 0; i < 6; i++)
			Do("hit Obstacle 3");
		Do("wait 0.2");
		Assert.False(Shown("FailPopUp"));
		Do("hit Obstacle 3", "wait 0.2");
		Assert.True(Shown("FailPopUp"));
		Assert.Equal(1f, bar.localScale.x);
	}

	[Fact]
	public void Pause()
	{
		Play(1);
		var music = Get<AudioSource>("Controller");
		// Pausing stops time and the music and loads an interstitial; resuming restores time and
		// music.
		var pause = Do("click Pause", "wait 0.1");
		Assert.True(Shown("PausePopUp") && GameConstants.isLevelPaused);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(music.isPlaying);
		Assert.Contains("[ads] interstitial loaded", pause);
		Do("click Resume", "wait 0.1");
		Assert.False(Shown("PausePopUp") || GameConstants.isLevelPaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(music.isPlaying);
		// Pausing by the escape key gives the same pop-up and stopped time, with no ad output.
		var key = Do("key escape", "wait 0.1");
		Assert.True(Shown("PausePopUp"));
		Assert.Equal(0f, Time.timeScale);
		Assert.DoesNotContain("[ads]", key);
	}

	[Fact]
	public void AfterARound()
	{
		// Level 2, unlocked through the pref, runs 120 seconds, and Restart must refill that after
		// a finish.
		Play(2, 2);
		var target = GameObject.Find("Target").transform.position;
		var car = GameObject.Find("Car").transform;
		Do("move 9 0 9", "enter Finish", "wait 0.2", "click Restart");
		Assert.Equal(120f, CountDown.timer);
		Assert.Equal(target, car.position);
		Do("wait 0.1", "move 9 0 9");
		// The restarted round shows only Level2, with completion cleared and time running.
		Assert.Equal("Level2", LevelsOn());
		Assert.False(Shown("SuccessPopUp") || GameConstants.isLevelCompleted);
		Assert.Equal(1f, Time.timeScale);
		// A pop-up opens once a round, and again in the next round.
		var ends = Do("enter Finish", "wait 0.2", "enter Finish", "wait 0.2");
		// Two finishes in one round give a single success sound.
		Assert.Equal(1, Count(ends, "[sound] SuccessPopUpSound"));
		Assert.Equal(target, car.position);
		Do("click Next", "wait 0.1");
		// Next leaves play for level selection with no level object on and time running.
		Assert.True(Shown("LevelSelection") && !Shown("GameIn"));
		Assert.Equal("", LevelsOn());
		Assert.Equal(1f, Time.timeScale);
		// A fail and then Home reach the main menu with the clock at 120, and the next round fails
		// again on entering off-road.
		Do("click Back", "click Back", "click Play", "click Career", "wait 0.1", "click 2", "click Next", "wait 0.1", "enter OffRoad", "wait 0.2", "click Home", "wait 0.1");
		Assert.True(Shown("MainMenu") && !Shown("GameIn"));
		Assert.Equal("", LevelsOn());
		Assert.Equal(120f, CountDown.timer);
		Career(2);
		Do("enter OffRoad", "wait 0.2");
		Assert.True(Shown("FailPopUp"));
	}

	[Fact]
	public void ResetCar()
	{
		Play(1);
		// The car is set one unit higher and its yaw goes back from 90 to 0.
		Do("move 3 0 4 90", "click Reset");
		var car = GameObject.Find("Car").transform;
		Assert.Equal(new Vector3(3, 1, 4), car.position);
		Assert.Equal(0f, car.eulerAngles.y, 3);
	}

	[Fact]
	public void FreeDriveScore()
	{
		Menu();
		// Each free ring gives a point, hides the ring and saves the high score at once.
		Do("click Play", "click Free", "wait 0.1", "exit FreeRing1");
		Assert.Equal("1", Get<Text>("ScoreText").text);
		Assert.False(Shown("FreeRing1"));
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		// The ring shows again after about 15 seconds.
		Do("wait 15.1");
		Assert.True(Shown("FreeRing1"));
		// After a restart the best stands, and is saved again only when beaten.
		Restart();
		Menu();
		Do("click Play", "click Free", "wait 0.1");
		Assert.Equal("1", Get<Text>("HighScoreText").text);
		Do("exit FreeRing1");
		// A score of 1 only equals the saved best, so the pref stays 1 until the second ring beats
		// it.
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		Do("exit FreeRing2");
		Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal("2", Get<Text>("HighScoreText").text);
	}

	[Fact]
	public void SoundLoops()
	{
		Play(1);
		var loops = new[] { Get<AudioSource>("Controller"), Get<AudioSource>("CarIdle") };
		// Both loops stop on pause and play on resume; a finish or a fail stops the music, and
		// Restart starts it again.
		Assert.All(loops, loop => Assert.True(loop.isPlaying));
		Do("click Pause", "wait 0.1");
		Assert.All(loops, loop => Assert.False(loop.isPlaying));
		Do("click Resume", "wait 0.1");
		Assert.All(loops, loop => Assert.True(loop.isPlaying));
		Do("enter Finish", "wait 0.2");
		Assert.False(loops[0].isPlaying);
		Do("click Restart", "wait 0.1");
		Assert.True(loops[0].isPlaying);
		Do("enter OffRoad", "wait 0.2");
		Assert.False(loops[0].isPlaying);
	}

	[Fact]
	public void MobileControls()
	{
		Play(1);
		// Holding a button sets its input to 1; with Forward and Reverse both held, forward reads
		// 0.
		var input = Get<EVP.VehicleStandardInput>("Car");
		Do("down Forward");
		Assert.Equal(1f, input.forwardInput);
		Do("up Forward", "down Brake");
		Assert.Equal(0f, input.forwardInput);
		Assert.Equal(1f, input.handbrakeInput);
		Do("up Brake", "down Forward", "down Reverse");
		Assert.Equal(0f, input.handbrakeInput);
		Assert.Equal(0f, input.forwardInput);
		Assert.Equal(1f, input.reverseInput);
		Do("up Reverse");
		Assert.Equal(0f, input.reverseInput);
	}

	// Where the camera stands from the car, after the car turns to face yaw and time passes.
	Vector3 Follow(string camera, float yaw, float seconds)
	{
		// The car stands at the origin, so the result is the camera's offset from the car.
		Do("move 0 0 0 " + yaw, "wait " + seconds);
		return GameObject.Find(camera).transform.position - GameObject.Find("Car").transform.position;
	}

	[Fact]
	public void ChaseCamera()
	{
		Play(1);
		// Settled behind a car at yaw 0, the camera sits 6 back and 1.5 up; vectors are compared
		// as printed text.
		Assert.Equal(new Vector3(0, 1.5f, -6).ToString(), Follow("MainCamera", 0, 5).ToString());
		// The pitch matches that offset: atan(1.5 / 6) ≈ 14.04 degrees.
		Assert.Equal(14.04f, GameObject.Find("MainCamera").transform.eulerAngles.x, 1);
		// 0.1 s into a turn to yaw 90 the camera is only part-way round, still at negative x and
		// z.
		var turning = Follow("MainCamera", 90, 0.1f);
		Assert.True(turning.x < 0 && turning.z < 0);
		Assert.Equal(new Vector3(-6, 1.5f, 0).ToString(), Follow("MainCamera", 90, 5).ToString());
	}

	[Fact]
	public void StandardChaseCamera()
	{
		Play(1);
		Assert.Equal(new Vector3(0, 20, -8).ToString(), Follow("MiniMapCamera", 0, 5).ToString());
		Assert.Equal(new Vector3(-8, 20, 0).ToString(), Follow("MiniMapCamera", 90, 5).ToString());
		var follow = Get<UnityStandardAssets.Utility.SmoothFollow>("MiniMapCamera");
		// The damping fields are private, so reflection sets them to zero.
		foreach (var damping in new[] { "rotationDamping", "heightDamping" })
			follow.GetType().GetField(damping, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(follow, 0f);
		// With both dampings zero the camera keeps height 20 and yaw 90 while the car rises to 10
		// and turns back to 0.
		Do("move 0 10 0 0", "wait 1");
		var camera = GameObject.Find("MiniMapCamera").transform;
		Assert.Equal(new Vector3(-8, 20, 0).ToString(), camera.position.ToString());
		Assert.Equal(90f, camera.eulerAngles.y, 1);
	}

	[Fact]
	public void ObjectRotation()
	{
		Play(1);
		var ring = GameObject.Find("Ring1").transform;
		var y = ring.eulerAngles.y;
		Do("wait 1");
		// The ring spins 90 degrees a second about its vertical axis, wrapping at 360.
		Assert.Equal((y + 90) % 360, ring.eulerAngles.y, 1);
	}

	[Fact]
	public void MaterialSwitching()
	{
		Menu();
		var beacon = Get<MaterialSwitching>("Beacon");
		var seen = new HashSet<string>();
		// Over 50 s, values 0 and 2 must come with red and values 1 and 3 with blue, and all four
		// must appear.
		for (int i = 0; i < 100; i++)
		{
			Do("wait 0.5");
			seen.Add(beacon.randomNumber + " " + beacon.Mat.color);
		}
		Assert.Equal(new HashSet<string> { "0 " + beacon.Red, "1 " + beacon.Blue, "2 " + beacon.Red, "3 " + beacon.Blue }, seen);
	}

	[Fact]
	public void PromoImage()
	{
		Menu();
		Do("wait 1.5");
		var sprite = Get<Image>("Promo").sprite.name;
		// The URL button prints the promo link that ends in the last character of the shown
		// sprite's name.
		Assert.Equal("[url] https://example.com/promo" + sprite[^1] + "\n", Do("click UrlBtn").Replace("\r", ""));
	}

	[Fact]
	public void WaypointGizmo()
	{
		Menu();
		var gizmos = Do("gizmos");
		// Three waypoint wire spheres share one radius and colour, and one of them sits at (0, 0,
		// 40).
		Assert.Equal(1, Count(gizmos, "[gizmo] wire sphere at (0, 0, 40) radius 1 RGBA(1, 0.92, 0.016, 1)"));
		Assert.Equal(3, gizmos.Split('\n').Count(line => line.StartsWith("[gizmo] wire sphere at") && line.TrimEnd().EndsWith(" radius 1 RGBA(1, 0.92, 0.016, 1)")));
	}

	[Fact]
	public void WaypointMover()
	{
		Menu();
		var patrol = GameObject.Find("Patrol").transform;
		var visits = new List<string>();
		// Over 9 s, each arrival on a waypoint is noted once; the patrol must go 1, 2, 3 and back
		// to 1.
		for (int i = 0; i < 300; i++)
		{
			Do("wait 0.03");
			for (int w = 1; w <= 3; w++)
				if (patrol.position.ToString() == GameObject.Find("Waypoint" + w).transform.position.ToString() && (visits.Count == 0 || visits[^1] != "Waypoint" + w))
					visits.Add("Waypoint" + w);
		}
		Assert.Equal(new[] { "Waypoint1", "Waypoint2", "Waypoint3", "Waypoint1" }, visits.GetRange(0, 4));
	}

	[Fact]
	public void ProgressKept()
	{
		Menu();
		// The free score and the level unlock are both earned before quit saves the prefs, so both
		// outlast the restart.
		Do("click Play", "click Free", "wait 0.1", "exit FreeRing1", "click Pause", "click Home", "wait 0.1");
		Career(1);
		Do("enter Finish", "wait 0.2", "quit");
		Restart();
		Menu();
		Do("click Play", "click Career", "wait 0.1");
		Assert.Equal(2, Unlocked);
		Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
		Assert.False(Locked(2));
	}
}
