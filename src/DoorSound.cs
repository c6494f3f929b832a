/*
 * Holds the open and close audio clips assigned to a door in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class DoorSound : MonoBehaviour {
    public AudioClip OpenSound;
    public AudioClip CloseSound;
}
