using UnityEngine;
using System;

/// <summary>
/// One traffic car of the CreateNewTrafficObject pool: it drives ahead in its lane, asks for the next
/// car ahead once the player comes within 600, counts as overtaken when the player passes it, and
/// hides itself for the pool once 50 behind the player.
/// </summary>
[Serializable]
public class TrafficScript : MonoBehaviour {

	public float currentTrack_Axis;
	public bool createNewTrafficFront;
	public Quaternion rotation_traffic;
	public int minSpeed = 10, maxSpeed = 20;
	public float trafficSpeed;
	public bool overtaken;
	private float[] tracks = new float[] { 39.75f, 45.25f, 50.25f, 55.75f };

	public virtual void updateNewValues (){
		trafficSpeed = UnityEngine.Random.Range(minSpeed, maxSpeed + 1);
		overtaken = false;
		transform.rotation = rotation_traffic;
		GetComponent<Rigidbody>().velocity = new Vector3(0, 0, trafficSpeed);
	}

	public virtual void Update (){
		CarControl_MyScript carControl = CarControl_MyScript.carControl_Instance;
		if (carControl == null)
			return;
		float playerZ = carControl.playerCar_Transform.position.z;
		float trafficZ = transform.position.z;

		if (playerZ + 600 > trafficZ && !createNewTrafficFront) {
			createNewTrafficFront = true;
			GameObject createScript_GO = GameObject.FindGameObjectWithTag("CreateTraffic");
			CreateNewTrafficObject createTraffic_Script = (CreateNewTrafficObject)createScript_GO.GetComponent("CreateNewTrafficObject");
			createTraffic_Script.createNewTraffic(tracks[UnityEngine.Random.Range(0, tracks.Length)], trafficZ);
		}

		if (!overtaken && playerZ > trafficZ) {
			overtaken = true;
			if (carControl.mainScoreBoard_Script != null)
				carControl.mainScoreBoard_Script.addOvertakeScore();
		}

		if (playerZ > trafficZ + 50)
			gameObject.SetActive(false);
	}
}
