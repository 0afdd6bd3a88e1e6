using UnityEngine;

public class HomeScreen_TopMoveOutAnim : MonoBehaviour {

	Vector3 topPosition;
	// Use this for initialization
	void Start () {

		topPosition =this.gameObject.transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Moves up 3 units every frame without end, so speed depends on frame rate.
		topPosition.y +=3f;
		this.gameObject.transform.position = topPosition;
	
	}

}
