/*
 * A component whose Start, Update and Main methods all do nothing.
 */
using UnityEngine;

[System.Serializable]
public class eButton : MonoBehaviour {
 public virtual void Start() {
 }
 
 public virtual void Update() {
 }
 
 public virtual void Main() {
 }
}
