/*
 * When the player enters this trigger, it clears the limbo flag on the level status, starts the
 * limbo manager's white fade, waits five seconds and then loads the tutorial scene by name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LIMBO_exit : MonoBehaviour{
	
	public GameObject levelStatus;
	public Level_Status Level;
	public Limbo_manager limboManager;
	
	// Use this for initialization
	public virtual  void  Start (){
		levelStatus = GameObject.Find("@Level_Status");
		Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
	}

	// Update is called once per frame
	public virtual  void  Update (){
	
	}
		
	public virtual  IEnumerator  OnTriggerEnter ( Collider other   ){
		if(other.gameObject.tag == "Player"){
			Level.LIMBO = false;
			// The fade coroutine runs on the manager's component rather than on this one.
			limboManager.StartCoroutine(limboManager.WhiteFade());
			
			yield return new WaitForSeconds(5);	
			Application.LoadLevel("TUTORIAL DEMO-edit-edit");
		}
	}
	
	public void Main () {}
}
