/*
 * Tracks the nearest object tagged searchTag each frame and turns its closeness into an aura
 * value, from 0 at minDistance or beyond up to minDistance at contact. Update scans first, then
 * uses aura to set the detector sound volume, scaled by the SoundManager master volume. For
 * DetectorType 1 it also sets the first-person camera's motion blur. OnGUI reads the same target,
 * playerDistance and aura to fade a full-screen AuraTexture in and out. Start must find the scene
 * objects named "_Camera_1st_person" and "@SoundManager" before Update runs.
 */
using System;
using UnityEngine;

[Serializable]
public class GhostDetector : MonoBehaviour
{
    public string searchTag = "Ghost";
    public float playerDistance;
    public float aura;
    public float scanFrequency = 1f;
    public GUISkin GUIstyle;
    public int widthM;
    public int heightM;
    public Texture2D AuraTexture;
    public bool detectorActive;
    public int minDistance = 20;
    public AudioSource soundSource;
    private GameObject Linda_Camera;
    public SoundManager soundManager;
    public GameObject soundManagerObject;
    private Transform target;
    public int DetectorType;
    public float framesPerSecond;
    private float vAlpha;

    public void Start()
    {
        soundSource.audio.Play();
        Linda_Camera = GameObject.Find("_Camera_1st_person");
        soundManagerObject = GameObject.Find("@SoundManager");
        soundManager = soundManagerObject.GetComponent<SoundManager>();
    }

    public void Update()
    {
        ScanForTarget();
        aura = minDistance - playerDistance;
        // Clamped once recomputed, so a ghost that was beyond minDistance last frame gives 0.
        if (aura < 0)
            aura = 0;
        // When no tagged object is found, playerDistance keeps its last value, and the target !=
        // null checks below silence the detector instead.
        if (target != null)
            playerDistance = Vector3.Distance(target.position, transform.position);

        if (detectorActive)
        {
            if (playerDistance < minDistance && target != null)
            {
                // Example with minDistance 20 and playerDistance 5: aura is 15, so volume is 0.75
                // times Master_volume and, for DetectorType 1, blurAmount is 0.75.
                soundSource.audio.volume = aura / minDistance * soundManager.Master_volume;
                if (DetectorType == 1)
                {
                    Linda_Camera.GetComponent<MotionBlur>().blurAmount = aura / minDistance;
                    Linda_Camera.GetComponent<MotionBlur>().enabled = true;
                }
            }
            else
            {
                soundSource.audio.volume = 0f;
                if (DetectorType == 1)
                {
                    Linda_Camera.GetComponent<MotionBlur>().enabled = false;
                    Linda_Camera.GetComponent<MotionBlur>().blurAmount = 0;
                    soundSource.audio.volume = 0f;
                }
            }
        }
        else if (!detectorActive)
        {
            soundSource.audio.volume = 0f;
            if (DetectorType == 1)
            {
                Linda_Camera.GetComponent<MotionBlur>().enabled = false;
                Linda_Camera.GetComponent<MotionBlur>().blurAmount = 0;
                soundSource.audio.volume = 0f;
            }
        }
        // An instantaneous rate from this frame's delta only, not an average.
        framesPerSecond = 1f / Time.deltaTime;
    }

    public void ScanForTarget()
    {
        target = GetNearestTaggedObject();
    }

    public Transform GetNearestTaggedObject()
    {
        // Compares squared distances to skip the square root. The strict less-than keeps the first
        // of equally near objects, and an empty search returns null.
        float nearestDistanceSqr = float.PositiveInfinity;
        GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag(searchTag);
        Transform nearest = null;
        for (int index = 0; index < taggedObjects.Length; index++)
        {
            Vector3 objectPosition = taggedObjects[index].transform.position;
            float distanceSqr = (objectPosition - transform.position).sqrMagnitude;
            if (distanceSqr < nearestDistanceSqr)
            {
                nearest = taggedObjects[index].transform;
                nearestDistanceSqr = distanceSqr;
            }
        }
        return nearest;
    }

    public void OnGUI()
    {
        GUI.depth = 4;
        // Returns before easing, so vAlpha holds its value while the detector is off and resumes
        // from it when the detector is turned back on.
        if (!detectorActive)
            return;
        float targetAlpha = 0;
        if (target != null && playerDistance < minDistance)
            targetAlpha += aura / minDistance;
        else
            targetAlpha = 0;
        // Eases vAlpha a quarter of the gap per second toward targetAlpha, on the repaint pass only,
        // so the aura fades in and out rather than jumping.
        if (Event.current.type == EventType.Repaint) vAlpha += (targetAlpha - vAlpha) * Time.deltaTime * 0.25f;
        if (vAlpha == 0)
            return;
        GUI.skin = GUIstyle;
        GUI.depth = 99;
        Color color = GUI.color;
        color.a = vAlpha;
        GUI.color = color;
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), AuraTexture);
    }
}
