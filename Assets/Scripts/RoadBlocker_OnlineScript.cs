/*
 * Each frame, once an object tagged "Car" was found, this component compares that car's z with its
 * own. When the car comes within 600 units before it, it asks the CreateNewTrafficObject on the
 * object tagged "CreateTraffic" to spawn traffic at this lane's x and this object's z, once per
 * activation. When the car is more than 600 units past it, it clears that latch and deactivates
 * its GameObject. It also keeps exactly one of four lane signs visible to match currentTrack_Axis.
 */
using UnityEngine;

/// <summary>
/// Owns one spawn point of the online road: when the player nears, it asks CreateNewTrafficObject for
/// traffic on this lane, then deactivates once passed.
/// </summary>
public class RoadBlocker_OnlineScript : MonoBehaviour {

	/// <summary>
	/// Lane x values that checkRoadSign compares currentTrack_Axis against exactly; any value other
	/// than the first three, including track4_x, falls to the right-corner sign.
	/// </summary>
	private float track1_x = 48.18f;
	private float track2_x = 51.62f;
	private float track3_x = 54.45f;
	private float track4_x = 57.85f;

	/// <summary>
	/// Passed unchanged as the lane x to createNewTraffic and used to pick the visible sign.
	/// </summary>
	public float currentTrack_Axis;
	/// <summary>
	/// Latch so traffic is requested only once until hideTrafficCar resets it.
	/// </summary>
	public bool createNewTrafficFront;

	private Transform barrierTransform;
	private Transform playerCarTransform;

	public GameObject leftCorner_sign;
	public GameObject rightCorner_sign;
	public GameObject centerLeft_sign;
	public GameObject centerRight_sign;
	
	void Awake(){
		
		barrierTransform = gameObject.transform;
		
		// Requires an object tagged "Car" to exist when Awake runs.
		playerCarTransform = GameObject.FindGameObjectWithTag ("Car").GetComponent<Transform>();
	}

	void Update(){

		if (playerCarTransform != null) {
			roadBarrierCheck ();
			checkRoadSign();
		}

	}

	void checkRoadSign(){
		if (currentTrack_Axis == track1_x) {
			leftCorner_sign.SetActive(true);
			rightCorner_sign.SetActive(false);
			centerLeft_sign.SetActive(false);
			centerRight_sign.SetActive(false);
		}else if (currentTrack_Axis == track2_x){
			leftCorner_sign.SetActive(false);
			rightCorner_sign.SetActive(false);
			centerLeft_sign.SetActive(true);
			centerRight_sign.SetActive(false);
		}else if (currentTrack_Axis == track3_x){
			leftCorner_sign.SetActive(false);
			rightCorner_sign.SetActive(false);
			centerLeft_sign.SetActive(false);
			centerRight_sign.SetActive(true);
		}else{
			leftCorner_sign.SetActive(false);
			rightCorner_sign.SetActive(true);
			centerLeft_sign.SetActive(false);
			centerRight_sign.SetActive(false);
		}
	}
	
	void roadBarrierCheck(){
		
		// Example: car at z 1000 and blocker at z 1500 gives 1600 > 1500, so traffic is requested;
		// with the car at z 2101, 2101 > 2100, so the blocker hides.
		if (playerCarTransform.position.z + 600 > barrierTransform.position.z && !createNewTrafficFront) {
			// player is within 600 units behind this object, so create new traffic front
			
			createNewTraffic();
			
			createNewTrafficFront = true;
		}else if (playerCarTransform.position.z > barrierTransform.position.z + 600f) {
			
			hideTrafficCar();
		}
	}
	
	void hideTrafficCar(){
		
		createNewTrafficFront = false;
		
		// Deactivating stops Update, and the cleared latch lets traffic be requested again if the
		// object is re-enabled.
		gameObject.SetActive(false);
	}
	
	void createNewTraffic(){
		
		// Needs an object tagged CreateTraffic carrying CreateNewTrafficObject.
		GameObject createScript_GO = GameObject.FindGameObjectWithTag ("CreateTraffic");
		
		CreateNewTrafficObject createTraffic_Script = createScript_GO.GetComponent<CreateNewTrafficObject>();
		
		createTraffic_Script.createNewTraffic(currentTrack_Axis, gameObject.transform.position.z);
	}
	
	void destroyGameObject(){
		Destroy (gameObject);
	}
}
