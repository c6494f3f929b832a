/*
 * Culls level geometry by area. Each frame it switches the twelve assigned objects on or off
 * according to CurrentArea, which OcclusionTrigger volumes write while the player stands inside
 * them. Areas 1 to 10 each have a fixed pattern, and any other value leaves every object as it is.
 * Two areas also read Level.subLevel: area 8 shows Object_Kuburan only at sub-level 11, and area
 * 10 leaves Objects 7 to 10 untouched at sub-level 12. The Level_Status object is found in Awake
 * and its component is fetched in Start, so both are ready before the first Update.
 */
using System;
using UnityEngine;

[Serializable]
public class OcclusionManager_LV01 : MonoBehaviour
{
	/// <summary>
	/// The default of 0 matches no branch. Until a trigger sets an area, every object keeps the
	/// active state it had in the scene.
	/// </summary>
	public int CurrentArea;
	
	public GameObject Object_1;
	public GameObject Object_2;
	public GameObject Object_3;
	public GameObject Object_4;
	public GameObject Object_5;
	public GameObject Object_6;
	public GameObject Object_7;
	public GameObject Object_8;
	public GameObject Object_9;
	public GameObject Object_10;
	public GameObject Object_11;
	public GameObject Object_Kuburan;
	
	/// <summary>
	/// Read only in areas 8 and 10.
	/// </summary>
	private Level_Status Level;
	private GameObject levelStatus;
	
	public virtual void Awake()
	{
		levelStatus = GameObject.Find("@Level_Status");
	}
	
	public virtual void Start ()
	{
		Level = levelStatus.GetComponent(typeof(Level_Status)) as Level_Status;
	
	}

	public virtual void Update ()
	{
		// Every branch sets each object again on every frame, so a pattern is restored even if
		// something else toggles an object. Neighbouring areas share objects; for example,
		// Object_4 and Object_8 stay on through areas 1 to 3, so nothing pops out as the player
		// crosses between them.
		if(CurrentArea == 1 ){
			Object_1.SetActive(true);
			Object_2.SetActive(false);
			Object_3.SetActive(false);
			Object_4.SetActive(true);
			
			Object_5.SetActive(false);
			Object_6.SetActive(false);
			Object_7.SetActive(false);
			
			Object_8.SetActive(true);
			Object_9.SetActive(false);
			
			Object_10.SetActive(false);
			Object_11.SetActive(false);
			Object_Kuburan.SetActive(false);
		}
		
		else if (CurrentArea == 2 ){
			Object_1.SetActive(true);
			Object_2.SetActive(true);
			Object_3.SetActive(true);
			Object_4.SetActive(true);
			
			Object_5.SetActive(false);
			Object_6.SetActive(false);
			Object_7.SetActive(false);
			
			Object_8.SetActive(true);
			Object_9.SetActive(false);
			
			Object_10.SetActive(false);
			Object_11.SetActive(false);
			Object_Kuburan.SetActive(false);
		}
		
		else if (CurrentArea == 3 ){
			Object_1.SetActive(false);
			Object_2.SetActive(true);
			Object_3.SetActive(true);
			Object_4.SetActive(true);
			
			Object_5.SetActive(false);
			Object_6.SetActive(false);
			Object_7.SetActive(false);
			
			Object_8.SetActive(true);
			Object_9.SetActive(false);
			
			Object_10.SetActive(false);
			Object_11.SetActive(false);
			Object_Kuburan.SetActive(false);
		}
		
		else if (CurrentArea == 4 ){
			Object_1.SetActive(false);
			Object_2.SetActive(false);
			Object_3.SetActive(true);
			Object_4.SetActive(false);
			
			Object_5.SetActive(true);
			Object_6.SetActive(true);
			Object_7.SetActive(false);
			
			Object_8.SetActive(true);
			Object_9.SetActive(true);
			
			Object_10.SetActive(false);
			Object_11.SetActive(false);
			Object_Kuburan.SetActive(false);
		}
		
		else if (CurrentArea == 5 ){
			Object_1.SetActive(false);
			Object_2.SetActive(false);
			Object_3.SetActive(true);
			Object_4.SetActive(false);
			
			Object_5.SetActive(true);
			Object_6.SetActive(true);
			Object_7.SetActive(false);
			
			Object_8.SetActive(true);
			Object_9.SetActive(true);
			
			Object_10.SetActive(false);
			Object_11.SetActive(false);
			Object_Kuburan.SetActive(false);
		}
		
		else if (CurrentArea == 6 ){
			Object_1.SetActive(false);
			Object_2.SetActive(false);
			Object_3.SetActive(false);
			Object_4.SetActive(false);
			
			Object_5.SetActive(false);
			Object_6.SetActive(true);
			Object_7.SetActive(false);
			
			Object_8.SetActive(true);
			Object_9.SetActive(true);
			
			Object_10.SetActive(false);
			Object_11.SetActive(false);
			Object_Kuburan.SetActive(false);
		}
		
		else if (CurrentArea == 7 ){
			Object_1.SetActive(false);
			Object_2.SetActive(false);
			Object_3.SetActive(false);
			Object_4.SetActive(false);
			
			Object_5.SetActive(false);
			Object_6.SetActive(true);
			Object_7.SetActive(true);
			
			Object_8.SetActive(true);
			Object_9.SetActive(true);
			
			Object_10.SetActive(true);
			Object_11.SetActive(false);
			Object_Kuburan.SetActive(false);
		}
		
		else if (CurrentArea == 8 ){
			Object_1.SetActive(false);
			Object_2.SetActive(false);
			Object_3.SetActive(false);
			Object_4.SetActive(false);
			
			Object_5.SetActive(false);
			Object_6.SetActive(false);
			Object_7.SetActive(true);
			
			Object_8.SetActive(false);
			Object_9.SetActive(true);
			
			Object_10.SetActive(true);
			Object_11.SetActive(false);
			
			
			// Example: at sub-level 11 in area 8, Object_Kuburan is on. At any other sub-level it
			// is off.
			if (Level.subLevel == 11){
				Object_Kuburan.SetActive(true);
			}
			else {
				Object_Kuburan.SetActive(false);
			}
		}
		
		else if (CurrentArea == 9 ){
			Object_1.SetActive(false);
			Object_2.SetActive(false);
			Object_3.SetActive(false);
			Object_4.SetActive(false);
			
			Object_5.SetActive(false);
			Object_6.SetActive(false);
			Object_7.SetActive(true);
			
			Object_8.SetActive(false);
			Object_9.SetActive(true);
			
			Object_10.SetActive(false);
			Object_11.SetActive(true);
			Object_Kuburan.SetActive(false);
		}
		
		else if (CurrentArea == 10 ){
			// Object_Kuburan is never set here, so it keeps whatever state the previous area gave
			// it. If the player came from area 8 at sub-level 11, it stays on.
			Object_1.SetActive(false);
			Object_2.SetActive(false);
			Object_3.SetActive(false);
			Object_4.SetActive(false);
			
			Object_5.SetActive(false);
			Object_6.SetActive(false);
			// At sub-level 12, Objects 7 to 10 keep the states the previous area left them in.
			if (Level.subLevel != 12){
				Object_7.SetActive(true);
				Object_8.SetActive(true);
				Object_9.SetActive(true);
				Object_10.SetActive(true);
			}
			Object_11.SetActive(false);
		}
	
	}
	public virtual void Main()
	{
	}
}
