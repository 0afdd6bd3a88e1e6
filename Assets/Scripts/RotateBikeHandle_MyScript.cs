/*
 * Each LateUpdate, eases this transform's y rotation toward −90 degrees times the vehicle's
 * horizontal input, keeping the other angles; for example, input 0.5 targets −45.
 */
using UnityEngine;

public class RotateBikeHandle_MyScript : MonoBehaviour {


	private float inputAcceleration_X;
	private Vector3 rotation_Steer = Vector3.zero;
	
	public VehicleController_MyScript vehicleScript;
	
	void LateUpdate(){
		
		rotation_Steer = transform.rotation.eulerAngles;
		
			rotation_Steer.y = -90 * vehicleScript.horizontal;

			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(rotation_Steer), Time.deltaTime * 20);
	}
}
