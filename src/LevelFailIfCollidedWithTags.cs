/*
 * Sets the shared level-failed flag when this object collides with any collider whose tag is
 * listed in tags.
 */
using UnityEngine;

public class LevelFailIfCollidedWithTags : MonoBehaviour {

	public string[] tags;
	

	void OnCollisionEnter(Collision collision)
	{
		foreach (var tag in tags) {
			if(collision.collider.tag == tag ) {
				Debug.Log (" OPPS FAIL"); 
				GameConstants.isLevelFailed = true;
				break;
			}
			
		}

		
	}
}
