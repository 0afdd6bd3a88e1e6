using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The race score on this object's Text: the distance score plus overtake and blast points. Each
/// overtake in a running combo is worth OVERTAKE_POINTS more than the last, up to the car's
/// MAXOVERTAKE_SCORE.
/// </summary>
[Serializable]
public class MainScoreBoard_MyScript : MonoBehaviour {

	public int normalScore;
	public int overtakeScore;
	public int blastScore;
	public int overtakeCombo;
	public int OVERTAKE_POINTS = 10;
	public int BLAST_POINTS = 100;

	public virtual void AddNormalScore (int score){
		normalScore = score;
		showScore();
	}

	public virtual void addOvertakeScore (){
		overtakeCombo++;
		int points = overtakeCombo * OVERTAKE_POINTS;
		if (points > CarControl_MyScript.carControl_Instance.MAXOVERTAKE_SCORE)
			points = CarControl_MyScript.carControl_Instance.MAXOVERTAKE_SCORE;
		overtakeScore += points;
		showScore();
	}

	/// <summary>
	/// Braking (at the given speed) or a respawn ends the combo; the next overtake starts a new one.
	/// </summary>
	public virtual void resetOvertakeCombo (int speed){
		overtakeCombo = 0;
	}

	public virtual void addPowerUpBlastScore (){
		blastScore += BLAST_POINTS;
		showScore();
	}

	public virtual int getTotalScore (){
		return normalScore + overtakeScore + blastScore;
	}

	void showScore (){
		GetComponent<Text>().text = string.Empty + getTotalScore();
	}
}
