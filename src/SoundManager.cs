using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioSource GamePlay;
	public AudioSource CarIdle;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Any end or pause state silences both loops. Otherwise each loop is restarted only if
		// stopped, so it isn't retriggered every frame.
		if (GameConstants.isLevelCompleted || GameConstants.isLevelFailed || GameConstants.isLevelPaused) {
			CarIdle.Stop ();
			GamePlay.Stop ();
		}
		else{
			if(!GamePlay.isPlaying)
				GamePlay.Play ();
			if(!CarIdle.isPlaying)
				CarIdle.Play ();
		}
	}
}
