/*
 * Holds static layer masks and two vector helpers. OBSERVER_HIT_MASK joins layers 8 to 12 into one
 * mask. ProjectOntoPlane removes the part of a vector along a normal. ConstantSlerp turns from
 * toward to by at most angle degrees, reaching to once the gap is no larger than angle.
 */
using UnityEngine;

[System.Serializable]
public class Util : MonoBehaviour {
 // GAMEOBJECT MASK
 // U / M
 [System.NonSerialized]
 public static int PLAYER_MASK = 1<<8; //256
 [System.NonSerialized]
 public static int GHOST_MASK = 1<<9; //512
 [System.NonSerialized]
 public static int TRIGGER_MASK = 1<<10; //1024
 [System.NonSerialized]
 public static int FPV_MODEL_MASK = 1<<11; //2048
 [System.NonSerialized]
 public static int TPV_MODEL_MASK = 1<<12; //4096
 
 [System.NonSerialized]
 public static int OBSERVER_HIT_MASK = PLAYER_MASK | GHOST_MASK | TRIGGER_MASK | FPV_MODEL_MASK | TPV_MODEL_MASK;

  public static Vector3 ProjectOntoPlane(Vector3 v, Vector3 normal) {
  return v - Vector3.Project(v, normal);
 }

 public static Vector3 ConstantSlerp(Vector3 from, Vector3 to, float angle) {
  float t = Mathf.Min(1, angle / Vector3.Angle(from, to));
  return Vector3.Slerp(from, to, t);
 }

 public virtual void Main() {
 }
}
