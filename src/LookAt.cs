/*
 * Turns this object every frame so that it faces target.
 */
using System;
using UnityEngine;

[Serializable]
public class LookAt : MonoBehaviour
{
	public Transform target;

	public virtual void Update ()
	{
		transform.LookAt(target);
	}
	public virtual void Main()
	{
	}
}
