/*
 * While multiplayer_GO is active and the host panel is not, draws host and join image buttons side
 * by side near screen center, and each press activates its matching panel. Activating the host
 * panel hides both buttons, but activating the join panel does not.
 */
using UnityEngine;

public class SelectHostOptions_Script : MonoBehaviour {

	public Texture2D select_host, select_join;
	
	public float btnwidth;
	public float top_offset;
	public float host_left_offset;
	public float join_left_offset;
	
	public GameObject hostclicked;
	public GameObject joinclicked;
	public GameObject multiplayer_GO;

	void Start () {
	
		// Integer division. For example, on 1200×800, btnwidth is 200, the top is 200, host x is
		// 400 and join x is 600, so the two squares touch edge to edge.
		btnwidth = Screen.width / 6;
		
		top_offset = (Screen.height/2) - btnwidth;
		
		host_left_offset = (Screen.width/2) - (btnwidth/2) - btnwidth/2;
		join_left_offset = (Screen.width/2) + (btnwidth/2) - btnwidth/2;
	}
	
	void hostGameClicked(){
		hostclicked.SetActive (true);
	}
	
	void joinGameClicked(){
		joinclicked.SetActive (true);
	}
	
	void OnGUI() {
		
		GUI.backgroundColor = Color.clear;

			if(multiplayer_GO != null && multiplayer_GO.activeInHierarchy == true && hostclicked.activeInHierarchy == false) {
				
				if(GUI.Button(new Rect(host_left_offset,top_offset,btnwidth,btnwidth), select_host)) {
					hostGameClicked();
				}
				
				if(GUI.Button(new Rect(join_left_offset,top_offset,btnwidth,btnwidth), select_join)) {
					joinGameClicked();
				}	
			}		
	}
}
