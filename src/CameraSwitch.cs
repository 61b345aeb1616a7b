/*
 * Each Switch call swaps which of the two camera objects is active. Because close starts true, the
 * first call shows FarCamera.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {

	public GameObject CloseCamera;
	public GameObject FarCamera;

	private bool close = true;

	public void Switch(){

		if (close){
			CloseCamera.SetActive(false);
			FarCamera.SetActive(true);
			close = false;
		}

		else{
			CloseCamera.SetActive(true);
			FarCamera.SetActive(false);
			close = true;

		}
	}
}
