/*
 * Turns finger flicks into lane changes. For each touch, Began records the start time and
 * position, and Canceled voids the gesture. On Ended, it calls vehicle_Script.SwipeDetected with
 * "RightSwipe" or "LeftSwipe" when the flick was quick, long enough and mostly horizontal. Mostly
 * vertical flicks are dropped.
 */
using UnityEngine;

public class SwipeDetect_Script : MonoBehaviour {

	public VehicleController_MyScript vehicle_Script;
	
	/// <summary>
	/// Shared by all touches, so with several fingers the latest Began overwrites the earlier
	/// start.
	/// </summary>
	private Vector2 fingerStartPos = Vector2.zero;
	private float fingerStartTime;
	
	/// <summary>
	/// Units are screen pixels and seconds: a swipe must travel more than 50 pixels in under half a
	/// second.
	/// </summary>
	private float minSwipeDist = 50.0f;
	private float maxSwipeTime = 0.5f;
	
	private bool isSwipe;

	private string RIGHT_SWIPE = "RightSwipe";
	private string LEFT_SWIPE = "LeftSwipe";

	void Update() {

		if (Input.touchCount > 0) {
			
			foreach (var touch in Input.touches) {
				switch (touch.phase) {
				case TouchPhase.Began :
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
					break;
					
				case TouchPhase.Canceled :
					isSwipe = false;
					break;
					
				case TouchPhase.Ended :
					
					float gestureTime = Time.time - fingerStartTime;
					float gestureDist = (touch.position - fingerStartPos).magnitude;

					if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist) {
						
						Vector2 direction = touch.position - fingerStartPos;
						
						Vector2 swipeType = Vector2.zero;
						
						// The dominant axis wins. For example, direction (120, −40) gives (1, 0),
						// a right swipe, while (30, 90) gives (0, 1) and is ignored.
						if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) {
							swipeType = Vector2.right * Mathf.Sign(direction.x);
						} else {
							swipeType = Vector2.up * Mathf.Sign(direction.y);
						}

						// if horizaontal swipe detected, then return LEFT or Right Swipe
						if(swipeType.x != 0.0f) {
							if(swipeType.x > 0.0f) {
								vehicle_Script.SwipeDetected(RIGHT_SWIPE);
							} else {
								vehicle_Script.SwipeDetected(LEFT_SWIPE);
							}
						}
					}
					break;
				}
			}
		}
	}	
}
