/*
 * Moves between the game-mode selection panel and the main menu, career level selection, or free
 * mode, choosing by button tag. Escape and Back both return to the main menu. Free switches
 * directly into play and sets LevelCounter to -2, which GameController treats as free mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModeScript : MonoBehaviour 
{
	public GameObject PreGame;
	public GameObject GameIn;
	public GameObject GameModeSelection;
	public GameObject GameModeSelectionCanvas;
	public GameObject FreeMode;
	public GameObject FreeModeCanvas;
	public GameObject LevelSelection;
	public GameObject LevelSelectionCanvas;
	public GameObject MainMenu;
	public GameObject MainMenuCanvas;
    public AudioSource click;

	void Start ()
	{
	}

	void Update ()
	{
		// This runs on every Escape press while the object is active, whatever panel is on screen.
		if (Input.GetKeyDown(KeyCode.Escape))
         {  
         	btnClick();
         	Debug.Log("Escape Key Pressed and GameModeSelection Loaded");
            GameModeSelection.SetActive(false);
            GameModeSelectionCanvas.SetActive(false);
            MainMenu.SetActive(true);
            MainMenuCanvas.SetActive(true);
         }
	}

	public void GameModeButtonHandler(Button Btn)
    {
        if(Btn.tag == "Back")
        {
        	btnClick();
        	Debug.Log("Back Button Pressed");

            GameModeSelection.SetActive(false);
            GameModeSelectionCanvas.SetActive(false);
            MainMenu.SetActive(true);
            MainMenuCanvas.SetActive(true);
        }
        if(Btn.tag == "Career")
        {
        	btnClick();
        	Debug.Log("Career Button Pressed");  
        	GameModeSelection.SetActive(false);
            LevelSelection.SetActive(true);
            GameModeSelectionCanvas.SetActive(false);
            LevelSelectionCanvas.SetActive(true);
        }
        if(Btn.tag=="Free")
        {
        	btnClick();
        	Debug.Log("Free Button Pressed");  
        	showLoadingScreen();
            GameModeSelection.SetActive(false);
            FreeMode.SetActive(true);
            GameModeSelectionCanvas.SetActive(false);
            FreeModeCanvas.SetActive(true);
            PreGame.SetActive(false);
			GameIn.SetActive(true);
			// -2 is the value GameController checks to hide the clock and to skip placing the
			// vehicle at Target in Start.
			GameConstants.LevelCounter = -2;
        }
    }

    /// <summary>
    /// Only writes a log line; no screen is shown.
    /// </summary>
    void showLoadingScreen()
    {
    	Debug.Log("Loading Image on Screen");
    }
    public void btnClick()
    {
		click.Play();
    }
}
