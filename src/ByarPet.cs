/*
 * Flickers the attached Light between a low and a high intensity each frame, either from a timed
 * on/off table or at random. While flicker is off it holds the high value.
 */
using System;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(UnityEngine.Light))]
public class ByarPet : MonoBehaviour
{
    public bool flickerEnabled = true;
    public float autoFlickerThreshold = 0.9f;
    public float minLightIntensity = 0.5f;
    public float maxLightIntensity = 1.0f;
    public bool manualFlicker = true;
    public float[] manualFlickerTable;
    private float curTime;
    private float nextTime;
    private int curIndex;

    public virtual void Start()
    {
        // Negative or NaN limits fail the >= test and become 0.
        if (!(minLightIntensity >= 0))
        {
            minLightIntensity = 0;
        }
        if (!(maxLightIntensity >= 0))
        {
            maxLightIntensity = 0;
        }
        curTime = 0;
        nextTime = 0;
        curIndex = 0;
    }

    public virtual void Update()
    {
        if (flickerEnabled)
        {
            // Table entries are durations in seconds. Once the elapsed time passes the scheduled
            // time, the index steps on cyclically. With {0.2, 0.1}, odd slots stay dim for 0.1 s
            // and even slots bright for 0.2 s.
            if (manualFlicker && manualFlickerTable.Length > 0)
            {
                curTime = curTime + UnityEngine.Time.deltaTime;
                if (!(curTime <= nextTime))
                {
                    curIndex = (curIndex + 1) % manualFlickerTable.Length;
                    nextTime = curTime + manualFlickerTable[curIndex];
                }
                if ((curIndex & 1) != 0)
                {
                    light.intensity = minLightIntensity;
                }
                else
                {
                    light.intensity = maxLightIntensity;
                }
            }
            else if (!(UnityEngine.Random.Range(0, 1.0f) <= autoFlickerThreshold))
            {
                light.intensity = minLightIntensity;
            }
            else
            {
                light.intensity = maxLightIntensity;
            }
        }
        else
        {
            light.intensity = maxLightIntensity;
        }
    }

    public virtual void Main()
    {
    }
}
