/*
 * Looks up the Player-tagged object on Awake and keeps it in a private field. Start and Update do
 * nothing.
 */
using UnityEngine;

[System.Serializable]
public class Kunti : MonoBehaviour {
    private GameObject player;

	// Use this for initialization
	public virtual void Awake () {
        player = GameObject.FindGameObjectWithTag("Player");
        // When no player is found, it logs a message and pauses the editor with Debug.Break.
        if (!player) {
                Debug.Log("Can't find Player");
                Debug.Break();
        }
	}

	public virtual void Start () {
        
	}

    public virtual void Update () {
	
	}
}
