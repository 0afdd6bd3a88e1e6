/*
 * Invite-a-friend popup that fills its title and message from localized strings. Its share button
 * appends three store links to the share text and opens the native share sheet on Android or
 * iPhone. Both buttons then hide popup_GO.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectGameTypeFailed_Script : MonoBehaviour {
	
	public Text title;
	public Text message;

	public GameObject popup_GO;
	
	// Use this for initialization
	void Start () {
		
		title.text = Language.Get ("INVITE_FRIEND");
		message.text = Language.Get ("INVITE_FRIEND_MESSAGE");
	}
	
	public void shareButtonClicked(){
		
		string market = "\n Google Play Store \n https://store.example/android/app-racer " +
			"\n IOS App Store \n https://store.example/ios/app-racer " +
				"\n Amazon App Store \n https://store.example/amazon/app-racer ";
	    
	    
	    // On any other platform nothing is shared, but the popup still closes.
	    if (Application.platform == RuntimePlatform.Android) {
	    	AndroidSocialGate.StartShareIntent(Language.Get("GAME_TITLE"), Language.Get("SHARE_MESSAGE") + market, "");
	    }else if(Application.platform == RuntimePlatform.IPhonePlayer) {

			IOSSocialManager.instance.ShareMedia(Language.Get("GAME_TITLE") + ", " + Language.Get("SHARE_MESSAGE") + market);
	    }
	    
		popup_GO.SetActive (false);
	}
	
	public void closeButtonClicked(){
		
		popup_GO.SetActive (false);
	}
}
