/*
 * Destroys its own GameObject one second after it starts.
 */
using UnityEngine;
using System;

[Serializable]
public class DestroyAfterOneSecond : MonoBehaviour {

	public virtual void  Start (){
		
		Destroy(this.gameObject, 1.0f);
		
	}
}
