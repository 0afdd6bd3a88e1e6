using UnityEngine;
using System;

/// <summary>
/// Shows and hides the garage's toast, a GUIText on this object.
/// </summary>
[Serializable]
public class ShowOrHideToastMessage : MonoBehaviour {

	public virtual void showMessage (){
		GetComponent<GUIText>().enabled = true;
	}

	public virtual void hideMessage (){
		GetComponent<GUIText>().enabled = false;
	}
}
