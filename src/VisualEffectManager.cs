/*
 * On start, finds the level status object and both camera objects by name and keeps them in public
 * fields. The light and halo fields are not assigned here.
 */
using System;
using UnityEngine;

[Serializable]
public class VisualEffectManager : MonoBehaviour {
	public Level_Status Level;
	public GameObject levelStatus;
	public GameObject Camera3rdPerson;
	public GameObject Camera1stPerson;
	public GameObject VlightSource1;
	public GameObject Limbohalo;
	public virtual void Start() {
		levelStatus = GameObject.Find("@Level_Status");
		// If no object has that name, Find returns null and this GetComponent call throws.
		Level = (Level_Status) levelStatus.GetComponent(typeof(Level_Status));
		Camera3rdPerson = GameObject.Find("_Camera_3rd_person");
		Camera1stPerson = GameObject.Find("_Camera_1st_person");
	}
	public virtual void Main() {}
}
