/*
 * Starts the next cutscene when the player stands in this trigger and holds E during sub-level 2.
 * The trigger callbacks track whether the player is inside and switch the level's indicator on or
 * off. Update checks the key, and once both conditions hold it moves the level to sub-level 3 and
 * the game into cutscene status.
 */
using UnityEngine;

[System.Serializable]
public class Trigger_Cutscene_02 : MonoBehaviour {
    public bool actionButton;
    public bool lindaEnter;
    public Level_Status Level; 
    public Level_0_Tutorial_Manager Level_0;
    public GameObject levelStatus;
    public GameObject Level0Manager;

	public virtual void awake () {
        
	}

    public virtual void Start() {
        levelStatus = GameObject.Find("@Level_Status");
        Level0Manager = GameObject.Find("@Level_0_Tutorial_Manager");

        Level = (Level_Status)levelStatus.GetComponent(typeof(Level_Status));
        Level_0 = (Level_0_Tutorial_Manager)Level0Manager.GetComponent(typeof(Level_0_Tutorial_Manager));
    }

	// Update is called once per frame
	public virtual void Update () {
        if (Level.subLevel == 2) {
            // GetKey is true on every frame the key is held, not only on the press.
            if(Input.GetKey("e"))
                actionButton = true;
            else
                actionButton = false; 
            // Setting subLevel to 3 stops this block from running again, so the switch happens
            // only once.
            if (actionButton && lindaEnter) 
            {
                Level.subLevel = 3;
                Level_Status.GameStatus = Level_Status.STATUS_CUTSCENE;
            }
        }
	}


    /// <summary>
    /// Set again on every physics step while the player is inside. Only OnTriggerExit clears it.
    /// </summary>
    public virtual void OnTriggerStay(Collider other) {
        if(other.gameObject.tag == "Player")
            lindaEnter = true;
    }

    public virtual void OnTriggerEnter(Collider other) {
        // The indicator turns on only when the player enters during sub-level 2. Entering earlier
        // shows nothing, even if the level reaches sub-level 2 while the player is still inside.
        if (other.gameObject.tag == "Player" && Level.subLevel == 2) {
            Level.TurnOnIndicator();
        }
    }

    public virtual void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Player") {
            lindaEnter = false;
            Level.TurnOffIndicator();
        }
    }
}
