/*
 * Orbits the camera around target in LateUpdate, after the character has moved. The touch joystick
 * changes yaw x and pitch y, and a scroll bar sets the orbit distance. A raycast from the target
 * toward the camera pulls the camera in when an "imoveObj" object is in the way. Rotation and
 * position ease toward their goals instead of jumping.
 */
using UnityEngine;

public class MouseOrbit : MonoBehaviour {
	
	public Transform camera;
	public Transform target;
	public Transform lookTarget;
	public float lerpSpeed;
	
	public float distance = 10.0f;
	
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = 5f;
	public float yMaxLimit = 80f;

	public float scrollLimit = 10;
	
	private float x;
	private float y;

	public bool Joypad;

	public GameObject touchJoystick;
	private TouchJoystick joystickScr;
	
	private float distanceOffset;
	private float distAdd;
	public float minDistance;
	public float colXOffset;
	public float bumpSpeed = 5;

	
	public float offsYdiv;
	
	private Vector3 offs;
	
	private Vector3 offs2;
	
	public Vector3 positionCorection;
	public Vector3 lookOffSet;

	public bool cameraMoved;
	public bool cameraBack;
	
	public UIScrollBar scrollScr;
	
	
	void Awake(){
		joystickScr = touchJoystick.GetComponent<TouchJoystick>();
		
		// Seeding the angles from the current rotation keeps the first frame from snapping.
		Vector3 ang = transform.eulerAngles;
		x = ang.y;
		y = ang.x;
	}
	
	void LateUpdate () { 
		
		if(target){
		
			if(joystickScr.enabled){
				// Stick deflection times speed times 0.02 is applied per frame: a full right
				// deflection with xSpeed 250 turns 5 degrees each frame.
				x += joystickScr.position.x * xSpeed * 0.02f;
				y -= joystickScr.position.y * ySpeed * 0.02f;
			
				y = ClampAngle(y, yMinLimit, yMaxLimit);
			}
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			Vector3 position = rotation * new Vector3(0.0f, 0.15f, -distance+distAdd) + target.position;
			
			// A scrollValue of 0 to 1 maps to scrollLimit through twice scrollLimit, e.g. 10 to
			// 20.
			distance = (scrollScr.scrollValue*scrollLimit)+scrollLimit;
			
			Vector3 heading = transform.position - target.position;

			Debug.DrawRay(target.transform.position, heading, Color.red);
			
			RaycastHit hit;
			if(Physics.Raycast(target.position, heading, out hit, distance)){

				if(hit.collider.tag.Equals("imoveObj")){
					// Example: distance 15, a hit at 9 and colXOffset 1 give 7, so the camera
					// offset shrinks from -15 toward -8. It only eases in while distAdd is below
					// minDistance.
					distanceOffset = distance-hit.distance+colXOffset;
					if(distAdd<minDistance){
						distAdd = Mathf.Lerp(distAdd,distanceOffset,Time.deltaTime * bumpSpeed);
					}
				}else{
					// A hit on anything else, or no hit at all, lets distAdd ease back to 0 and
					// the camera return to its full distance.
					distAdd = Mathf.Lerp(distAdd, 0, Time.deltaTime * bumpSpeed);
				}
			
			}else{
					distAdd = Mathf.Lerp(distAdd, 0, Time.deltaTime * bumpSpeed);
			}
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10);
			transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * 10);

		}
	}
	
	/// <summary>
	/// Wraps once by 360 and then clamps: -370 becomes -10, which clamps to the 5 minimum.
	/// </summary>
	static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
	

}
