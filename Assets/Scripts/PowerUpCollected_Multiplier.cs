using UnityEngine;

[System.Serializable]
public class PowerUpCollected_Multiplier : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
