/*
 * Every two seconds after start, shows a randomly chosen sprite from sprites on bg's Image; the
 * same sprite can come up twice running.
 */
using UnityEngine;
using UnityEngine.UI;
public class ImageSwitchingGeneral : MonoBehaviour

{
	public Sprite[] sprites;
	public GameObject bg;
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
		}
	}
}
