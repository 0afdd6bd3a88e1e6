/*
 * Each LateUpdate, eases the wheel's z rotation toward −180 degrees times the horizontal input,
 * turning faster the harder the input is in either direction.
 */
using UnityEngine;

public class RotateCarSteeringWheel_Script : MonoBehaviour {


	private float inputAcceleration_X;
	private float rotateSpeed;
	private Vector3 rotation_Steer = Vector3.zero;
	private float horiz;
	
	public VehicleController_MyScript vehicleScript;
	
	void LateUpdate(){

		horiz = vehicleScript.horizontal;
		if (horiz < 0) {
						horiz = -horiz;
				}

		// The blend speed runs from 5 at no input to 15 at full input; for example, input −0.4 is
		// made 0.4, which gives 9.
		rotateSpeed = Mathf.Lerp (5, 15, horiz);
		
		rotation_Steer = transform.rotation.eulerAngles;
		
		rotation_Steer.z = -90 * (vehicleScript.horizontal * 2);

		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(rotation_Steer), Time.deltaTime * rotateSpeed);
	}
}
