using UnityEngine;

public class MaterialSwitching : MonoBehaviour {
	public Material Mat;
	public Color Blue;
	public Color Red;
	public int randomNumber;
	private float next; 
	private float rate = 0.5f; 

	// Use this for initialization
	void Start () {
		next = Time.time + rate;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > next)
		{
			next = Time.time + rate;
			// Integer Random.Range excludes its upper bound, so the value is 0 to 3 and red and blue
			// come up alike. Mat is a shared material, so every user of it changes.
			randomNumber = Random.Range(0, 4);
			if (randomNumber == 0 || randomNumber == 2) {
				Mat.color = Red;
			}
			if (randomNumber == 1 || randomNumber == 3) {
				Mat.color = Blue;
			}

		}
	}
}
