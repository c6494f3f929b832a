/*
 * Drives the scene lighting from Level.subLevel and a player trigger. Up to sub-level 5 it holds
 * amb_start, light_start and a skybox _Blend of sky_start until the player stands in the trigger.
 * Then it lerps all three toward amb_end, zero intensity and a blend of 1 as timer climbs from 0
 * to 1. From sub-level 6 to 11 it forces the end look.
 */
using UnityEngine;
using System.Collections;

public class Event_trigger_001 : MonoBehaviour {
	public Light night_light;
	public float light_start;
	public int event_state = 0;
	public Color amb_start;
	public Color amb_end;
	public float sky_start;
	public float timer = 0;
	public Level_Status Level;
	public GameObject levelStatus;
	// Use this for initialization
	void Awake () {
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
	}
	
	// Update is called once per frame
	void Update () {
		if (Level.subLevel <= 5) {
			if (event_state == 0) {
				RenderSettings.ambientLight = amb_start;
				night_light.intensity = light_start;
				RenderSettings.skybox.SetFloat ("_Blend", Mathf.Lerp (sky_start, 0, timer));
				timer = 0;
			} else if (event_state == 1) {
				night_light.intensity = Mathf.Lerp (light_start, 0, timer);
				RenderSettings.ambientLight = Color.Lerp (amb_start, amb_end, timer);
				RenderSettings.skybox.SetFloat ("_Blend", Mathf.Lerp (sky_start, 1, timer));
				// A new Darken starts on each frame of state 1, and each adds 0.2×deltaTime once,
				// so timer gains about 0.2 per second and the fade takes about 5 seconds.
				StartCoroutine (Darken ());
			}
		}
		else if (Level.subLevel > 5 && Level.subLevel <= 11) {
			night_light.gameObject.SetActive(false);
			RenderSettings.ambientLight = amb_end;
			RenderSettings.skybox.SetFloat ("_Blend", 1);
		}
		if (timer >= 1)
						timer = 1;

	}

	void OnTriggerStay(Collider other) {
		if(other.gameObject.tag=="Player")
						event_state = 1;
	}

	IEnumerator Darken() {
				timer += 0.2f * Time.deltaTime;
				yield return new WaitForSeconds(5);
				night_light.gameObject.SetActive(false);
	}
}
