/*
 * Counts the rings the player passes through. Start sets the static ringsTotal from
 * GameConstants.LevelCounter and shows it; when the player leaves a ring's trigger, the ring and
 * its fireRing hide, the static collected count rises, and the remaining total falls, setting the
 * level-completed flag at zero.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
public class RingsCollectionPerLevel : MonoBehaviour {

	public AudioSource fireShoot;
	public GameObject fireRing;
	public static int ringsCollected = 0;
	public static int ringsTotal;
	public Text ringsCollectedText;
	public Text ringsTotalText;

	private string scoreString = string.Empty;
	private string highScoreString = string.Empty;

	// Use this for initialization
	void Start () {
		// Level n needs n + 1 rings, so level 3 gives 4; other values leave ringsTotal as it was.
		if (GameConstants.LevelCounter == 1) {
			ringsTotal = 2;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
		if (GameConstants.LevelCounter == 2) {
			ringsTotal = 3;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
		if (GameConstants.LevelCounter == 3) {
			ringsTotal = 4;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
		if (GameConstants.LevelCounter == 4) {
			ringsTotal = 5;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
		if (GameConstants.LevelCounter == 5) {
			ringsTotal = 6;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
		if (GameConstants.LevelCounter == 6) {
			ringsTotal = 7;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
		if (GameConstants.LevelCounter == 7) {
			ringsTotal = 8;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
		if (GameConstants.LevelCounter == 8) {
			ringsTotal = 9;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
		if (GameConstants.LevelCounter == 9) {
			ringsTotal = 10;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
		if (GameConstants.LevelCounter == 10) {
			ringsTotal = 11;
			ringsTotalText.text = (ringsTotal).ToString ();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerExit(Collider C){
		Debug.Log (" I am here in Ring ");
		if (C.gameObject.tag == "Player") {
			fireShoot.Play();
			// Deactivating the ring stops further trigger events from it, so it counts once.
			gameObject.SetActive(false);
			fireRing.SetActive (false);
			ringsCollected++;
			ringsCollectedText.text = ringsCollected.ToString();
			// All rings share this static total, so with 4 rings the fourth exit reaches 0.
			ringsTotal--;
			if (ringsTotal == 0) {
				GameConstants.isLevelCompleted = true;
			}

		}

	}
}
