/*
 * In first-person mode, the mouse pitches this transform within a fixed band and yaws it about its
 * local up axis. After all updates, LateUpdate raycasts forward to place the aim target on the
 * first surface hit, or at least 5 units ahead. In third-person mode it copies the third-person
 * camera's rotation.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Look")]

[System.Serializable]
public class Linda_FPS : MonoBehaviour{
	
	public RotationAxes axes = RotationAxes.MouseXAndY;
    
    public float sensitivityX =15F;
    public float sensitivityY =15F;
	
	public Vad_CharacterController controller;

	public float rotationX = 0F;
	public float rotationY = 0F;

	public Transform aimTarget;

	public Transform thirdPersonCam;

	private Quaternion originalRotation;
	
	public LayerMask mask;

	// Use this for initialization
	public virtual  void  Start (){

	    // Make the rigid body not change rotation
	   if (this.GetComponent<Rigidbody>())
			this.GetComponent<Rigidbody>().freezeRotation = true;
			
		this.originalRotation = transform.localRotation;
		
	}
	
	public virtual  void  LateUpdate (){
		//move the aim target...this will be raycasted out from the eyes
		if (aimTarget != null)
			FocusTarget();
	}	
	
	// Update is called once per frame
	public virtual  void  Update (){
		
		if (controller.Cam1stPerson ){
			
				// This is negated because a positive rotation about x tilts the view down. The
				// value is scaled by frame time and a factor of 50.
				float xRot = -Input.GetAxis ("Mouse Y")* Time.deltaTime *sensitivityY*50;
				
				// Euler x is reported in 0 to 360, so this band allows up to 50 degrees down and
				// 75 degrees up.
				if ((transform.localEulerAngles.x < 50) || (transform.localEulerAngles.x > 285))
					transform.Rotate(xRot,0,0);
			
				// An overshoot snaps back to the nearest edge. For example, 52 becomes 49.9 and
				// 280 becomes 285.1.
				if ((transform.localEulerAngles.x >= 50) && (transform.localEulerAngles.x < 285)){
					if((transform.localEulerAngles.x < 180)){
						Vector3 angles = transform.localEulerAngles;
						angles.x = 49.9f;
						transform.localEulerAngles = angles;
					}
					else{
						Vector3 angles = transform.localEulerAngles;
						angles.x = 285.1f;
						transform.localEulerAngles = angles;
					}
				}
				// Pitch combined with yaw can add roll, so z is forced back to 0.
				if (transform.localEulerAngles.z != 0){
					Vector3 angles = transform.localEulerAngles;
					angles.z = 0;
					transform.localEulerAngles = angles;
				}
			float yawInput;
			yawInput = sensitivityX * Input.GetAxis ("Mouse X");
			transform.Rotate(Vector3.up * Time.deltaTime *yawInput*50);
		}
	}
	/// <summary>
	/// The angle is wrapped by one turn and then clamped. For example, 370 with limits of -60 and
	/// 60 returns 10.
	/// </summary>
	public static float ClampAngle ( float  angle ,   float  min ,   float  max   ){ 
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp (angle, min, max);
	}
	
	    public virtual  void  FocusTarget (){
    	float distance = (aimTarget.position - transform.position).magnitude;
    	RaycastHit hit  = new RaycastHit() ;
    	float newDistance = 0;
    	
    	// The ray reaches up to 1000 units on the masked layers, and the target sits 0.05 past the
    	// hit point.
    	if (Physics.Raycast(transform.position, transform.forward, out hit, 1000, mask))
    		newDistance = hit.distance + 0.05f;
    	else
    		   newDistance = Mathf.Max(5, distance);
    		
    	aimTarget.position = transform.position + transform.forward * newDistance;
    	if (controller.Cam1stPerson == false)
    	transform.rotation = thirdPersonCam.rotation;
    }
    public void Main () {}
}
