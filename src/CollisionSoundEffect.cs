/*
 * Holds a surface's footstep clips and a volume factor for footstep triggers.
 */
using UnityEngine;

[System.Serializable]
public class CollisionSoundEffect : MonoBehaviour 
{
	 public AudioClip[] WalkSound;
	 public AudioClip[] RunSound;
	 public AudioClip[] GhostStepSound;
	 public float volumeModifier = 1.0f;

	public virtual void Main(){}
}
