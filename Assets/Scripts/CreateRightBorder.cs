/*
 * Lines up 20 right-border pieces at start in 0.1-unit steps along z, each turned 180 degrees
 * about y to face the opposite side from the left border.
 */
using UnityEngine;
using System;

[Serializable]
public  class CreateRightBorder : MonoBehaviour  {



	public float borderlength;
	public Vector3 newpos;
	public GameObject rightBorder;
	

	
	public virtual void Start() {
		
		borderlength = 0.1f;
		// The first piece sits at z -5.514376 because the step is added before each instantiate.
		newpos = new Vector3(52.32747f, -0.1545969f, -5.614376f);
		
		for (int i = 0; i < 20; i++)
			createNewRightBorder();
		

	}
	

	public virtual void createNewRightBorder() {
		
		newpos.z = newpos.z + borderlength; 
		
		Instantiate(rightBorder, newpos, Quaternion.Euler(0,180,0));
		
	}
	
}
