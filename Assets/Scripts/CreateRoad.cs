/*
 * Builds the opening stretch of road from nine 10-unit segments. Each segment's
 * DestroyRoadOnCarPass script is given the material that matches the saved Atmosphere preference.
 */
using UnityEngine;
using System;

[Serializable]
public  class CreateRoad : MonoBehaviour  {
	
	public float roadlength;
	private Vector3 newpos;
	public GameObject road;

	public Material snowroad_material,desertroad_material,nightroad_material,cementroad_material;

	public string gameMode;

	public virtual void Start() {
		
		// If Atmosphere was never saved, the road uses the Day, cement, material.
		gameMode = PlayerPrefs.GetString("Atmosphere", "Day");

		roadlength = 10;
		// The first segment lands at z -25.461334 and the ninth at 54.538666, because 10 is added
		// before each instantiate.
		newpos = new Vector3(53, -1.41f, -35.461334f);
		
		for (int i = 0; i < 9; i++)
			createNewRoad();
		
	}


	public virtual void createNewRoad() {
		
		newpos.z = newpos.z + roadlength; 
		
		GameObject newroadobj =	(GameObject)Instantiate(road, newpos, Quaternion.identity);

		// Each road prefab must carry DestroyRoadOnCarPass, or the next line fails on a null
		// script.
		DestroyRoadOnCarPass roadDestroy_script = (DestroyRoadOnCarPass)newroadobj.GetComponent("DestroyRoadOnCarPass");

		roadDestroy_script.roadMaterial = getRoadMaterial();
		
	}

	public virtual Material getRoadMaterial()
	{

		if(gameMode == "Snow"){

			return snowroad_material;
			
		}else if(gameMode == "Desert")
		{
			return desertroad_material;
			
		}else if(gameMode == "Day")
		{
			return cementroad_material;
			
		}else
		{
			return nightroad_material;
		}
		
	}


}
