/*
 * Draws a full-screen black texture on every GUI pass at alphaAmount, fading it in after BlackOn
 * and out after BlackOff. Each call first snaps alpha to its start value. Update then moves it by
 * fadeSpeed per second and clears the flag at 0 or 1, so the default speed takes one second.
 */
using System;
using UnityEngine;

[Serializable]
public class HUD : MonoBehaviour
{
    public Texture blackTexture;
    public float alphaAmount;
    public float fadeSpeed = 1f;
    public bool blackOff;
    public bool blackOn;

    public void Start()
    {
    }

    public void Update()
    {
        if (blackOff)
            alphaAmount -= Time.deltaTime * fadeSpeed;
        if (blackOn)
            alphaAmount += Time.deltaTime * fadeSpeed;
        if (alphaAmount <= 0)
        {
            alphaAmount = 0;
            blackOff = false;
        }
        if (alphaAmount >= 1)
        {
            alphaAmount = 1;
            blackOn = false;
        }
    }

    public void OnGUI()
    {
        GUI.depth = 3;
        Color color = GUI.color;
        color.a = alphaAmount;
        GUI.color = color;
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackTexture);
    }

    public void BlackOff()
    {
        // A call while the same fade is running is ignored, so the fade does not restart.
        if (!blackOff)
        {
            alphaAmount = 1;
            blackOff = true;
        }
    }

    public void BlackOn()
    {
        if (!blackOn)
        {
            alphaAmount = 0;
            blackOn = true;
        }
    }
}
