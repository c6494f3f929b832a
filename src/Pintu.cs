/*
 * Runs a door trigger for the player. On entry it records the player's Linda_Script and reports
 * the door state. While she stays inside, it shows the lock or unlock indicator, and in third
 * person the E key plays the parent's open or close animation and sound, copies the new state to
 * OppositeDoor and snaps her to door_point. Leaving hides the indicator and forgets her.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class Pintu : MonoBehaviour
{
	/// <summary>
	/// Kept equal on both doors of a pair: opening or closing either one writes the same value into
	/// OD.buka.
	/// </summary>
	public bool buka;
	GameObject parent;
	private Linda_Script Linda;
	public GameObject LindaGameObject;
	public GameObject OppositeDoor;
	private Pintu OD;
	public Transform door_point;
	/// <summary>
	/// Copied to Linda.DoorSide while she is inside. Only 1 and 2 are written, and any other value
	/// leaves DoorSide unchanged.
	/// </summary>
	public int doorSide = 1;
	public bool locked;
	public DoorSound doorSound;
	
	private Level_Status Level;
	private GameObject levelStatus;

	public virtual void Start ()
	{
		levelStatus = GameObject.Find("@Level_Status");
		Level = levelStatus.GetComponent(typeof(Level_Status)) as Level_Status;
	
		// The parent carries the Animation, AudioSource and DoorSound used below, so this door
		// object must have a parent.
		parent = gameObject.transform.parent.gameObject;
		OD = OppositeDoor.GetComponent(typeof(Pintu)) as Pintu;
		door_point = transform.Find("door_point");
		
		doorSound = parent.GetComponent(typeof(DoorSound)) as DoorSound;

	}

	public virtual void Update ()
	{

	}

	public virtual void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			Linda = other.GetComponent(typeof(Linda_Script)) as Linda_Script;
			LindaGameObject = other.gameObject;
			if(Linda != null)
			{
				if(buka == false)
					Linda.DoorStatus = 0;
				else if(buka)
					Linda.DoorStatus = 1;
			}
				
		
		}
		
	}

	public virtual void OnTriggerStay (Collider other)
	{
		
		if(other.gameObject.tag=="Player"){
			
			// The indicators are driven only while subLevel is below 12.
			if(Level.subLevel<12){
				if(Application.isLoadingLevel==true)
				{			
					Level.TurnOffIndicatorLock();
					Level.TurnOffIndicator();
				}
				if(locked == false)
					Level.TurnOnIndicator();
				else if(locked)
					Level.TurnOnIndicatorLock();
			}

			if(Linda != null)
			{
				//Set door side
				if(doorSide == 1)
					Linda.DoorSide = 1;
				else if (doorSide == 2)
					Linda.DoorSide = 2;
				
				// Doors react only in third-person view and while the player is not being
				// attacked.
				if(Linda.Cam1stPerson == false && Linda.attacked == false)
				{
							
									
					if(Input.GetKeyDown("e"))
					{
						if(locked == false)
						{
							if(buka == false)
							{
								// An open cannot start while the close animation is still playing,
								// and a close cannot start while the open animation is playing.
								if(parent.animation.IsPlaying("tutup")==false)
								{
									parent.audio.clip = doorSound.OpenSound;
									parent.audio.Play();
									parent.animation.Play("buka");
									buka = true;
									//buka targetnya channel
									OD.buka = true;
									// Opening also unlocks the opposite door. Closing does not
									// lock it again.
									OD.locked = false;
									
									Linda.StartCoroutine(Linda.DoorAction());
									Linda.DoorStatus = 1;
									
										
									// Player is snapped to door_point over 0.2 s; the transform
									// argument is replaced with the player's inside the loop, and
									// kept if she leaves the trigger meanwhile.
									StartCoroutine(LindaMove(this.transform, LindaGameObject.transform.position, door_point.position, 0.2f));
									// Turns the player to door_point's rotation over the same 0.2
									// seconds as the move.
									StartCoroutine(LindaRotate(this.transform, LindaGameObject.transform.rotation, door_point.rotation, 0.2f));
								}
									
							}
							//Closing door else
							else if(buka)
							{
								if(parent.animation.IsPlaying("buka")==false)
								{
									parent.audio.clip = doorSound.CloseSound;
									parent.audio.Play();
									parent.animation.Play("tutup");
									buka = false;
									//buka targetnya channel
									OD.buka = false;
									
									Linda.StartCoroutine(Linda.DoorAction());
									Linda.DoorStatus = 0;
									
									
									// Closing snaps the player to door_point in the same way as
									// opening.
									StartCoroutine(LindaMove(this.transform, LindaGameObject.transform.position, door_point.position, 0.2f));
									StartCoroutine(LindaRotate(this.transform, LindaGameObject.transform.rotation, door_point.rotation, 0.2f));
								}
							}
						
						}

					}
				}
			}
		}		
	
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		
		if(other.gameObject.tag == "Player")
		{
			LindaLeave();

			if(locked == false)
				Level.TurnOffIndicator();
			else if(locked)
				Level.TurnOffIndicatorLock();
		}
	}

	/// <summary>
	/// i rises by deltaTime / time each frame. With time 0.2 at 60 fps that is about 0.083 per
	/// frame, so the move ends after about 12 frames. Vector3.Lerp clamps i at 1, so an overshoot
	/// on the last step still lands exactly on endPos.
	/// </summary>
	public virtual IEnumerator LindaMove(Transform transform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		float rate = 1.0f / time;
		while(i < 1.0f)
		{
			i += Time.deltaTime * rate;
			if(LindaGameObject != null) transform = LindaGameObject.transform;
			transform.position = Vector3.Lerp(startPos, endPos, i);

			yield return null;
		}
	}

	/// <summary>
	/// Works like LindaMove. Quaternion.Slerp also clamps its parameter to 1.
	/// </summary>
	public virtual IEnumerator LindaRotate(Transform transform, Quaternion startRot, Quaternion endRot, float time)
	{
		float i = 0;
		float rate = 1.0f / time;
		while(i < 1.0f)
		{
			i += Time.deltaTime * rate;
			if(LindaGameObject != null) transform = LindaGameObject.transform;
			transform.rotation = Quaternion.Slerp(startRot, endRot, i);

			yield return null;
		}
	}
	//Linda leave door
	public virtual void LindaLeave()
	{
		// DoorStatus is reset only when the opposite door does not also hold the player. If she is
		// inside both triggers, the other door's status stands.
		if(Linda != null)
		{
			if(OD.Linda == null)
				Linda.DoorStatus = 0;
				
			
			LindaGameObject = null;
			Linda = null;
		}	
	}
	
	/// <summary>
	/// Sets the named layer on every descendant of trans, depth first, but not on trans itself.
	/// </summary>
	public virtual void ChangeLayersRecursively(Transform trans, String name)
	{
	
		var childEnumerator = UnityRuntimeServices.GetEnumerator(trans);
		Transform child;
		while (childEnumerator.MoveNext())
		{
		child = (Transform) Boo.Lang.Runtime.RuntimeServices.Coerce(childEnumerator.Current, typeof(Transform));
		
			child.gameObject.layer = LayerMask.NameToLayer(name);
			UnityRuntimeServices.Update(childEnumerator, (System.Object) child);
			ChangeLayersRecursively(child, name);
			UnityRuntimeServices.Update(childEnumerator, (System.Object) child);
		}
	}
	public virtual void Main()
	{
	}
}
