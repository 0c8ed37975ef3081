using UnityEngine;

public class ObjectRotation : MonoBehaviour {
	public float speed = 0;
	public bool x, y, z;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is in degrees per second. Each flagged axis turns on its own, so several axes can
		// be combined.
		if(x)
			transform.Rotate(speed * Time.deltaTime, 0, 0);
		if(y)
			transform.Rotate(0, speed * Time.deltaTime, 0);
		if(z)
			transform.Rotate(0, 0, speed * Time.deltaTime);

	}
}
