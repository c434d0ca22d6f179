/*
 * Holds the trump flag on the car's Controller while the car named papa stays in this trigger and
 * clears it on exit; the car is found once in Awake.
 */
using UnityEngine;

public class traumplin : MonoBehaviour {
    GameObject car;
	void Awake () {
        car = GameObject.Find("papa");
	}
	
	void Update () {
		
	}
    private void OnTriggerStay(Collider col)
    {
        if(col.gameObject.name == "papa")
        {
            car.GetComponent<Controller>().trump = true;
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "papa")
        {
            car.GetComponent<Controller>().trump = false;
        }
    }
}
