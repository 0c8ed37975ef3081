using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The clock of a career level. While the clock is shown it counts the level's time down in the
/// Text beside it, and fails the level when the time runs out. GameController sets the time.
/// </summary>
public class CountDown : MonoBehaviour {

	// Level 1's time: nothing sets it before the first round.
	public static float timer = 100f;

	// Update is called once per frame
	void Update () {
		if (timer > 0f) {
			timer -= Time.deltaTime;
			// Only the crossing fails the level, so the flag isn't set again while it stays at zero.
			if (timer <= 0f) {
				timer = 0f;
				GameConstants.isLevelFailed = true;
			}
		}
		GetComponent<Text>().text = ((int)timer).ToString();
	}
}
