/*
 * Draws the same bottom-right screenshot button for Android and, when it is pressed, shows a short
 * toast and lets the share component on the object tagged "AndroidShareImageAndText" capture and
 * share the screen. That tagged object must exist when Start runs, or the first press fails.
 */
using UnityEngine;
using System.Collections;

public class ScreenShot_Script : MonoBehaviour {

	public Texture screenshot_img;
	public GameObject shareimage_obj;
	private AndroidSocialNativeExample androidshare_script;

	// Use this for initialization
	void Start () {

		shareimage_obj = GameObject.FindGameObjectWithTag ("AndroidShareImageAndText");
		androidshare_script = shareimage_obj.GetComponent<AndroidSocialNativeExample> ();
	
	}
	
	void OnGUI() {
		GUI.backgroundColor = Color.clear;
			
			int img_size = (int)(Screen.height*0.2);
			
			if (GUI.Button(new Rect(Screen.width-img_size,Screen.height-img_size,img_size,img_size), screenshot_img)){
			
			AndroidToast.ShowToastNotification( "Capturing Screenshot, Please wait....", 1);
				androidshare_script.ShareScreehshot();
			}
		
	}

	IEnumerator pause (){
		yield return new WaitForSeconds (3f);
	}	
}
