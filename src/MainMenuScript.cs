/*
 * Runs the main menu: on start it asks the shared ad instance to load banner and interstitial ads,
 * Escape opens an exit confirmation with a click and a popup sound, and MainMenuButtonHandler
 * dispatches on the pressed button's tag.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
public class MainMenuScript : MonoBehaviour {
	public GameObject GameModeSelection;
	public GameObject GameModeSelectionCanvas;
	public GameObject MainMenu;
	public GameObject MainMenuCanvas;
	public GameObject exitPopUp;
	public AudioSource popUp;
	public AudioSource click;
	// Use this for initialization
	void Start () {
		// admobinstance is static and used here without a check, so it must already be assigned
		// when this Start runs.
		GoogleMobileAdsDemoScript.admobinstance.LoadBannerAds();
		GoogleMobileAdsDemoScript.admobinstance.LoadInterstitialAds();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			clickSound();
			Debug.Log("Escape Key Pressed");
			               popUpSound();
			exitPopUp.SetActive(true);
		}
	}
	public void clickSound(){
		click.Play();
	}
	public void popUpSound(){
		popUp.Play();
	}
	/// <summary>
	/// Tags are tested one after another rather than as else-if, so a tag matching none does
	/// nothing; the link tags open fixed addresses through the platform.
	/// </summary>
	public void MainMenuButtonHandler(Button Btn)
	{
		if(Btn.tag == "Play")
		{                      
			clickSound();
			Debug.Log("Play Button Pressed");
			MainMenu.SetActive(false);
			MainMenuCanvas.SetActive(false);
			GameModeSelection.SetActive(true);
			GameModeSelectionCanvas.SetActive(true);
		}	
		if(Btn.tag == "MoreApps")
		{
			clickSound();
			Debug.Log("More Apps Button Pressed");
			Application.OpenURL("http://play.google.com/store/apps/dev?id=0000000000000000000");
		}
		if(Btn.tag == "RateUs")
		{
			clickSound();
			Debug.Log("RateUs Button Pressed");
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drivinggame");
		}
		if(Btn.tag == "Google")
		{
			clickSound();
			Debug.Log("Google Button Pressed");
			Application.OpenURL("https://plus.google.com/000000000000000000000");
		}
		if(Btn.tag == "Facebook")
		{
			clickSound();
			Debug.Log("Facebook Button Pressed");
			Application.OpenURL("https://www.facebook.com/examplestudio");
		}

		// Yes hides the popup before quitting; Application.Quit has no effect in the editor.
		if(Btn.tag == "Yes")
		{
			clickSound();
			Debug.Log("Yes Button Pressed");
			exitPopUp.SetActive(false);
			Application.Quit();
		}
		if(Btn.tag == "No")
		{
			clickSound();
			Debug.Log("No Button Pressed");
			exitPopUp.SetActive(false);
		}
	}
	public void OpenUrl(string url)
	{
		Application.OpenURL(url);
	}
}
