/*
 * While a collider tagged Player stays inside this trigger, it writes CullingAreaNumber into
 * OcclusionManager_LV01.CurrentArea every physics step. The manager then applies that area's
 * object pattern on its next Update.
 */
using System;
using UnityEngine;

[Serializable]
public class OcclusionTrigger : MonoBehaviour
{

	public int CullingAreaNumber;
	public OcclusionManager_LV01 manager;
	public GameObject managerObject;

	public virtual void Start ()
	{
		managerObject = GameObject.Find("Occlusion_Manager_LV01");
		manager = managerObject.GetComponent(typeof(OcclusionManager_LV01)) as OcclusionManager_LV01;
	}

	public virtual void OnTriggerStay (Collider other)
	{
		if(other.gameObject.tag=="Player"){
			manager.CurrentArea = CullingAreaNumber;
		}
	}
	public virtual void Main()
	{
	}
}
