/*
 * Moves roadside scenery pieces along the track in 90-unit blocks. The pieces are taken from a
 * fixed pool instead of being created each time. The blocks run in a cycle of five: four stone
 * pieces from pool slots 0 to 3, then one of four buildings chosen at random. Each chosen object
 * is moved to the next block and activated. Start builds the pool and places three blocks.
 * DestroyBridgeOnCarPass calls createNewTerrian each time a block falls behind the camera, which
 * keeps the scenery running ahead of the player.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateTerrian_MyScript : MonoBehaviour {

	
	
	public float borderlength;
	private Vector3 newpos;
	public int terrianCount;
	public int envpos = 1;
	public GameObject startTunnel;
	
	public GameObject[] environmentObjects;
	
	private GameObject[] stones_Env_Pooled = new GameObject[6]; 
	private GameObject dinner_Env_Pooled, motelOffice_Env_Pooled, gasStation_Env_Pooled, motel_Env_Pooled;
	
	private GameObject temp_Environment;
	
	private int tunnel_env_index;
	

	
	
	public virtual void Start() {
		
		borderlength = 90;
		// The first block is at z 55.255. Start's three calls fill z 55.255, 145.255 and 235.255
		// with stone slots 0, 1 and 2.
		newpos = new Vector3(52.97629f, -1.455f, 55.255f);
		
		intitializeEnvironment();
		
		for (int i = 0; i < 3; i++)
		{
			createNewTerrian();			
		}
		
	}
	
	/// <summary>
	/// Needs at least five entries in environmentObjects: index 0 is stone, and indices 1 to 4 are
	/// the buildings, each instantiated once and kept inactive.
	/// </summary>
	public virtual void intitializeEnvironment() {
		
		
		GameObject stone_obj = null;
		
		for (int i = 0; i < 6; i++)
		{
			
			stone_obj = (GameObject)Instantiate(environmentObjects[0], newpos, Quaternion.Euler(0,180,0));
			stone_obj.SetActive(false);
			stones_Env_Pooled[i] = stone_obj;
			
			
		}
				
		dinner_Env_Pooled = (GameObject)Instantiate(environmentObjects[1], newpos, Quaternion.Euler(0,180,0));
		dinner_Env_Pooled.SetActive(false);
		
		motelOffice_Env_Pooled = (GameObject)Instantiate(environmentObjects[2], newpos, Quaternion.Euler(0,180,0));
		motelOffice_Env_Pooled.SetActive(false);
		
		gasStation_Env_Pooled = (GameObject)Instantiate(environmentObjects[3], newpos, Quaternion.Euler(0,180,0));
		gasStation_Env_Pooled.SetActive(false);
		
		motel_Env_Pooled = (GameObject)Instantiate(environmentObjects[4], newpos, Quaternion.Euler(0,180,0));
		motel_Env_Pooled.SetActive(false);

	}
	
	public virtual void createNewTerrian() {
		
		terrianCount++;
		
		createDefaultTerrian();
		
		// The position advances after placement, so the next block goes 90 units further on.
		newpos.z = newpos.z + borderlength;
		
	}
	
	
	public virtual void createDefaultTerrian ()
	{
		
		// Because pooled objects are reused, placing stone slot 0 again in a later cycle moves the
		// same instance forward instead of adding a copy.
		if(tunnel_env_index == 0)
		{
			tunnel_env_index = 1;
			temp_Environment = stones_Env_Pooled[0];
			
		}else if(tunnel_env_index == 1)
		{
			tunnel_env_index = 2;
			temp_Environment = stones_Env_Pooled[1];
			
		}else if(tunnel_env_index == 2)
		{
			tunnel_env_index = 3;
			temp_Environment = stones_Env_Pooled[2];
			
		}else if(tunnel_env_index == 3)
		{
			tunnel_env_index = 4;
			temp_Environment = stones_Env_Pooled[3];
			
		}else if(tunnel_env_index == 4)
		{
			tunnel_env_index = 0;
			temp_Environment = getRandomTerrian();
		}
		
		
		temp_Environment.transform.position = newpos;
		temp_Environment.SetActive(true);
		
	}
	
	
	
	public virtual GameObject getRandomTerrian ()
	{
		// Integer Range(0,4) gives 0 to 3, so one of the four branches always matches.
		int rand_val = UnityEngine.Random.Range(0,4);
		
		if(rand_val == 0)
			return dinner_Env_Pooled;
		else if(rand_val == 1)
			return motelOffice_Env_Pooled;
		else if(rand_val == 2)
			return gasStation_Env_Pooled;
		else if(rand_val == 3)
			return motel_Env_Pooled;
		
		return null;
	}	
}
