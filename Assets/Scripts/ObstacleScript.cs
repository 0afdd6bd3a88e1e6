using UnityEngine;
using System;

/// <summary>
/// One obstacle of the CreateObstacles_Script pool (tagged CreateObstacles): it asks for the next
/// obstacle ahead once the player comes within 600, and hides itself once 50 behind the player.
/// </summary>
[Serializable]
public class ObstacleScript : MonoBehaviour {

	public float currentTrack_Axis;
	public bool createNewobstacleFront;
	private float[] tracks = new float[] { 49.4f, 52.9f, 56.5f };

	public virtual void Update (){
		CarControl_MyScript carControl = CarControl_MyScript.carControl_Instance;
		if (carControl == null)
			return;
		float playerZ = carControl.playerCar_Transform.position.z;
		float obstacleZ = transform.position.z;

		if (playerZ + 600 > obstacleZ && !createNewobstacleFront) {
			createNewobstacleFront = true;
			GameObject createScript_GO = GameObject.FindGameObjectWithTag("CreateObstacles");
			CreateObstacles_Script createObstacles_Script = (CreateObstacles_Script)createScript_GO.GetComponent("CreateObstacles_Script");
			createObstacles_Script.createNewObstacle(tracks[UnityEngine.Random.Range(0, tracks.Length)], obstacleZ);
		}

		if (playerZ > obstacleZ + 50)
			gameObject.SetActive(false);
	}
}
