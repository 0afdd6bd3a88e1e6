/*
 * On each enable, resets the local position to the origin, then slides the object right 12 units
 * per frame until x reaches 900, which takes 75 frames and is not scaled by frame time.
 */
using UnityEngine;

public class HomeScreen_CenterAnim : MonoBehaviour {
	
	Transform homeTransform_GO;
	public Vector3 tempPosition;
	float X_Axis;
	// Use this for initialization
	void OnEnable () {
		
		homeTransform_GO = this.gameObject.transform;
		tempPosition = new Vector3(0.0f,0.0f,0.0f);
		homeTransform_GO.localPosition = tempPosition;
		X_Axis = 900.0f;

	}
	
	// Update is called once per frame
	void Update () {

		if (tempPosition.x < X_Axis) {
			
			tempPosition.x += 12.0f;
			homeTransform_GO.localPosition = tempPosition;
			
		} 
	}
	
	
}
