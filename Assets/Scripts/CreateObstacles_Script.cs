/*
 * Manages pooled road obstacles in the same way as the traffic spawner. Prefabs are instantiated
 * once and kept inactive in a 40-slot array, and each spawn reuses the next slot counting down,
 * moves it to a lane x and z, and resets its ObstacleScript. Start is a coroutine: it may wait one
 * second for the car-control singleton before placing the first three obstacles. Regular spawns go
 * 300 units past the given z, and extra spawns go 50 units past.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public  class CreateObstacles_Script : MonoBehaviour  {
	
	private GameObject[] obstacles_GO = new GameObject[40];
	public GameObject[] obstacles_Prefabs;
	
	public int obstacleCount = 1;		
	/// <summary>
	/// Lane centers for obstacles. They differ from the traffic lane values, and only track2_x is
	/// used here.
	/// </summary>
	private float track1_x = 49.4f, track2_x = 52.9f, track3_x = 56.5f, track_y = -1.35f;
	
	
	private int obstacleindex;
	
	
	public virtual IEnumerator Start () {
		checkAndInstantiateObstacleCarsPrefabs();
		checkAndSetCarInitialIndex();

		// The wait happens only once. If the singleton is still null after one second, the first
		// obstacles are created anyway.
		if(CarControl_MyScript.carControl_Instance == null)
			yield return new WaitForSeconds(1);
		createFirstObstacles();
		
	}
	
	public virtual void createFirstObstacles()
	{
		// Places the opening obstacles in the middle lane at z 300, 400 and 500.
		createNewObstacle(track2_x, 0);
		createNewObstacle(track2_x, 100);
		createNewObstacle(track2_x, 200);
	}

	public virtual void createNewObstacle(float track_pos, float currentobstaclePosition)
	{
		
		createObstacle(track_pos, currentobstaclePosition);
		
	}
	
	public virtual void createObstacle(float track_pos, float currentobstaclePosition)
	{
		
		obstacleCount++;
		// Wraps the same way as traffic: from 0 to slot 39, then counts down.
		if(obstacleindex <= 0)
			obstacleindex = obstacles_GO.Length;
		
		obstacleindex--;
		int obsid = obstacleindex;
		
		float distance = checkAndGetNewobstacleDistance(currentobstaclePosition);
		
		Vector3 obstaclepos = checkAndGetNewobstaclePosition(track_pos,
		                                 					 track_y,
		                                 					 distance);
		
		GameObject obstacle = obstacles_GO[obsid];
		
		obstacle.gameObject.SetActive(true);
		obstacle.transform.position = obstaclepos;
		obstacle.gameObject.GetComponent<Rigidbody>().rotation = Quaternion.identity;
		
		checkAndUpdateobstacleCarProperties(obstacle, track_pos, distance, currentobstaclePosition);
		
		
	}
	
	public virtual void createExtraobstacle(float distance_temp, float track, float currentobstaclePosition)
	{
		
		obstacleCount++;
		if(obstacleindex <= 0)
			obstacleindex = obstacles_GO.Length;
		
		obstacleindex--;
		int obsid = obstacleindex;
		
		// Adds 50 to distance_temp. The currentobstaclePosition argument does not change the
		// result.
		float distance = checkAndGetExtraobstacleDistance(distance_temp, currentobstaclePosition);

		// Uses the plain position builder, so the extra obstacle's z is not offset by the player's
		// position.
		Vector3 obstaclepos = checkAndGetNewobstaclePosition(track,
		                                 track_y,
		                                 distance);
		
		GameObject obstacle = obstacles_GO[obsid];
		
		obstacle.gameObject.SetActive(true);
		obstacle.transform.position = obstaclepos;
		obstacle.gameObject.GetComponent<Rigidbody>().rotation = Quaternion.identity;
		
		checkAndUpdateExtraobstacleCarProperties(obstacle, track);
		
	}
	
	public virtual void checkAndInstantiateObstacleCarsPrefabs()
	{
		for(int i = 0; i<obstacles_Prefabs.Length; i++)
		{
			obstacles_GO[i] = (GameObject)Instantiate(obstacles_Prefabs[i], Vector3.zero, Quaternion.identity);
			obstacles_GO[i].SetActive(false);
		}
	}
	
	public virtual void checkAndSetCarInitialIndex()
	{
		
		// Random start from 0 to 9, so the first spawns take the low slots, or slot 39 when the
		// start is 0.
		obstacleindex = UnityEngine.Random.Range(0,10);
		
	}
	
	public virtual float checkAndGetNewobstacleDistance(float currentobstaclePos)
	{
		return currentobstaclePos + 300;
	}
	
	public virtual Vector3 checkAndGetNewobstaclePosition(float track_pos, float track_y, float distance)
	{
		return new Vector3(track_pos, track_y, distance);
	}
	
	public virtual float checkAndGetExtraobstacleDistance(float distance_temp, float currentobstaclePosition)
	{
		return distance_temp + 50;
	}
	
	public virtual Vector3 checkAndGetNewExtraobstaclePosition(float track_pos, float track_y, float distance)
	{
		// Adds the player car's z to the distance, which makes the result relative to the player
		// and needs the car-control singleton.
		return new Vector3(track_pos, track_y, distance + CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z);
	}
	
	/// <summary>
	/// Sets only the lane and the spawn-ahead flag on the ObstacleScript; distance and
	/// currentobstaclePosition are not used.
	/// </summary>
	public virtual void checkAndUpdateobstacleCarProperties(GameObject obstacle, float track_pos, float distance, float currentobstaclePosition)
	{
		
		ObstacleScript obstacle_Script = (ObstacleScript)obstacle.GetComponent("ObstacleScript");
		
		obstacle_Script.currentTrack_Axis = track_pos;
		obstacle_Script.createNewobstacleFront = false;
	}
	
	public virtual void checkAndUpdateExtraobstacleCarProperties(GameObject obstacle, float track_pos)
	{
		
		ObstacleScript obstacle_Script = (ObstacleScript)obstacle.GetComponent("ObstacleScript");
		
		obstacle_Script.currentTrack_Axis = track_pos;
		obstacle_Script.createNewobstacleFront = false;
	}
}
