using UnityEngine;

public class Logo : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
		// The logo takes 1/2.5 of the screen width and a quarter of its height. MainMenu loads
		// after 10 seconds.
		GetComponent<GUITexture>().pixelInset=new Rect(0,0,Screen.width/2.5f,Screen.height/4);
		Invoke("LoadMainMenu",10);
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<GUITexture>().color=new Color(1,1,1,speed);

		// Doubling every frame grows alpha geometrically, and a start value of zero stays zero.
		speed+=speed;
	
	}
	void LoadMainMenu(){
		Application.LoadLevel("MainMenu");
	
	}
}
