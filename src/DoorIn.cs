using UnityEngine;

[System.Serializable]
public class DoorIn : MonoBehaviour {

    public virtual void Start () {
	
	}
	
	// Update is called once per frame
    public virtual void Update () {
	
	}

}
