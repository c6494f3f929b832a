using UnityEngine;

/// <summary>
/// Sets visualTrigger while an object tagged AimTarget is inside this trigger.
/// </summary>
public class Event_trigger_009 : MonoBehaviour {
	public bool visualTrigger = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "AimTarget") {
			visualTrigger=true;
		}
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "AimTarget") {
			visualTrigger=false;
		}
	}
}
