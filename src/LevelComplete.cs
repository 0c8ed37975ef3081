using UnityEngine;

public class LevelComplete : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Finish trigger. Only a collider tagged "Player" completes the level.
	/// </summary>
	void OnTriggerEnter(Collider C)
	{
		Debug.Log ("This"); 
		if (C.gameObject.tag == "Player") {
			GameConstants.isLevelCompleted = true;
			Debug.Log ("That");
		}
	}
}
