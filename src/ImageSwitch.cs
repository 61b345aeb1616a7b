/*
 * Each ImageSwitcher call shows Pictures[num] and then advances, so the first call shows the first
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageSwitch : MonoBehaviour {

	public Sprite[] Pictures;
	public GameObject Img;
	private int num;

	public void ImageSwitcher(){

		Img.GetComponent<Image>().sprite = Pictures[num];
		num++;
	}
}
