/*
 * Drives the level-selection screen: it reads how many levels are unlocked from player
 * preferences, reveals that many entries under the "Levels" object, and switches panels and
 * canvases in response to buttons or Escape. Start seeds the unlocked count and finds the level
 * list, and Update then reapplies the count each frame. Choosing a level stores its number in
 * GameConstants.LevelCounter and hands over to the objective panel; Back and Escape return to
 * game-mode selection.
 */
using UnityEngine.UI;
using UnityEngine;
public class LevelSelectionScript : MonoBehaviour {

	public GameObject LevelSelection;
	public GameObject GameModeSelection;
	public GameObject Objective;
	public GameObject LevelSelectionCanvas;
	public GameObject GameModeSelectionCanvas;
	public GameObject ObjectiveCanvas;
	public AudioSource click;

	public GameObject levels;

	/// <summary>
	/// Counts levels from the first, so 1 means only the first entry is open.
	/// </summary>
	public int LevelsUnlocked;

	void Start() {

		// A first run has no stored count, so it is seeded with 1, leaving the first level open.
		if (!PlayerPrefs.HasKey (GameConstants.PLAYER_PREF_LEVELS_UNLOCKED)) {
			PlayerPrefs.SetInt (GameConstants.PLAYER_PREF_LEVELS_UNLOCKED, 1);
			print ("UnlockPrefernce" + PlayerPrefs.GetInt (GameConstants.PLAYER_PREF_LEVELS_UNLOCKED));

		}

		// Find only locates an active object named exactly "Levels", and the result is used below
		// without a null check, so that object must be active when this starts.
		levels = GameObject.Find ("Levels");
		LevelsUnlocked = PlayerPrefs.GetInt (GameConstants.PLAYER_PREF_LEVELS_UNLOCKED);
		Debug.Log ("Levels Unlocked " + LevelsUnlocked);
		// Children are taken in order: with LevelsUnlocked at 3, children 0, 1 and 2 get their own
		// child at index 1 deactivated and the rest are left alone; each level entry needs at
		// least two children.
		for (int i = 0; i < levels.transform.GetChildCount (); i++) {
			if (i < LevelsUnlocked) {
				levels.transform.GetChild (i).transform.GetChild (1).gameObject.SetActive (false);
			}

		}

	}
	void Update(){

		// Rereading every frame lets an unlock written to preferences while this screen is up show
		// at once; entries are only ever hidden here, never shown again, so a lowered count does
		// not relock them.
		LevelsUnlocked = PlayerPrefs.GetInt (GameConstants.PLAYER_PREF_LEVELS_UNLOCKED);
		Debug.Log ("Levels Unlocked " + LevelsUnlocked);
		for (int i = 0; i < levels.transform.GetChildCount (); i++) {
			if (i < LevelsUnlocked) {
				levels.transform.GetChild (i).transform.GetChild (1).gameObject.SetActive (false);
			}

		}
		// Escape does the same panel and canvas swap as the Back button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			btnClick ();
			Debug.Log ("Escape Key Pressed and MainMenu Loaded");
			LevelSelection.SetActive (false);
			GameModeSelection.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			GameModeSelectionCanvas.SetActive(true);
		}

	}

	/// <summary>
	/// Dispatches on the button's tag, and a tag that matches nothing does nothing. For "1" to
	/// "10", LevelCounter is set before the objective panel is activated, because the scripts there
	/// read it when it is enabled.
	/// </summary>
	public void LevelSelectionButtonHandler(Button Btn)
	{
		if (Btn.tag == "Back")
		{
			btnClick();
			Debug.Log("Back Button Pressed");
			LevelSelection.SetActive (false);
			GameModeSelection.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			GameModeSelectionCanvas.SetActive(true);
		}
		if (Btn.tag == "1") {
			btnClick();
			GameConstants.LevelCounter = 1;
			Debug.Log("Level1");
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
		}

		if (Btn.tag == "2") {
			btnClick();
			GameConstants.LevelCounter = 2;
			Debug.Log("Level2");
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
		}

		if (Btn.tag == "3") {
			btnClick();
			GameConstants.LevelCounter = 3;
			Debug.Log("Level3");
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
		}

		if (Btn.tag == "4") {
			btnClick();
			GameConstants.LevelCounter = 4;
			Debug.Log("Level4");
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
		}

		if (Btn.tag == "5") {
			btnClick();
			GameConstants.LevelCounter = 5;
			Debug.Log("Level5");
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
		}

		if (Btn.tag == "6") {
			btnClick();
			GameConstants.LevelCounter = 6;
			Debug.Log("6");
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
		}

		if (Btn.tag == "7") {
			btnClick();
			GameConstants.LevelCounter = 7;
			Debug.Log("7");
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
		}

		if (Btn.tag == "8") {
			btnClick();
			GameConstants.LevelCounter = 8;
			Debug.Log("Level8");
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
		}
		if (Btn.tag == "9") {
			btnClick();
			GameConstants.LevelCounter = 9;
			Debug.Log("Level9");
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
		}
		if (Btn.tag == "10") {
			btnClick();
			GameConstants.LevelCounter = 10;
			Debug.Log("Level10");
			LevelSelection.SetActive (false);
			Objective.SetActive(true);
			LevelSelectionCanvas.SetActive (false);
			ObjectiveCanvas.SetActive(true);
		}
	}

	public void btnClick(){
		click.Play();
	}

}
