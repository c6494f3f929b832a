using System;
using UnityEngine;

/// <summary>
/// The third-person camera. While canView, the mouse turns angleH (yaw) and angleV (pitch, up
/// positive) at the aiming speeds in degrees per second, except in a conversation or in first
/// person, and the camera sits at camOffset from the target along that aim. While canView is
/// false a cutscene owns the camera. csCrossFade, set with the cutscene's last camera place in
/// csSavedPosition/csSavedRotation, blends from that place to the aim over crossFadeTime once
/// canView is back.
/// </summary>
[Serializable]
public class Camera3rdPersonScript : MonoBehaviour
{
	// What the camera follows; "@Linda CamTarget" (or else "LINDA_Player") when left unset.
	public Transform target;

	public Vector3 camOffset = new Vector3(0.4f, 0.3f, -2.5f);

	public float horizontalAimingSpeed = 250f;

	public float verticalAimingSpeed = 250f;

	public float minVerticalAngle = -60f;

	public float maxVerticalAngle = 60f;

	public float angleH;

	public float angleV;

	public bool canView = true;

	public bool conversation;

	public bool fps;

	public Vector3 csSavedPosition;

	public Quaternion csSavedRotation;

	public bool csCrossFade;

	public float crossFadeTime = 1f;

	private float crossFade;

	public virtual void Start()
	{
		if (target == null)
		{
			GameObject go = GameObject.Find("@Linda CamTarget");
			if (go == null)
				go = GameObject.Find("LINDA_Player");
			if (go != null)
				target = go.transform;
		}
		if (target != null)
			angleH = target.eulerAngles.y;
	}

	public virtual void LateUpdate()
	{
		if (!canView || target == null)
			return;
		// In first person Linda_Script turns the player; the camera keeps behind her heading.
		if (fps)
			angleH = target.eulerAngles.y;
		else if (!conversation)
		{
			angleH += Input.GetAxis("Mouse X") * horizontalAimingSpeed * Time.deltaTime;
			angleV += Input.GetAxis("Mouse Y") * verticalAimingSpeed * Time.deltaTime;
			angleV = Mathf.Clamp(angleV, minVerticalAngle, maxVerticalAngle);
		}
		Quaternion aim = Quaternion.Euler(-angleV, angleH, 0);
		Vector3 position = target.position + aim * camOffset;
		if (csCrossFade)
		{
			crossFade += Time.deltaTime / crossFadeTime;
			float t = Mathf.Clamp01(crossFade);
			transform.position = Vector3.Lerp(csSavedPosition, position, t);
			transform.rotation = Quaternion.Slerp(csSavedRotation, aim, t);
			if (t >= 1)
			{
				csCrossFade = false;
				crossFade = 0;
			}
		}
		else
		{
			transform.position = position;
			transform.rotation = aim;
		}
	}
}
