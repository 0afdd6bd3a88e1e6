/*
 * Localizes its title and, when a language button is pressed, saves that code as DefaultLanguage
 * and sends the loader to the home screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLanguage_Script : MonoBehaviour {

	public Text title;

	public Sprite defaultSprite;
	public Sprite selectedSprite;

	void Start () {	
	
		title.text = Language.Get ("SELECT_LANGUAGE");
	}
	
	/// <summary>
	/// Receives the code from the button; "" + code stores an empty string if code is null.
	/// </summary>
	public void languageSelected(string code){
		
		PlayerPrefs.SetString ("DefaultLanguage", "" + code);
		
		PlayerPrefs.SetString ("LoadLevel", "HomeScreen");
		Application.LoadLevel ("Loading");
	}	
}
