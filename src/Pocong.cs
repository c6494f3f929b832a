using UnityEngine;

[System.Serializable]
public class Pocong : MonoBehaviour {
    private GameObject player;
	// Use this for initialization
	public virtual void Awake () {
        player = GameObject.FindGameObjectWithTag("Player");
        if (!player) {
                Debug.Log("Can't find Player");
                // Debug.Break only pauses in the editor.
                Debug.Break();
        }
	}

	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
