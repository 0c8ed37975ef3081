/*
 * Every two seconds picks a random index, shows that sprite on bg and remembers the url at the
 * same index, which the UrlBtn button opens; urls needs at least as many entries as sprites.
 */
using UnityEngine;
using UnityEngine.UI;
public class RandomImageSwitching : MonoBehaviour

{
	public Sprite[] sprites;
	public string[] urls;
	public GameObject bg;
	public string url;
	public int randomNumber;
	private float next;
	private float rate = 2.0f;

	void Start()

	{
		next = Time.time + rate;
	}
	void Update()

	{
		if (Time.time > next)
		{
			next = Time.time + rate;
			randomNumber = Random.Range(0, sprites.Length);
			bg.GetComponent<Image>().sprite = sprites[randomNumber];
			url = urls[randomNumber];
		}
	}
	public void ButtonHandler(Button b)
	{
		if(b.gameObject.name == "UrlBtn")
		{
			Application.OpenURL(url);
		}
	}
}
