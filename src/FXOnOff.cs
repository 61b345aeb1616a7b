/*
 * Deactivates this object at start when the "FX" preference is 0. The default of 1 keeps it
 * active.
 */
using UnityEngine;

public class FXOnOff : MonoBehaviour {

	void Start () {

        if (PlayerPrefs.GetInt("FX", 1) == 0){

            this.gameObject.SetActive(false);
        }
		
	}
	

}
