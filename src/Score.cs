/*
 * Keeps a static score raised by one each time this object leaves a trigger tagged Ring, and a
 * high score stored in player preferences under HighScore. Each counted ring is hidden and
 * re-enabled after Timer seconds by a coroutine, and both scores are written to two pairs of text
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Score : MonoBehaviour {

	public static int yourScore;
	public static int highScore;
	private GameObject ring;
	public Text scoreText;
	public Text highScoreText;
	public Text scoreTextGO;
	public Text highScoreTextGO;
	private float Timer = 15.0f;
	private string scoreString = string.Empty;
	private string highScoreString = string.Empty;

	void Start()
	{
		if (!PlayerPrefs.HasKey ("HighScore")) {
			PlayerPrefs.SetInt ("HighScore", 0);
		}
		highScore = PlayerPrefs.GetInt ("HighScore");
		highScoreString = highScore.ToString();
		highScoreText.text = highScoreString; 
		highScoreTextGO.text = highScoreString; 

	}
	void Update () {
		
	}
	void OnTriggerExit(Collider C)
	{
		if (C.gameObject.tag == "Ring") {
			ring = C.gameObject;
			ring.SetActive (false);
			yourScore++;
			scoreString = yourScore.ToString();
			scoreText.text = scoreString; 
			scoreTextGO.text = scoreString;
			StartCoroutine(ActiveTrueAfterDelay(Timer));

			if (yourScore > PlayerPrefs.GetInt ("HighScore")) {
				highScore = yourScore;
				PlayerPrefs.SetInt ("HighScore", highScore);
				PlayerPrefs.Save ();

			}

				highScoreString = highScore.ToString();
			highScoreText.text = highScoreString;
			highScoreTextGO.text = highScoreString;


		}

	}

	IEnumerator ActiveTrueAfterDelay(float delay){
		// The ring is copied into a local before waiting, because ring is overwritten by the next
		// collection during the 15-second delay.
		GameObject collectedRing = ring;
		yield return new WaitForSeconds(delay);
		Debug.Log("ActiveFalse");
		collectedRing.SetActive(true);
	}
}
