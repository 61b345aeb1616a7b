/*
 * Draws a full-screen texture over the GUI and moves its alpha by FadeDir times FadeSpeed per
 * second, clamped to 0–1. It starts opaque with FadeDir -1, so it fades in from covered.
 */
using UnityEngine;

public class Fade : MonoBehaviour
{

    public Texture2D fadeOutTexture;
    public float FadeSpeed = 0.5f;
    public bool OpenGame;
    private int DrawDepth = -1000;
    private float alpha = 1.0f;
    private int FadeDir = -1;

    void OnGUI()
    {

        alpha += FadeDir * FadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);


        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        GUI.depth = DrawDepth;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
    }

    /// <summary>
    /// Direction 1 darkens and -1 clears. Returns FadeSpeed; at the default of 0.5, a full fade
    /// takes 2 seconds.
    /// </summary>
    public float BeginFade(int direction)
    {

        FadeDir = direction;
        return (FadeSpeed);
    }


    void OnLvlLoad()
    {

        alpha = 1;
        BeginFade(-1);
    }
}
