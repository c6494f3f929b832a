/*
 * A component with only an empty Main method.
 */
using UnityEngine;

[System.Serializable]
public class Story : MonoBehaviour {
 public virtual void Main() {
 }
}
