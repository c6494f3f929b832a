/*
 * On wake, finds the object tagged Player and keeps it. If none is found, it logs a message and
 * calls Debug.Break.
 */
using UnityEngine;

/*
* @Ira NPC's controller
*/

[System.Serializable]
public class Ira : MonoBehaviour {
 
 private GameObject player;
 
 public virtual void Awake()
 {
  player = GameObject.FindGameObjectWithTag("Player");

  if(!player) 
  {

    Debug.Log("Can't find Player");
    Debug.Break();
  }
   
 }
 
 public virtual void Start()
 {
 
 }

 public virtual void Update() {
 }
 
 public virtual void Main() {
 }
}
