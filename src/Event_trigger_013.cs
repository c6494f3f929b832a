using UnityEngine;

/// <summary>
/// Sets AimTargetEnter while an AimTarget-tagged object stays in this trigger.
/// </summary>
public class Event_trigger_013 : MonoBehaviour {
	public bool AimTargetEnter = false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "AimTarget") {
			AimTargetEnter=true;
		}
	}

	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "AimTarget") {
			AimTargetEnter=false;
		}
	}
}
