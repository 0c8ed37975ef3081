/*
 * Shows the objective for the chosen level and starts that level. OnEnable reads
 * GameConstants.LevelCounter, which the level-selection screen sets before activating this, and
 * shows the matching objective. Next switches from the pre-game objects to the in-game ones, hides
 * the banner ad and activates the matching level object; Back and Escape return to level
 * selection.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class ObjectiveScript : MonoBehaviour {
	/// <summary>
	/// PreGame is turned off and GameIn on by Next; neither is touched by Back or Escape.
	/// </summary>
	public GameObject PreGame;
	public GameObject GameIn;
	public GameObject GamePlayCanvas;
	public GameObject Objective;
	public GameObject LevelSelection;
	public GameObject ObjectiveCanvas;
	public GameObject LevelSelectionCanvas;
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
	public AudioSource click;
	public GameObject Objective1;
	public GameObject Objective2;
	public GameObject Objective3;
	public GameObject Objective4;
	public GameObject Objective5;
	public GameObject Objective6;
	public GameObject Objective7;
	public GameObject Objective8;
	public GameObject Objective9;
	public GameObject Objective10;

	// Use this for initialization
	void OnEnable () {
		// LevelCounter is read each time this object becomes active, so it must be set before. Only
		// its level's objective shows; a value outside 1 to 10 shows none.
		foreach (GameObject objective in new GameObject[] { Objective1, Objective2, Objective3, Objective4, Objective5, Objective6, Objective7, Objective8, Objective9, Objective10 })
			objective.SetActive (false);
		if (GameConstants.LevelCounter == 1) {
			Objective1.SetActive (true);
		}

		if (GameConstants.LevelCounter == 2) {
			Objective2.SetActive (true);
		}

		if (GameConstants.LevelCounter == 3) {
			Objective3.SetActive (true);
		}
		if (GameConstants.LevelCounter == 4) {
			Objective4.SetActive (true);
		}

		if (GameConstants.LevelCounter == 5) {
			Objective5.SetActive (true);
		}
		if (GameConstants.LevelCounter == 6) {
			Objective6.SetActive (true);
		}
		if (GameConstants.LevelCounter == 7) {
			Objective7.SetActive (true);
		}
		if (GameConstants.LevelCounter == 8) {
			Objective8.SetActive (true);
		}
		if (GameConstants.LevelCounter == 9) {
			Objective9.SetActive (true);
		}

		if (GameConstants.LevelCounter == 10) {
			Objective10.SetActive (true);
		}
	}
	// Update is called once per frame
	void Update()
	{
		// Escape turns the objective panel off and level selection on but leaves both canvases as
		// they are, unlike the Back button.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			btnClick ();
			Debug.Log("Escape Key Pressed and GameModeSelection Loaded");
			Objective.SetActive (false);
			LevelSelection.SetActive(true);
		}
	}
	/// <summary>
	/// Tags are checked independently, so a tag other than Back or Next does nothing.
	/// </summary>
	public void ObjectiveButtonHandler(Button Btn)
	{
		if(Btn.tag == "Back")
		{
			btnClick ();
			Debug.Log("Back Button Pressed");
			Objective.SetActive (false);
			LevelSelection.SetActive(true);
			ObjectiveCanvas.SetActive (false);
			LevelSelectionCanvas.SetActive(true);
		}
		// The shared gameplay objects are switched on first and the level object last; a
		// LevelCounter outside 1 to 10 still makes this switch but activates no level.
		if(Btn.tag == "Next") {
			btnClick ();
			PreGame.SetActive (false);
			GameIn.SetActive (true);
			GamePlayCanvas.SetActive (true);
			Objective.SetActive (false);
			ObjectiveCanvas.SetActive (false);
			// Hides the banner during play; admobinstance must already be assigned.
			GoogleMobileAdsDemoScript.admobinstance.HideBannerAds ();
			Debug.Log ("Back Button Pressed");

			// Only one branch can match since LevelCounter holds a single value: with LevelCounter
			// 4, Level4 is activated after showLoadingScreen runs.
			if (GameConstants.LevelCounter == 1) {
				showLoadingScreen ();
				Level1.SetActive (true);
			}

			if (GameConstants.LevelCounter == 2) {
				showLoadingScreen ();
				Level2.SetActive (true);
			}
			if (GameConstants.LevelCounter == 3) {
				showLoadingScreen ();
				Level3.SetActive (true);
			}
			if (GameConstants.LevelCounter == 4) {
				showLoadingScreen ();
				Level4.SetActive (true);
			}
			if (GameConstants.LevelCounter == 5) {
				showLoadingScreen ();
				Level5.SetActive (true);
			}
			if (GameConstants.LevelCounter == 6) {
				showLoadingScreen ();
				Level6.SetActive (true);
			}
			if (GameConstants.LevelCounter == 7) {
				showLoadingScreen ();
				Level7.SetActive (true);
			}
			if (GameConstants.LevelCounter == 8) {
				showLoadingScreen ();
				Level8.SetActive (true);
			}
			if (GameConstants.LevelCounter == 9) {
				showLoadingScreen ();
				Level9.SetActive (true);
			}
			if (GameConstants.LevelCounter == 10) {
				showLoadingScreen ();
				Level10.SetActive (true);
			}

		}

	}

	/// <summary>
	/// Only writes a log line; no screen object is changed.
	/// </summary>
	private void showLoadingScreen(){
		Debug.Log ("Loading Image on Screen");
	}

	public void btnClick(){
		click.Play();
	}
}
