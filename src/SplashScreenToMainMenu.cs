/*
 * Shows the splash screen for four seconds, then hides the splash and its canvas and turns on the
 * main menu, environment, pre-game objects and main menu canvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScreenToMainMenu : MonoBehaviour {

	public GameObject PreGame;
	public GameObject Environment;
	public GameObject MainMenu;
	public GameObject MainMenuCanvas;
	public GameObject Splash;
	public GameObject SplashCanvas;

	void OnAwake(){
		StartCoroutine(Wait(4));
	}
	// Use this for initialization
	void Start () {

	
		StartCoroutine(Wait(4));

	}



	// Update is called once per frame
	void Update () {
		
	}



	IEnumerator Wait(float waitTime)
	{
		Debug.Log("In CoRoutine of Image Switching");
		// WaitForSeconds uses scaled time, so a time scale of 0 holds the splash.
		yield return new WaitForSeconds(waitTime);
		Splash.SetActive (false);
		MainMenu.SetActive(true);
		Environment.SetActive (true);
		PreGame.SetActive (true);
		MainMenuCanvas.SetActive(true);
		SplashCanvas.SetActive(false);

	}
}
