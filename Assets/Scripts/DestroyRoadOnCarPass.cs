using UnityEngine;
using System;

/// <summary>
/// One road piece: it wears the road material CreateRoad gives it, and once the camera is 40 beyond
/// it, asks CreateRoad (tagged CreateRoad) for the next piece ahead and destroys itself.
/// </summary>
[Serializable]
public class DestroyRoadOnCarPass : MonoBehaviour {

	public Material roadMaterial;
	public GameObject camera_obj;
	public CreateRoad road_script;

	public virtual void Start() {

		GetComponent<Renderer>().material = roadMaterial;
		camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
		GameObject roadCreator = GameObject.FindGameObjectWithTag("CreateRoad");
		road_script = (CreateRoad)roadCreator.GetComponent("CreateRoad");
	}

	public virtual void Update() {

		if(camera_obj.transform.position.z > transform.position.z + 40){
			road_script.createNewRoad();
			Destroy(this.gameObject);
		}
	}
}
