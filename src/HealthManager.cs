/*
 * Starts at 10 health, loses one (and vibrates) per collision with an "Objects"-tagged collider at
 * relative speed above 2, and redraws healthBar's width every frame. At zero it sets the shared
 * level-failed flag and refills to 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour {

	private int health = 10;
	public Image healthBar;
	// Use this for initialization
	void Start () {
		health = 10;
	}
	
	// Update is called once per frame
	void Update () {
		ScaleBar ();
	}


	void OnCollisionEnter(Collision C)
	{
		Debug.Log ("HeathManager->" + C.relativeVelocity.magnitude);
		if (C.collider.gameObject.tag == "Objects") {
			if (C.relativeVelocity.magnitude > 2f) {
				Handheld.Vibrate ();
				health--;
				if (health == 0) {
					
					GameConstants.isLevelFailed = true;
					health = 10;
				}

			}
		}
			
	}

		
	private void ScaleBar(){
		if(healthBar != null){
			Vector3 newScale = healthBar.rectTransform.localScale;
			// Dividing by 10f keeps this from being integer division: health 7 gives an x scale of
			// 0.7.
			newScale.x = health / 10f;
			healthBar.rectTransform.localScale = newScale;


		}
	}
}
