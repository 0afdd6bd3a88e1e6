/*
 * On start, calls showGameOver_GO on the shared car-control instance to show the game-over window.
 * The gameOver_GO field is not read here.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateNewGameOverWindow_Script : MonoBehaviour {


	
	public GameObject gameOver_GO;

	public virtual void  Start (){
		
		CarControl_MyScript.carControl_Instance.showGameOver_GO();
		
		
	}



}
