/*
 * Keeps a pool of traffic cars, built once from the prefabs and then reused. Each spawn takes the
 * next slot counting down through a fixed 40-slot array, reactivates that car, places it on a lane
 * x at a z offset ahead of a given position, and resets its TrafficScript so it drives again.
 * Start builds the pool, picks a random starting slot and spawns three cars. createNewTraffic and
 * createExtraTraffic are the entry points for later spawns, and they differ only in the z offset.
 */
using UnityEngine;
using System;

[Serializable]
public  class CreateNewTrafficObject : MonoBehaviour  {
	
	/// <summary>
	/// Holds 40 slots, but only the first trafficCars_Prefabs.Length are filled by
	/// checkAndInstantiateTrafficCarsPrefabs.
	/// </summary>
	private GameObject[] trafficCars_GO = new GameObject[40];
	public GameObject[] trafficCars_Prefabs;
	
	/// <summary>
	/// Incremented on every spawn and read by checkAndGetMovable.
	/// </summary>
	public int trafficCount = 1;		
	private float center_Axis = 47.7f, track1_x = 39.75f, track2_x = 45.25f, track3_x = 50.25f, track4_x = 55.75f, track_y = -1.6f;

	private float carMaxSpeed, carMinSpeed;

	/// <summary>
	/// Slot of the most recently spawned car. The next spawn decrements it first and wraps to 39
	/// once it reaches 0.
	/// </summary>
	private int carindex;

	
	public virtual void Start () {
		checkAndInstantiateTrafficCarsPrefabs();
		checkAndSetCarInitialIndex();
		createFirstTrafficCars();
		
	}

	public virtual void createFirstTrafficCars()
	{
		// All three start on the center axis, at z 140, 210 and 280, because 210 is added to each
		// given position.
		createNewTraffic(center_Axis, -70);
		createNewTraffic(center_Axis, 0);
		createNewTraffic(center_Axis, 70);
	}

	public virtual void createNewTraffic(float track_pos, float currentTrafficPosition)
	{

		createTrafficCar(track_pos, currentTrafficPosition);
		
	}
	
	public virtual void createTrafficCar(float track_pos, float currentTrafficPosition)
	{
		
		trafficCount++;
		// Example: with carindex 0 it becomes 40 and then 39, so slot 39 is reused. With a random
		// start of 5, the three opening spawns take slots 4, 3 and 2.
		if(carindex <= 0)
			carindex = trafficCars_GO.Length;
		
		carindex--;
		int trafid = carindex;
		
		float distance = checkAndGetNewTrafficDistance(currentTrafficPosition);
		
		Vector3 trafficpos = new Vector3(track_pos,
		                                		   track_y,
		                                 		   distance);
		
		GameObject trafficCar = trafficCars_GO[trafid];
		
		trafficCar.gameObject.SetActive(true);
		trafficCar.transform.position = trafficpos;
		// Clears any tilt left over from the car's previous use before it is reactivated on the
		// road.
		trafficCar.gameObject.GetComponent<Rigidbody>().rotation = Quaternion.identity;

		checkAndUpdateTrafficCarProperties(trafficCar, track_pos, distance);
		

	}

	public virtual int checkAndGetMovable()
	{

		// Returns 1 on every seventh spawn count; for example, trafficCount 14 gives 1 and 15
		// gives 0.
		if(trafficCount %7 == 0)
			return 1;
		else
			return 0;
			
	}

	public virtual void createExtraTraffic(float distance_temp, float track)
	{

		trafficCount++;
		if(carindex <= 0)
			carindex = trafficCars_GO.Length;
		
		carindex--;
		int trafid = carindex;
		
		float distance = checkAndGetExtraTrafficDistance(distance_temp);
		
		Vector3 trafficpos = new Vector3(track,
		                                 track_y,
		                                 distance);
		
		GameObject trafficCar = trafficCars_GO[trafid];
		
		trafficCar.gameObject.SetActive(true);
		trafficCar.transform.position = trafficpos;
		trafficCar.gameObject.GetComponent<Rigidbody>().rotation = Quaternion.identity;
		
		checkAndUpdateExtraTrafficCarProperties(trafficCar, track);

	}

	public virtual void checkAndInstantiateTrafficCarsPrefabs()
	{
		for(int i = 0; i<trafficCars_Prefabs.Length; i++)
		{
			// Each prefab is instantiated once and stored inactive, to be switched on later by a
			// spawn.
			trafficCars_GO[i] = (GameObject)Instantiate(trafficCars_Prefabs[i], Vector3.zero, Quaternion.identity);
			trafficCars_GO[i].SetActive(false);
		}
	}

	public virtual void checkAndSetCarInitialIndex()
	{

		// Integer Range excludes the upper bound, so the start is 0 to 29 and the first spawn
		// takes slot 0 to 28, or slot 39 when the start is 0.
		carindex = UnityEngine.Random.Range(0, 30);
			
	}

	public virtual float checkAndGetNewTrafficDistance(float currentTrafficPos)
	{
		// New traffic appears 210 units ahead of the given z.
		return currentTrafficPos + 210;
	}
	
	public virtual float checkAndGetExtraTrafficDistance(float distance_temp)
	{
		// Extra traffic appears only 30 units ahead, so it is much closer than a regular spawn.
		return distance_temp + 30;
	}

	/// <summary>
	/// Resets the car's TrafficScript to the new lane, clears its spawn-ahead flag and rotation,
	/// and then calls updateNewValues so the script picks up these values. The distance parameter
	/// is not used.
	/// </summary>
	public virtual void checkAndUpdateTrafficCarProperties(GameObject trafficCar, float track_pos, float distance)
	{

		TrafficScript trafficCar_Script = (TrafficScript)trafficCar.GetComponent("TrafficScript");
		
		trafficCar_Script.currentTrack_Axis = track_pos;
		trafficCar_Script.createNewTrafficFront = false;
		trafficCar_Script.rotation_traffic = Quaternion.Euler(0, 0, 0);		
		trafficCar_Script.updateNewValues();
		
	}
	
	public virtual void checkAndUpdateExtraTrafficCarProperties(GameObject trafficCar, float track_pos)
	{
		
		TrafficScript trafficCar_Script = (TrafficScript)trafficCar.GetComponent("TrafficScript");
		
		trafficCar_Script.currentTrack_Axis = track_pos;
		trafficCar_Script.createNewTrafficFront = false;
		trafficCar_Script.rotation_traffic = Quaternion.Euler(0, 0, 0);
		trafficCar_Script.updateNewValues();
		
	}

}
