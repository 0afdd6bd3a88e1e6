/*
 * Places terrain strips in 0.5-unit steps along z. Every tenth strip is replaced by three water
 * pieces, which take up three steps. Start places the first three strips.
 */
using UnityEngine;
using System;

[Serializable]
public  class CreateTerrian : MonoBehaviour  {

	public float borderlength;
	public Vector3 newpos;
	public GameObject terrian, terrian_grass, water;

	public int terrians_count;
	
	

	
	public virtual void Start() {
		
		terrians_count = 1;

		borderlength = 0.5f;
		newpos = new Vector3(52.28833f, 0, -4.755f);
		
		for (int i = 0; i < 3; i++)
			createNewTerrian();
		
		
	}
	
	public virtual void createNewTerrian() {

		// The count starts at 1 and is incremented before the check, so Start's three calls see 2,
		// 3 and 4 and place only grass. The first water run comes on the ninth call overall.
		terrians_count++;

		if(terrians_count%10 == 0)
		{
			Instantiate(water, newpos, Quaternion.identity);
			
			
			// Each water piece moves the position on by one step, so together with the final step
			// a water run takes 1.5 units of z against 0.5 for grass.
			newpos.z = newpos.z + borderlength; 
			
			Instantiate(water, newpos, Quaternion.identity);
			
			
			newpos.z = newpos.z + borderlength; 
			
			Instantiate(water, newpos, Quaternion.identity);
		}else
		{
			Instantiate(terrian_grass, newpos, Quaternion.identity);
		}
		
		
		newpos.z = newpos.z + borderlength; 
		
	}
}
