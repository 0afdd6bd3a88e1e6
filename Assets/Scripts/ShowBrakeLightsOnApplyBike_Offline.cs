/*
 * Each frame shows the brake-light object while the vehicle's vertical input is negative and hides
 * it otherwise.
 */
using UnityEngine;

public class ShowBrakeLightsOnApplyBike_Offline : MonoBehaviour {

	public GameObject brakeLights_GO;

	
	public Animation referenceToAnimation;
	public AnimationClip [] clips;
	
	public Animator animator;
	
	public VehicleController_MyScript vehicleScript;
	
	void Awake(){
		// Needs at least three clips and an animation state named "drive-start", which is set to
		// start one second in.
		referenceToAnimation.clip = clips[2];
		
		referenceToAnimation["drive-start"].time = 1.00f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(vehicleScript.vertical < 0f){
			brakeLights_GO.SetActive(true);
		}else{
			brakeLights_GO.SetActive(false);
		}
	}
}
