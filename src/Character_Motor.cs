using System;
using UnityEngine;

/// <summary>
/// The player's speeds in units per second. Linda_Script picks movementSpeed (walk, run or crouch)
/// and BackwardsMain (stand or crouch); Vad_CharacterController moves at them. Walking stays
/// under Linda_Script's run threshold of 1.8 and running goes above it.
/// </summary>
[Serializable]
public class Character_Motor : MonoBehaviour
{
	public float walkSpeed = 1.5f;

	public float runSpeed = 4f;

	public float crouchSpeed = 0.6f;

	public float BackwardsSpeed_stand = 1f;

	public float BackwardsSpeed_crouch = 0.4f;

	// Forward speed in use.
	public float movementSpeed = 1.5f;

	// Backward speed in use.
	public float BackwardsMain = 1f;
}
