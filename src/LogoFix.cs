/*
 * Hides the object's renderer when the component starts and shows it again half a second later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LogoFix : MonoBehaviour {
	public LogoFix() {
	}
	public virtual IEnumerator Start() {
		this.gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(0.5f);
		this.gameObject.renderer.enabled = true;
	}
	public virtual void Update() {
	}
}
