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
			// Integer Random.Range never returns 3, so the value is 0 to 2. Red shows two times in
			// three and blue one in three. Mat is a shared material, so every user of it changes.
			randomNumber = Random.Range(0, 3);
			if (randomNumber == 0 || randomNumber == 2) {
				Mat.color = Red;
			}
			if (randomNumber == 1 || randomNumber == 3) {
				Mat.color = Blue;
			}

		}
	}
}
