/*
 * Reloads the current scene when the player's collider hits a Traffic-tagged object or an object
 * with one of the listed border, rod, tree, road-block or tyre names.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCollider_MySript :  MonoBehaviour {
	
	public void OnCollisionEnter(Collision theCollision) {
		if(theCollision.gameObject.tag=="Traffic"
		|| theCollision.gameObject.name=="leftBorder" || theCollision.gameObject.name=="rightBorder"
		|| theCollision.gameObject.name=="Border_Rods" || theCollision.gameObject.name=="Center_Rods"
		|| theCollision.gameObject.name=="Tree" || theCollision.gameObject.name=="RoadBlock"
		|| theCollision.gameObject.name=="Tier_Set2" || theCollision.gameObject.name=="Tier_Set1") {
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
