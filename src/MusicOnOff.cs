using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps music off for the whole scene when the saved Music setting is 0; it defaults to on.
/// </summary>
public class MusicOnOff : MonoBehaviour {

    void Start ()
    {
        //Turns the game object off if sound has been turned off to prevent sound from starting at any point
        if (PlayerPrefs.GetInt("Music", 1) == 0)
        {
            gameObject.SetActive(false);
        }
    }
}
