/*
 * Sets up the opponent car from saved preferences. For cars, it swaps the four placeholder wheels
 * for the chosen wheel prefab at a scale looked up per car, and paints the body a random color.
 * For every vehicle, it writes the saved number onto the rear plate and breaks it onto two lines
 * for two particular car indices. The two bike names skip the wheel and paint steps.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public  class CustomizeOppoentCar_Script : MonoBehaviour  {
	
	public GameObject cartierFR, cartierRL, cartierRR, cartierFL;
	public GameObject[] carTiersPrefabs;
	public Material[] carPaints;
	public Renderer carBody_Renderer;
	public Text rearNumberPlate;
	/// <summary>
	/// Wheel scale for each OpponentCarIndex, with 30 entries, so the saved index must be 0 to 29.
	/// </summary>
	private float[] scalefactor_Array = new float[] {
		
		69.40075f, 48.9216f, 49.5734f, 69.40075f, 53.49561f, 48, 72.75648f, 50.46816f, 48.9216f, 
		51.77296f, 69.40075f, 48.9216f, 48.62921f, 48.9216f, 54.16692f, 48.9216f, 54.99483f, 
		48.9216f, 54.47668f, 48.9216f, 69.40075f, 53.47468f, 53.31061f, 48.9216f, 52.62442f, 
		48.9216f, 54.56669f, 48.9216f, 55.89879f, 48.9216f
		
	};


	public virtual void  Start (){
		
		string opponentCar = PlayerPrefs.GetString("OpponentCarName","Shelby_GT500KR_Pro_Touring");
		
		// Bikes keep their own wheels and paint; only the number plate is set for them.
		if(opponentCar != "Vintage_Bike" && opponentCar != "Sports_Bike")
		{
			setCarWheels ();
			
			setBodyPaint();

		}


		setNumberPlate();

	}
	
	public virtual void  setCarWheels (){
		
		int tierIndex = PlayerPrefs.GetInt("OpponentCarTierIndex",0);
		
		int opponentCarIndex = PlayerPrefs.GetInt("OpponentCarIndex",0);
		
		// Example: index 0 gives a scale of 69.40075, applied equally on all three axes.
		float wheelScale = scalefactor_Array[opponentCarIndex];
		
		
		Vector3 fr = cartierFR.transform.localPosition;
		Vector3 rl = cartierRL.transform.localPosition;
		Vector3 rr = cartierRR.transform.localPosition;
		Vector3 fl = cartierFL.transform.localPosition;
		
		// Both local and world positions are read before the Destroy calls below, so the new
		// wheels can take the old wheels' places.
		Vector3 fr_gl = cartierFR.transform.position;
		Vector3 rl_gl = cartierRL.transform.position;
		Vector3 rr_gl = cartierRR.transform.position;
		Vector3 fl_gl = cartierFL.transform.position;
		
		
		
		Destroy(cartierFR.gameObject);
		Destroy(cartierFL.gameObject);
		Destroy(cartierRR.gameObject);
		Destroy(cartierRL.gameObject);
		
		
		// The new wheel is created at the old world position and then parented to this car. Its
		// local position is then set again so it matches the original local offset exactly.
		GameObject fRWheel = (GameObject)Instantiate(carTiersPrefabs[tierIndex], fr_gl, Quaternion.Euler(0,0,0));
		
		fRWheel.transform.parent = this.gameObject.transform;
		
		fRWheel.transform.localScale = new Vector3(wheelScale,wheelScale,wheelScale);
		
		fRWheel.transform.localPosition = fr;
		
		// Both right-side wheels are turned 180 degrees about y and both left-side wheels 0, so
		// each side's wheel faces outward the same way.
		fRWheel.transform.localRotation = Quaternion.Euler(0,180,0);
		
		GameObject rLWheel = (GameObject)Instantiate(carTiersPrefabs[tierIndex], rl_gl, Quaternion.Euler(0,0,0));
		
		rLWheel.transform.parent = this.gameObject.transform;
		
		rLWheel.transform.localScale = new Vector3(wheelScale,wheelScale,wheelScale);
		
		rLWheel.transform.localPosition = rl;
		
		rLWheel.transform.localRotation = Quaternion.Euler(0,0,0);
		
		
		GameObject rRWheel = (GameObject)Instantiate(carTiersPrefabs[tierIndex], rr_gl, Quaternion.Euler(0,0,0));
		
		rRWheel.transform.parent = this.gameObject.transform;
		
		rRWheel.transform.localScale = new Vector3(wheelScale,wheelScale,wheelScale);
		
		rRWheel.transform.localPosition = rr;
		
		rRWheel.transform.localRotation = Quaternion.Euler(0,180,0);
		
		GameObject lFWheel = (GameObject)Instantiate(carTiersPrefabs[tierIndex], fl_gl, Quaternion.Euler(0,0,0));
		
		lFWheel.transform.parent = this.gameObject.transform;
		
		lFWheel.transform.localScale = new Vector3(wheelScale,wheelScale,wheelScale);
		
		lFWheel.transform.localPosition = fl;
		
		lFWheel.transform.localRotation = Quaternion.Euler(0,0,0);
		
		
	}
	
	public virtual void  setBodyPaint (){
		
		// Picks one of the first eight paint materials, index 0 to 7, so carPaints needs at least
		// eight entries.
		carBody_Renderer.material = carPaints[UnityEngine.Random.Range(0,8)];		
		
	}

	public virtual void setNumberPlate (){

		string num = PlayerPrefs.GetString("OpponentCarNumber","AP 29 BB 1144");
		int opponentCarIndex = PlayerPrefs.GetInt("OpponentCarIndex",0);

		// Only car indices 14 and 26 get a two-line plate.
		if(opponentCarIndex == 14 || opponentCarIndex == 26)
			num = getNumberAfterSplit(num);

		rearNumberPlate.text = num;

	}

	/// <summary>
	/// Example: "AP 29 BB 1144" has 13 characters, so it becomes "AP 29 " followed by a line break
	/// and "BB 1144". Strings of six characters or fewer are returned unchanged.
	/// </summary>
	public virtual string getNumberAfterSplit (string num){

		if (num.Length > 6){

			int lettersLeft = num.Length - 6;
			string firstPart = num.Substring(0,6);
			string lastPart = num.Substring(6,lettersLeft);
			num = firstPart + "\n" + lastPart;

		}

		return num;
	}
	
	
}
