/*
 * Draws a square button with a clear background in the bottom-right corner. Pressing it asks the
 * iOS camera singleton to save a screenshot to the camera roll. After the frame finishes
 * rendering, it also captures the screen into a texture and hands it to the iOS share call with a
 * challenge message. OnImageSaved reports the save result in a dialog and unsubscribes itself.
 */
using UnityEngine;
using System.Collections;

public class ScreenShot_IOS_Script : MonoBehaviour {

	public Texture2D hello_texture;
	public Texture2D darawTexgture;
	public Texture screenshot_img;
	
	private GUIStyle style;
	private GUIStyle style2;
	
	void Awake() {
	}
	
	void OnGUI () {
		
		GUI.backgroundColor = Color.clear;
		
		// Button side is a fifth of screen height; for example, a 1080-high screen gives 216
		// pixels, placed at x = width − 216 and y = 864.
		int img_size = (int)(Screen.height*0.2);
		
		if (GUI.Button(new Rect(Screen.width-img_size,Screen.height-img_size,img_size,img_size), screenshot_img)){
		
			// Subscribing before the save call ensures the completion callback is received.
			ISN_Singleton<IOSCamera>.instance.OnImageSaved +=  OnImageSaved;
			ISN_Singleton<IOSCamera>.instance.SaveScreenshotToCameraRoll();		
			
			StartCoroutine (PostScreenshot ());
		}

	}
	
	void OnImage(IOSImagePickResult result) {
		if(result.IsSucceeded) {
			Destroy(darawTexgture);
			
			darawTexgture = result.image;
			
			
			IOSMessage.Create("Success", "Image Successfully Loaded, Image size: " + result.image.width + "x" + result.image.height);
		} else {
			IOSMessage.Create("Success", "Image Load Failed");
		}
		
		
		ISN_Singleton<IOSCamera>.instance.OnImagePicked -=  OnImage;
	}

	void OnImageSaved(ISN_Result result) {
		// Removing the handler first prevents a later press from reporting this result a second
		// time.
		ISN_Singleton<IOSCamera>.instance.OnImageSaved -=  OnImageSaved;
		
		if(result.IsSucceeded) {
			IOSMessage.Create("Success", "Image Successfully saved to Camera Roll");
		} else {
			IOSMessage.Create("Success", "Image Save Failed");
		}
	}
	
	
	
	
	private void OnUrCheckResultAction(ISN_CheckUrlResult result) {
		if(result.IsSucceeded) {
			IOSMessage.Create("Url Exists", "The " + result.url + " is registred");
		} else {
			IOSMessage.Create("Url Exists", "The " + result.url + " wasn't registred");
		}
	}
	
	

	private IEnumerator PostScreenshot () {
		// ReadPixels needs the frame fully rendered, so the capture waits for the end of the
		// frame.
		yield return new WaitForEndOfFrame ();
		
		int width = Screen.width;
		int height = Screen.height;
		
		// Full-screen RGB24 texture without mipmaps; Apply uploads the read pixels before the
		// texture is shared.
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0,0,width, height), 0, 0);
		tex.Apply ();
		
		IOSSocialManager.instance.ShareMedia("I Challenge you to beat my New HighScore.", tex);
		
		Destroy (tex);
	}
}
