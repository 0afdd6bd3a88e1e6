using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// A full-screen overlay: fadeOutCanvas darkens the screen, fadeInCanvas clears it, each over
/// 1 / fadeSpeed seconds.
/// </summary>
[Serializable]
public class FadingCanvasScript : MonoBehaviour {

	public Image fade_Image;
	public float fadeSpeed = 2f;
	public float targetAlpha;

	public virtual void Update (){
		Color c = fade_Image.color;
		if (c.a < targetAlpha)
			c.a = Mathf.Clamp01(c.a + fadeSpeed * Time.deltaTime);
		else if (c.a > targetAlpha)
			c.a = Mathf.Clamp01(c.a - fadeSpeed * Time.deltaTime);
		fade_Image.color = c;
	}

	public virtual void fadeOutCanvas (){
		targetAlpha = 1f;
	}

	public virtual void fadeInCanvas (){
		targetAlpha = 0f;
	}
}
