/*
 * Sets the assigned vehicle script's swipeDetected flag whenever a collider tagged Zombie enters
 * this trigger.
 */
using UnityEngine;

public class CheckZombieAttacked_Script : MonoBehaviour
{
    public VehicleController_MyScript vehicleScript;

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Zombie")
        {
            this.vehicleScript.swipeDetected = true;
        }
    }
}
