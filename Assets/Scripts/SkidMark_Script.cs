using UnityEngine;

public class SkidMark_Script : MonoBehaviour {

    public GameObject car;
    private VehicleController_MyScript vehicle_script;

    private GameObject camera_obj;
    private GameObject skid_sfx;

    public GameObject skidSound;

    public ParticleSystem R_LeftSmoke_ParticleSystem;
    public ParticleSystem R_RightSmoke_ParticleSystem;

    public TrailRenderer R_LeftSkid_TrailRenderer;
    public TrailRenderer R_RightSkid_TrailRenderer;


    // Use this for initialization
    void Start()
    {
        vehicle_script = car.GetComponent<VehicleController_MyScript>();
        camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
    }

    // Update is called once per frame
    void Update()
    {
        // Hard braking above 50 while unpaused skids both rear wheels.
        if (vehicle_script.currentSpeed > 50f && vehicle_script.vertical < 0f && !vehicle_script.gamePaused)
        {

            checkAndCreateSkidSound();

            // start smoke and left skid trails
            checkAndCreateLeftSkidAndSmoke();

            // start smoke and right skid trails
            checkAndCreateRightSkidAndSmoke();

        }
        else
        {

			// A turn skid shows only the outer wheel: a left-turn skid draws the right trail and
			// stops the left one.
			if(vehicle_script.leftTurnSkid){
			
				checkAndCreateSkidSound();

				// stop left trails
				checkAndDestroyLeftSkidAndSmoke();
				
				// start right trails
				checkAndCreateRightSkidAndSmoke();

			} else if(vehicle_script.rightTurnSkid){
			
				checkAndCreateSkidSound();

				// stop right trails
				checkAndDestroyRightSkidAndSmoke();
				
				// start left trails
				checkAndCreateLeftSkidAndSmoke();

			} else if(vehicle_script.gamePaused || vehicle_script.currentSpeed < 50f){

                checkAndDestroySkidSound();

				// stop trails
				checkAndDestroyLeftSkidAndSmoke();
				
				// stop trails on right
				checkAndDestroyRightSkidAndSmoke();

			}else{

                checkAndDestroySkidSound();

				// stop trails
				checkAndDestroyLeftSkidAndSmoke();
				
				// stop trails on right
				checkAndDestroyRightSkidAndSmoke();
			}
        }
    }

    void checkAndCreateSkidSound() {
        // One sound instance at a time, never created when GameSound is 0.
        if (skid_sfx == null && PlayerPrefs.GetInt("GameSound", 1) == 1)
        {
            skid_sfx = (GameObject)Instantiate(skidSound, Vector3.zero, Quaternion.identity);
            // Parented to the camera at local zero so the sound travels with the listener.
            skid_sfx.transform.parent = camera_obj.transform;
            skid_sfx.transform.localPosition = Vector3.zero;
        }
    }
		
	void checkAndDestroySkidSound() { 
		// Destroy runs at frame end; afterwards the Unity null check reads it as null, allowing a
		// new instance.
		if(skid_sfx != null) {
			Destroy (skid_sfx);
		}
	}

	void checkAndCreateLeftSkidAndSmoke(){
		// These checks let the method run every frame without re-issuing Play or enabling the
		// trail again.
		if (R_LeftSmoke_ParticleSystem.isPlaying == false) {
			// play the smoke particle systems
			R_LeftSmoke_ParticleSystem.Play ();	
		}

		if (R_LeftSkid_TrailRenderer.enabled == false) {
			// enable the trail renderer
			R_LeftSkid_TrailRenderer.enabled = true;
		}	
	}

	void checkAndCreateRightSkidAndSmoke(){
		if (R_RightSmoke_ParticleSystem.isPlaying == false) {
			// play the smoke particle systems
			R_RightSmoke_ParticleSystem.Play ();	
		}
		
		if (R_RightSkid_TrailRenderer.enabled == false) {
			// enable the trail renderer
			R_RightSkid_TrailRenderer.enabled = true;
		}	
	}


	void checkAndDestroyLeftSkidAndSmoke(){
		// Same guard for stopping, so repeated calls are harmless.
		if (R_LeftSmoke_ParticleSystem.isPlaying == true) {
			// stop the smoke particle
			R_LeftSmoke_ParticleSystem.Stop ();
		}
		
		if (R_LeftSkid_TrailRenderer.enabled == true) {
			// disable the left trail renderer
			R_LeftSkid_TrailRenderer.enabled = false;
		}	
	}

	void checkAndDestroyRightSkidAndSmoke(){
		if (R_RightSmoke_ParticleSystem.isPlaying == true) {
			// stop the smoke particle
			R_RightSmoke_ParticleSystem.Stop ();
		}
		
		if (R_RightSkid_TrailRenderer.enabled == true) {
			// disable the right trail renderer
			R_RightSkid_TrailRenderer.enabled = false;
		}	
	}
}
