using UnityEngine;

public class LoadingScreen_Script : MonoBehaviour {

	void Start () {
		// Every screen saves its target under LoadLevel before it opens this scene.
		Application.LoadLevel (PlayerPrefs.GetString ("LoadLevel", "HomeScreen"));
	}
}
