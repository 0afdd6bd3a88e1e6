/*
 * Puts the given string into the Text on its own object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class UpdateCarNumber : MonoBehaviour {

	public virtual void updateNumber (string number){
		GetComponent<Text>().text = number;
	}
}
