/*
 * On Start, paints both body renderers with the colour index saved for the selected car. Each
 * frame after that, it swaps the brake material and toggles the light shaft whenever braking,
 * meaning negative vertical input, starts or stops.
 */
using UnityEngine;

public class ShowBrakeLightsOnApply_Offline : MonoBehaviour {

	public Material brakeON;
	public Material brakeOFF;
	private bool brakeLights;

	public Material [] carPaints; 

	public Renderer carBody_Renderer, carBodyTemp_Renderer;
	public Renderer carBrakes_Renderer;
	public GameObject brakeLightShaft_GO;

	public VehicleController_MyScript vehicleControl_script;

	// Use this for initialization
	void Start () {

		setBodyPaint ();
	}
	
	void Update () {
	
		checkBrakeLight ();

	}

	void setBodyPaint(){

		string selecteCar = PlayerPrefs.GetString ("SelectedCar", "Shelby_GT500KR_Pro_Touring");
		
		// The saved index must be valid for carPaints, or the assignments below throw.
		int paintIndex = PlayerPrefs.GetInt (selecteCar + "_color", 0);


		carBody_Renderer.material = carPaints [paintIndex];
		carBodyTemp_Renderer.material = carPaints [paintIndex];

	}

	void checkBrakeLight(){
		
		// Comparing the cached state with the current one assigns materials only on a change;
		// brakeLights starts false, so nothing is assigned until the first brake.
		if(carBrakes_Renderer != null && brakeLights != vehicleControl_script.vertical < 0f){
			
			brakeLights = vehicleControl_script.vertical < 0f;
			
			if(brakeLights){
				carBrakes_Renderer.material = brakeON;
				brakeLightShaft_GO.SetActive(true);
			}else{
				carBrakes_Renderer.material = brakeOFF;
				brakeLightShaft_GO.SetActive(false);
			}
		}
	}	
}
