/*
 * Runs the in-level flow of a driving game. On start it hides the banner ad, activates the car and
 * moves the object tagged "Car" to the Target position. Each frame, Update keeps the Clock shown
 * for career levels 1–10 and hidden for free mode (-2), opens the pause popup on Escape, and polls
 * shared GameConstants flags to show the success or fail popup. GamePlayButtonHandler dispatches
 * UI buttons by tag to pause, resume, leave for level selection or the main menu, restart, or lift
 * the car. The success and fail fields let each result popup show once per attempt; Next, Home and
 * Restart re-arm them, and Time.timeScale is 0 while a popup is up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Switched on in Start before the tag search, and again by Next, Home and Restart.
	/// </summary>
	public GameObject Car;
	public GameObject Clock;
	/// <summary>
	/// Every reset path moves the vehicle to this object's position, so it acts as the level start
	/// point.
	/// </summary>
	public GameObject Target;
	/// <summary>
	/// These menu panels and canvases are toggled only when leaving a level through Next or Home.
	/// </summary>
	public GameObject Levels;
	public GameObject LevelsCanvas;
	public GameObject LevelsSelection;
	public GameObject MainMenu;
	public GameObject GameMode;
	public GameObject FreeMode;
	public GameObject Objective;
	public GameObject LevelsSelectionCanvas;
	public GameObject MainMenuCanvas;

	/// <summary>
	/// One root object per career level. Restart activates only the one matching
	/// GameConstants.LevelCounter, while Next and Home switch all ten off.
	/// </summary>
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;

	/// <summary>
	/// When leaving a level, PreGame is switched on and GameIn off.
	/// </summary>
	public GameObject PreGame;
	public GameObject GameIn;

	/// <summary>
	/// Start overwrites any value assigned in the inspector with the object tagged "Car".
	/// </summary>
	public GameObject Vehicle;
	
	/// <summary>
	/// The Escape pause in Update is ignored while either result popup is active.
	/// </summary>
	public GameObject pausePopUp;
	public GameObject successPopUp;
	public GameObject failPopUp;

	public AudioSource SuccessPopUpSound;
	public AudioSource FailPopUpSound;

	public Texture2D cameraTexture;
	public AudioSource popUp;
	public AudioSource click;

	//call only once
	private bool fail = true;
	/// <summary>
	/// Both fields start true. LevelCompleted and LevelFailed set them false after starting their
	/// popup, so Update stops calling them. Next, Home and Restart set them back to true for the
	/// next attempt.
	/// </summary>
	private bool success = true;
	
	/// <summary>
	/// Car is activated before the lookup because FindGameObjectWithTag returns only active
	/// objects.
	/// </summary>
	void Start ()
	{
		GoogleMobileAdsDemoScript.admobinstance.HideBannerAds();
		 
		Car.SetActive(true);
		
		Vehicle = GameObject.FindGameObjectWithTag("Car");
		// Only career levels 1 to 10 place the vehicle at Target here. In free mode (LevelCounter
		// -2) the car keeps its scene position.
		if((GameConstants.LevelCounter==1) || (GameConstants.LevelCounter==2) || (GameConstants.LevelCounter==3) || 
			(GameConstants.LevelCounter==4) || (GameConstants.LevelCounter==5) || (GameConstants.LevelCounter==6) || (GameConstants.LevelCounter==7) ||
			(GameConstants.LevelCounter==8) || (GameConstants.LevelCounter==9) || (GameConstants.LevelCounter==10))
		{
			Vehicle.transform.position = Target.transform.position;
		}
	}

	/// <summary>
	/// The Clock state is re-asserted every frame from LevelCounter: on for 1–10, off for -2, and
	/// left unchanged for any other value.
	/// </summary>
	void Update ()
	{
		
		if(GameConstants.LevelCounter==1)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==2)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==3)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==4)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==5)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==6)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==7)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==8)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==9)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==10)
		{
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==-2)
		{
			Clock.SetActive(false);
		}
		// Pausing sets timeScale to 0, which freezes time-scaled gameplay, and mutes this object's
		// AudioSource until Resume or a leave button turns it back on. Unlike the Pause button,
		// this path loads no interstitial.
		if (Input.GetKeyDown(KeyCode.Escape) && !successPopUp.activeSelf && !failPopUp.activeSelf)
         {  
         	Debug.Log("Escape Key Pause PopUp Loaded");
         	clickSound();
            Debug.Log("Pause Button Pressed");  
            Time.timeScale = 0f;
			pausePopUp.SetActive(true);
			popUpSound();
            GameConstants.isLevelPaused = true;
            gameObject.GetComponent<AudioSource>().enabled = false;
         }

		// These calls repeat every frame while armed and do nothing until another script raises
		// the matching GameConstants flag.
		if (success)
		{
			LevelCompleted();
		}
		if (fail)
		{
			LevelFailed();
		}
	}

	//--------------------------Level Completed "SUCCESS"---------------------
	public void LevelCompleted()
	{
		// Acts only once GameConstants.isLevelCompleted has been raised elsewhere. It starts the
		// popup coroutine, may unlock a level, then clears the flag and disarms success so the
		// block runs once per attempt.
		if (GameConstants.isLevelCompleted)
		{
			StartCoroutine(WaitForLevelComplete(0.1f));
			// Progress advances only when the finished level equals the stored unlocked count. For
			// example, with 3 stored, finishing level 3 stores 4, while replaying level 2 leaves
			// it at 3. GetInt returns 0 when the key has never been set.
			if (GameConstants.LevelCounter == PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED))
			{
				PlayerPrefs.SetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED, PlayerPrefs.GetInt(GameConstants.PLAYER_PREF_LEVELS_UNLOCKED) + 1);
			}
			GameConstants.isLevelCompleted = false;
			success = false;
			GoogleMobileAdsDemoScript.admobinstance.LoadInterstitialAds();
		}
	}
	//--------------------------Level Failed "FAIL"---------------------
	public void LevelFailed()
	{
		// Same one-shot pattern as LevelCompleted, for failure; unlock progress is not touched.
		if (GameConstants.isLevelFailed)
		{
			StartCoroutine(WaitForLevelFail(0.1f));
			GameConstants.isLevelFailed = false;
			fail = false;
			GoogleMobileAdsDemoScript.admobinstance.LoadInterstitialAds();
		}
	}
		

	public void missionAccomplishedPopUpSound()
	{
		SuccessPopUpSound.Play();
	}
	public void missionFailedPopUpSound()
	{
		FailPopUpSound.Play();
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so the popup appears after 0.1 s of unpaused play. The
	/// flag is cleared again here as well as by the caller.
	/// </summary>
	IEnumerator WaitForLevelComplete(float waitTime)
	{
		Debug.Log("In CoRoutine of LevelComplete");
		GameConstants.isLevelCompleted = false;
		yield return new WaitForSeconds(waitTime);
		Debug.Log("This");
		successPopUp.SetActive(true);
		gameObject.GetComponent<AudioSource>().enabled = false;
		missionAccomplishedPopUpSound();
		// timeScale is set to 0 after the popup is shown, freezing the level underneath while the
		// UI still takes clicks.
		Time.timeScale = 0f;
		Debug.Log(Time.time);
		// While the result popup is up, the vehicle is placed back at Target for career levels and
		// for free mode, ready for a retry.
		if((GameConstants.LevelCounter==1) || (GameConstants.LevelCounter==2) || (GameConstants.LevelCounter==3) || 
			(GameConstants.LevelCounter==4) || (GameConstants.LevelCounter==5) || (GameConstants.LevelCounter==6) || (GameConstants.LevelCounter==7) ||
			(GameConstants.LevelCounter==8) || (GameConstants.LevelCounter==9) || (GameConstants.LevelCounter==10) || (GameConstants.LevelCounter==-2)){
			Vehicle.transform.position = Target.transform.position;
		}
		// The timer is preset per level: 100 for level 1, then 120 rising by 10 per level up to
		// 200 for level 10. For example, level 4 gets 140. Free mode only hides the clock and
		// leaves the timer as it is.
		if(GameConstants.LevelCounter==1)
		{
			CountDown.timer = 100f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==2)
		{
			CountDown.timer = 120f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==3)
		{
			CountDown.timer = 130f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==4)
		{
			CountDown.timer = 140f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==5)
		{
			CountDown.timer = 150f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==6)
		{
			CountDown.timer = 160f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==7)
		{
			CountDown.timer = 170f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==8)
		{
			CountDown.timer = 180f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==9)
		{
			CountDown.timer = 190f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==10)
		{
			CountDown.timer = 200f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==-2)
		{
			Clock.SetActive(false);
		}
	}

	/// <summary>
	/// Mirrors WaitForLevelComplete with the fail popup and sound. It repeats the same vehicle and
	/// timer reset, so Restart and Next start from the same state whatever the result was.
	/// </summary>
	IEnumerator WaitForLevelFail(float waitTime)
	{
		Debug.Log("In CoRoutine of LevelFailed");
		GameConstants.isLevelFailed = false;
		yield return new WaitForSeconds(waitTime);
		Debug.Log("This");
		failPopUp.SetActive(true);
		gameObject.GetComponent<AudioSource>().enabled = false;
		missionFailedPopUpSound();
		Time.timeScale = 0f;
		Debug.Log(Time.time);
		if((GameConstants.LevelCounter==1) || (GameConstants.LevelCounter==2) || (GameConstants.LevelCounter==3) || 
			(GameConstants.LevelCounter==4) || (GameConstants.LevelCounter==5) || (GameConstants.LevelCounter==6) || (GameConstants.LevelCounter==7) ||
			(GameConstants.LevelCounter==8) || (GameConstants.LevelCounter==9) || (GameConstants.LevelCounter==10) || (GameConstants.LevelCounter==-2)){
			Vehicle.transform.position = Target.transform.position;
		}
		if(GameConstants.LevelCounter==1)
		{
			CountDown.timer = 100f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==2)
		{
			CountDown.timer = 120f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==3)
		{
			CountDown.timer = 130f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==4)
		{
			CountDown.timer = 140f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==5)
		{
			CountDown.timer = 150f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==6)
		{
			CountDown.timer = 160f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==7)
		{
			CountDown.timer = 170f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==8)
		{
			CountDown.timer = 180f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==9)
		{
			CountDown.timer = 190f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==10)
		{
			CountDown.timer = 200f;
			Clock.SetActive(true);
		}
		if(GameConstants.LevelCounter==-2)
		{
			Clock.SetActive(false);
		}
	}

	/// <summary>
	/// Plays the shared click sound; each button branch calls it.
	/// </summary>
	public void clickSound()
	{
		click.Play();
	}
	/// <summary>
	/// Used only when the pause popup opens.
	/// </summary>
	public void popUpSound()
	{
		popUp.Play();
	}

	/// <summary>
	/// Receives the pressed Button and compares its tag against each case in turn. A tag that
	/// matches no case does nothing.
	/// </summary>
	public void GamePlayButtonHandler(Button Btn)
    {
        // Same steps as the Escape pause in Update, plus an interstitial load. This branch does
        // not check whether a result popup is showing.
        if(Btn.tag == "Pause")
        {
        	clickSound();
            Debug.Log("Pause Button Pressed");  
            Time.timeScale = 0f;
			pausePopUp.SetActive(true);
			popUpSound();
            GameConstants.isLevelPaused = true;
            gameObject.GetComponent<AudioSource>().enabled = false;
            GoogleMobileAdsDemoScript.admobinstance.LoadInterstitialAds();
        }
        // Undoes the pause: time runs again at normal speed, the popup closes and the level audio
        // is re-enabled.
        if(Btn.tag=="Resume")
        {
        	GoogleMobileAdsDemoScript.admobinstance.HideBannerAds();
        	clickSound();
            Debug.Log("Resume Button Pressed");  
            Time.timeScale = 1f;
			pausePopUp.SetActive(false);
            GameConstants.isLevelPaused = false;
            gameObject.GetComponent<AudioSource>().enabled = true;
        }
		 // Leaves the level for level selection. It re-arms WheelHitCheck.OneShotCheck and the
		 // success/fail gates so the next attempt can report a result again. The result flags in
		 // GameConstants were already cleared when the popup was triggered.
		 if(Btn.tag=="Next")
        {
			GoogleMobileAdsDemoScript.admobinstance.LoadInterstitialAds();
        	GoogleMobileAdsDemoScript.admobinstance.HideBannerAds();
        	WheelHitCheck.OneShotCheck = true;
			fail = true;
			success = true;
			Car.SetActive(true);
        	
        	Time.timeScale = 1f;
        	clickSound();
            Debug.Log("Next Button Pressed");  
            LevelsSelection.SetActive(true);
            LevelsSelectionCanvas.SetActive(true);
            Levels.SetActive(true);
            LevelsCanvas.SetActive(false);
            PreGame.SetActive(true);
			GameIn.SetActive(false);
            pausePopUp.SetActive(false);
            successPopUp.SetActive(false);
			failPopUp.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = true;
            // Resets the vehicle position the same way the result coroutines do, so the next level
            // does not start where the last one ended.
            if((GameConstants.LevelCounter==1) || (GameConstants.LevelCounter==2) || (GameConstants.LevelCounter==3) || 
			(GameConstants.LevelCounter==4) || (GameConstants.LevelCounter==5) || (GameConstants.LevelCounter==6) || (GameConstants.LevelCounter==7) ||
			(GameConstants.LevelCounter==8) || (GameConstants.LevelCounter==9) || (GameConstants.LevelCounter==10) || (GameConstants.LevelCounter==-2)){
			Vehicle.transform.position = Target.transform.position;
			}
			// Each branch sets only the timer value (100, then 120 to 200 in steps of 10). All ten
			// level roots are switched off in every branch, so no level is left visible behind the
			// selection screen.
			if(GameConstants.LevelCounter==1)
			{
				CountDown.timer = 100f;
				Clock.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==2)
			{
				CountDown.timer = 120f;
				Clock.SetActive(true);
				Level2.SetActive(false);
				Level1.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==3)
			{
				CountDown.timer = 130f;
				Clock.SetActive(true);
				Level3.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==4)
			{
				CountDown.timer = 140f;
				Clock.SetActive(true);
				Level4.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==5)
			{
				CountDown.timer = 150f;
				Clock.SetActive(true);
				Level5.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==6)
			{
				CountDown.timer = 160f;
				Clock.SetActive(true);
				Level6.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==7)
			{
				CountDown.timer = 170f;
				Clock.SetActive(true);
				Level7.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==8)
			{
				CountDown.timer = 180f;
				Clock.SetActive(true);
				Level8.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==9)
			{
				CountDown.timer = 190f;
				Clock.SetActive(true);
				Level9.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==10)
			{
				CountDown.timer = 200f;
				Clock.SetActive(true);
				Level10.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
			}
			// In free mode the clock is hidden and the level roots are left as they are.
			if(GameConstants.LevelCounter==-2)
			{
				Clock.SetActive(false);
			}
        }
        
        // Same reset as Next, but it opens the main menu instead of level selection, and it does
        // not hide the banner ad.
        if(Btn.tag == "Home")
        {
			GoogleMobileAdsDemoScript.admobinstance.LoadInterstitialAds();
        	WheelHitCheck.OneShotCheck = true;
			fail = true;
			success = true;
			Car.SetActive(true);
        	clickSound();
            Debug.Log("Home Button Pressed");  

            Time.timeScale = 1f;
            Levels.SetActive(true);
            LevelsCanvas.SetActive(false);
            MainMenuCanvas.SetActive(true);
            MainMenu.SetActive(true);
            PreGame.SetActive(true);
			GameIn.SetActive(false);
            pausePopUp.SetActive(false);
            successPopUp.SetActive(false);
			failPopUp.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = true;
			// As in Next, the car goes back to Target for career levels and free mode before the
			// menu appears.
			if((GameConstants.LevelCounter==1) || (GameConstants.LevelCounter==2) || (GameConstants.LevelCounter==3) || 
			(GameConstants.LevelCounter==4) || (GameConstants.LevelCounter==5) || (GameConstants.LevelCounter==6) || (GameConstants.LevelCounter==7) ||
			(GameConstants.LevelCounter==8) || (GameConstants.LevelCounter==9) || (GameConstants.LevelCounter==10) || (GameConstants.LevelCounter==-2)){
			Vehicle.transform.position = Target.transform.position;
			}
			// Per-level timers match Next: level 1 gets 100, and levels 2–10 get 120 to 200. All
			// level roots are switched off.
			if(GameConstants.LevelCounter==1)
			{
				CountDown.timer = 100f;
				Clock.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==2)
			{
				CountDown.timer = 120f;
				Clock.SetActive(true);
				Level2.SetActive(false);
				Level1.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==3)
			{
				CountDown.timer = 130f;
				Clock.SetActive(true);
				Level3.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==4)
			{
				CountDown.timer = 140f;
				Clock.SetActive(true);
				Level4.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==5)
			{
				CountDown.timer = 150f;
				Clock.SetActive(true);
				Level5.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==6)
			{
				CountDown.timer = 160f;
				Clock.SetActive(true);
				Level6.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==7)
			{
				CountDown.timer = 170f;
				Clock.SetActive(true);
				Level7.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==8)
			{
				CountDown.timer = 180f;
				Clock.SetActive(true);
				Level8.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==9)
			{
				CountDown.timer = 190f;
				Clock.SetActive(true);
				Level9.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==10)
			{
				CountDown.timer = 200f;
				Clock.SetActive(true);
				Level10.SetActive(false);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
			}
			if(GameConstants.LevelCounter==-2)
			{
				Clock.SetActive(false);
			}
        }
         // Restarts in place. It clears all three GameConstants flags before the gates are
         // re-armed, so a stale result flag cannot reopen a popup on the next frame.
         if(Btn.tag == "Restart")
        {
        	 WheelHitCheck.OneShotCheck = true;
			fail = true;
			success = true;
			Car.SetActive(true);
        	
            GameConstants.isLevelCompleted = false;
            GameConstants.isLevelFailed = false;
            GameConstants.isLevelPaused = false;
            Time.timeScale = 1f;
        	clickSound();
            Debug.Log("Restart Button Pressed");  
            pausePopUp.SetActive(false);
            successPopUp.SetActive(false);
			failPopUp.SetActive(false);
            
            gameObject.GetComponent<AudioSource>().enabled = true;
            Levels.SetActive(true);
            // The vehicle returns to Target, and the per-level block below sets the timer and
            // visible level.
            if((GameConstants.LevelCounter==1) || (GameConstants.LevelCounter==2) || (GameConstants.LevelCounter==3) || 
			(GameConstants.LevelCounter==4) || (GameConstants.LevelCounter==5) || (GameConstants.LevelCounter==6) || (GameConstants.LevelCounter==7) ||
			(GameConstants.LevelCounter==8) || (GameConstants.LevelCounter==9) || (GameConstants.LevelCounter==10) || (GameConstants.LevelCounter==-2)){
			Vehicle.transform.position = Target.transform.position;
			}
			// Unlike Next and Home, only the current level's root stays on. For example, with
			// LevelCounter 3 the timer becomes 130, Level3 is activated and the other nine are
			// switched off.
			if(GameConstants.LevelCounter==1)
			{
				CountDown.timer = 100f;
				Clock.SetActive(true);
				Level1.SetActive(true);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==2)
			{
				CountDown.timer = 120f;
				Clock.SetActive(true);
				Level2.SetActive(true);
				Level1.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==3)
			{
				CountDown.timer = 130f;
				Clock.SetActive(true);
				Level3.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==4)
			{
				CountDown.timer = 140f;
				Clock.SetActive(true);
				Level4.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==5)
			{
				CountDown.timer = 150f;
				Clock.SetActive(true);
				Level5.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==6)
			{
				CountDown.timer = 160f;
				Clock.SetActive(true);
				Level6.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==7)
			{
				CountDown.timer = 170f;
				Clock.SetActive(true);
				Level7.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==8)
			{
				CountDown.timer = 180f;
				Clock.SetActive(true);
				Level8.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level9.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==9)
			{
				CountDown.timer = 190f;
				Clock.SetActive(true);
				Level9.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level10.SetActive(false);
			}
			if(GameConstants.LevelCounter==10)
			{
				CountDown.timer = 200f;
				Clock.SetActive(true);
				Level10.SetActive(true);
				Level1.SetActive(false);
				Level2.SetActive(false);
				Level3.SetActive(false);
				Level4.SetActive(false);
				Level5.SetActive(false);
				Level6.SetActive(false);
				Level7.SetActive(false);
				Level8.SetActive(false);
				Level9.SetActive(false);
			}
			// With -2 the level roots are left untouched and only the clock is hidden.
			if(GameConstants.LevelCounter==-2)
			{
				Clock.SetActive(false);
			}
        }
        // Plays the click only; any closing is left to whatever else the button is wired to.
        if(Btn.tag == "Close")
        {
        	clickSound();
            Debug.Log("Close Button Pressed");  
        }
        // Lifts the vehicle 1 unit along world Y and turns it to face this controller's forward
        // direction. transform here is the controller's own transform, not the vehicle's.
        if(Btn.tag == "Reset")
        {
			clickSound();
            Debug.Log("Close Button Pressed");  
			Vehicle.transform.position+= new Vector3(0, 1, 0);
			Vehicle.transform.rotation = Quaternion.LookRotation(transform.forward);
        }
	}
}
