// Host part of the race scenes, standing in for the scene's camera rig: keeps the MainCamera behind
// the player car.
using UnityEngine;

namespace Host {

	public class FollowCar : MonoBehaviour {
		public Vector3 offset = new Vector3(0, 4, -10);

		void LateUpdate() {
			CarControl_MyScript car = CarControl_MyScript.carControl_Instance;
			if (car != null && car.playerCar_Transform != null) transform.position = car.playerCar_Transform.position + offset;
		}
	}
}
