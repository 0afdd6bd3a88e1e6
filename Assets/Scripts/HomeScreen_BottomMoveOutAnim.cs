using UnityEngine;

public class HomeScreen_BottomMoveOutAnim : MonoBehaviour {

	Vector3 bottomPosition;
	// Use this for initialization
	void Start () {

		bottomPosition =this.gameObject.transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Moves down 3 units every frame without end, so speed depends on frame rate.
		bottomPosition.y -=3f;
		this.gameObject.transform.position = bottomPosition;
	
	}

}
