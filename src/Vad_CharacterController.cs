using System;
using UnityEngine;

/// <summary>
/// The player's third-person controller: Vertical walks forward at Character_Motor.movementSpeed
/// or backward at BackwardsMain, Horizontal turns at rotationSpeed (degrees per second), through
/// the CharacterController on the same object. horizontalSpeed is the ground speed the player
/// really moved at in the last frame, whoever moved it (Linda_Script walks her in first person).
/// </summary>
[Serializable]
public class Vad_CharacterController : MonoBehaviour
{
	public bool canMove = true;

	// Set by Linda_Script while the first-person view is on; Linda_Script then walks the player.
	public bool Cam1stPerson;

	// Set by Linda_Script while a gadget is raised or lowered; the player stands meanwhile.
	public bool camReady;

	public float standRotationSpeed = 120f;

	public float crouchRotationSpeed = 60f;

	public float rotationSpeed = 120f;

	public float horizontalSpeed;

	private Character_Motor motor;

	private CharacterController character;

	private Vector3 lastPosition;

	public virtual void Start()
	{
		motor = (Character_Motor)GetComponent(typeof(Character_Motor));
		character = (CharacterController)GetComponent(typeof(CharacterController));
		lastPosition = transform.position;
	}

	public virtual void Update()
	{
		if (!canMove || Cam1stPerson || camReady)
			return;
		transform.Rotate(0, Input.GetAxis("Horizontal") * rotationSpeed * Time.deltaTime, 0);
		float vertical = Input.GetAxis("Vertical");
		float speed = (vertical >= 0) ? motor.movementSpeed : motor.BackwardsMain;
		Vector3 move = transform.forward * (vertical * speed);
		character.Move(move * Time.deltaTime);
	}

	public virtual void LateUpdate()
	{
		// Measured after every Update has moved the player, on the ground plane only.
		Vector3 moved = transform.position - lastPosition;
		moved.y = 0;
		horizontalSpeed = (Time.deltaTime > 0) ? moved.magnitude / Time.deltaTime : 0;
		lastPosition = transform.position;
	}
}
