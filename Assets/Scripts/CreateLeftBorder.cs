/*
 * Lines up 20 left-border pieces along the road at start, placing each one 0.1 units further along
 * z than the last.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateLeftBorder : MonoBehaviour {
	
	public float borderlength;
	public Vector3 newpos;
	public GameObject leftBorder;



	public virtual void Start() {
		
		borderlength = 0.1f;
		// The first piece lands at z -5.024851 because createNewLeftBorder adds the step before it
		// instantiates, and the twentieth lands at -3.124851.
		newpos = new Vector3(52.24104f, -0.1545969f, -5.124851f);
		
		for (int i = 0; i < 20; i++)
			createNewLeftBorder();
		
	}
	
	public virtual void createNewLeftBorder() {
		
		newpos.z = newpos.z + borderlength; 
		
		Instantiate(leftBorder, newpos, Quaternion.Euler(0,0,0));
		
	}
}
