using UnityEngine;

public class Event_triggerWCJilatVisual : MonoBehaviour {
	
	public bool VisualTrigger;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	    /// <summary>
	    /// True while an "AimTarget"-tagged collider is inside, refreshed on every physics step.
	    /// </summary>
	    void OnTriggerStay(Collider other) 
	{
		if (other.gameObject.tag == "AimTarget")
		{
			VisualTrigger = true;
		}
    }
	
	void OnTriggerExit(Collider other) 
	{
		if (other.gameObject.tag == "AimTarget")
		{
			VisualTrigger = false;
		}
	}
}
