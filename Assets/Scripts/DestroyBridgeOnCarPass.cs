/*
 * Recycles a scenery block after the camera has passed it. When the camera's z goes more than 40
 * units past the block, the block is deactivated and the terrain creator is asked to place the
 * next block ahead. A deactivated block can later be moved and reactivated by that creator.
 */
using UnityEngine;
using System;

[Serializable]
public  class DestroyBridgeOnCarPass : MonoBehaviour  {
	public GameObject camera_obj;

	public CreateTerrian_MyScript terrian_script;

	public virtual void Start() {
		
		camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
		// Requires an object tagged CreateTerrian that carries CreateTerrian_MyScript; without it
		// the next line fails on null.
		GameObject terrianCreator = GameObject.FindGameObjectWithTag("CreateTerrian");
		terrian_script = (CreateTerrian_MyScript)terrianCreator.GetComponent("CreateTerrian_MyScript");
	

	}
	
	public virtual void Update() {	
		
		// Example: a block at z 145 is recycled once the camera passes z 185. Deactivating it
		// stops Update, so createNewTerrian runs once per pass.
		if(camera_obj.transform.position.z > transform.position.z + 40){
			this.gameObject.SetActive(false);
			terrian_script.createNewTerrian();
		}

	}
}
