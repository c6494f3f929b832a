/*
 * Drives a character that walks toward the object tagged "LindaDetection" while it has line of
 * sight, and otherwise heads for the last place it saw it. Each Update first calls POV. POV's
 * raycast sets visible and, when the target is seen, moves the WPtarget transform onto it. Update
 * then steers toward WPtarget and picks the walk or idle animation. The character stays on idle_2
 * until IsActive is true, which Start sets from a status flag.
 */
using UnityEngine;

[System.Serializable]
public class Kucing : MonoBehaviour 
{
    public float 		speed		;
    public float 		rotateSpeed ;
    public GameObject 	target;
    public float 		distance	;
    public float 		minDistance ;
    public int			rotateSpeedR ;
   
	//for pov
	public bool			visible 		;
	public LayerMask	mask 			;
	/// <summary>
	/// Shared waypoint: POV copies the target's position into it while visible, so after sight is
	/// lost it keeps the last seen spot.
	/// </summary>
	public Transform	WPtarget		;
	public float		horizontalSpeed	;
	public bool			IsActive		;
	public Transform	CatRespawn		;
	
	//Level Status
	public GameObject	levelStatus;
	public Level_Status 	Level;
	
	public Kucing()
	{	
		speed		= 3.0f;
    	rotateSpeed = 3.0f;
    	minDistance = 0.5f;
	}

	public virtual void Awake()
	{
		target = GameObject.FindGameObjectWithTag("LindaDetection");
	}
	
	public virtual void Start()
	{
		levelStatus = GameObject.Find("@Level_Status");
		Level		= (Level_Status) levelStatus.GetComponent(typeof(Level_Status));
		
		// Reads the fifth character of SideEventStatus. Only on "C" is the character moved to
		// CatRespawn and enabled; otherwise IsActive keeps its Inspector value.
		if (Level.SideEventStatus.Substring(4,1) == "C")
		{
			gameObject.transform.position 	= CatRespawn.position;
			IsActive						= true;
		}
	}
		
	public virtual void Update () 
    {
		POV();
		CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
		Vector3 horizontalVelocity = controller.velocity;
		// Built from the controller's current velocity with the vertical part dropped.
		// horizontalSpeed therefore reflects movement already made, not the move requested below.
		horizontalVelocity	= new Vector3(controller.velocity.x, 0, controller.velocity.z);
		
		Vector3 wpTarget	= new Vector3(WPtarget.position.x, transform.position.y, WPtarget.position.z);
		Vector3 targetPosition		= new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z);
		        
        // Both branches steer toward WPtarget; the target only sets the stopping distance when
        // visible. The character moves along its current facing while Slerp turns it. For example,
        // rotateSpeed 3 at 60 fps covers about 5% of the remaining angle per frame, so it walks in
        // curves.
        Quaternion 	rotateDir 	= Quaternion.LookRotation(wpTarget - transform.position);

		Vector3 moveForward 	= transform.TransformDirection(Vector3.forward);
		
		distance			= Vector3.Distance(targetPosition, transform.position);
		float distanceWP	= Vector3.Distance(wpTarget, transform.position);
		
		if (IsActive == true)
		{
			if (visible == true)
			{
				if (!(distance <= minDistance))
		        {
					controller.SimpleMove(moveForward * speed * 1);
		            transform.rotation 		= Quaternion.Slerp(transform.rotation, rotateDir, Time.deltaTime * rotateSpeed);
					animation.CrossFade("walk", 0.5f);
					horizontalSpeed = horizontalVelocity.magnitude;
				}
		   		else
					horizontalSpeed = 0;
			}
			else if (! visible)
			{
				// Out of sight, it stops within 0.1 units of the last seen spot.
				if (!(distanceWP <= 0.1f))
		        {
					controller.SimpleMove(moveForward * speed * 1);
		            transform.rotation 		= Quaternion.Slerp(transform.rotation, rotateDir, Time.deltaTime * rotateSpeed);
					animation.CrossFade("walk", 0.5f);
					horizontalSpeed = horizontalVelocity.magnitude;
				}
		   		else
					horizontalSpeed = 0;
			}
			
			// Overrides the crossfade above, so a character that barely moved still shows idle_1.
			if (horizontalSpeed > 0.01f)
				animation.CrossFade("walk", 0.5f);
			else
				animation.CrossFade("idle_1", 0.5f);
		}
		else if (!IsActive)		
			animation.CrossFade("idle_2", 0.5f);
    }
	public virtual void POV()
	{
		RaycastHit hit = new RaycastHit();
		Vector3 toTarget = target.transform.position - transform.position;
		
		//ini untuk perhitungan raycast yang agak center point.
		Vector3 newPos	= transform.position + new Vector3(0, 0.2f, 0);
		
		// The cast starts 0.2 units up and reaches 1000 units against mask. If nothing is hit,
		// visible keeps its previous value.
		if (Physics.Raycast(newPos, toTarget, out hit, 1000, mask))
			if (hit.transform.tag == "LindaDetection")
			{
				visible = true;
				WPtarget.position = target.transform.position;
			}
			else
				visible = false;
		
		Debug.DrawRay(newPos, toTarget, Color.green);
	}
	
	public virtual void Main () {}
}
