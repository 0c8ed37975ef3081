using UnityEngine;
using UnityEngine.UI;

public class HealthManager : MonoBehaviour {

	/// <summary>
	/// Health is counted in hits, from 10 down to 0.
	/// </summary>
	private int intCounter = 10;
	private float floatCounter;
	public Image healthBar;
	// Use this for initialization
	void Start () {
		intCounter = 10;
	}
	
	// Update is called once per frame
	void Update () {
		ScaleBar ();
	}


	void OnCollisionEnter(Collision C)
	{
		Debug.Log ("HeathManager->" + C.relativeVelocity.magnitude);
		if (C.collider.gameObject.tag == "Objects") {
			// Only hits against "Objects" faster than 2 units per second cost health.
			if (C.relativeVelocity.magnitude > 2f) {
				Handheld.Vibrate ();
				intCounter--;
				if (intCounter == 0) {
					
					GameConstants.isLevelFailed = true;
					// Health goes back to 10 right after a fail, so the next run starts full.
					intCounter = 10;
				}

			}
		}
			
	}

		
	private void ScaleBar(){
		if(healthBar != null){
			floatCounter = intCounter;
			Vector3 newScale = healthBar.rectTransform.localScale;
			// For example, 7 hits left gives an x scale of 0.7.
			newScale.x = ( floatCounter)/ 10;
			healthBar.rectTransform.localScale = newScale;


		}
	}
}
