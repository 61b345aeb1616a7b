/*
 * On start, applies the saved ball colour. The "Ball" preference (default 0) indexes materials, so
 * it must be below materials.Length.
 */
using UnityEngine;

public class CurrentColour : MonoBehaviour {
     public Material[] materials;
     public Renderer Rend;
     private int ColourIndex;


	// Use this for initialization
    void Start () 
    {
        Rend = GetComponent<Renderer>();
        Rend.enabled = true;
        ColourIndex = PlayerPrefs.GetInt("Ball",0);
        Rend.sharedMaterial = materials[ColourIndex];
	}
}
