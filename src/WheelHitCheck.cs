using UnityEngine;

/// <summary>
/// A hazard trigger. The first "Player" collider that enters it in a round fails the level;
/// GameController's Next, Home and Restart arm it again.
/// </summary>
public class WheelHitCheck : MonoBehaviour {

	public static bool OneShotCheck = true;

	void OnTriggerEnter(Collider C)
	{
		if (C.gameObject.tag == "Player" && OneShotCheck) {
			OneShotCheck = false;
			GameConstants.isLevelFailed = true;
		}
	}
}
