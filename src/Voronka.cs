/*
 * Destroys this object once isArmed is set and the car named papa is more than 200 units past it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Voronka : MonoBehaviour {
    GameObject car;
    public bool isArmed;

    void Start () {
        car = GameObject.Find("papa");
	}

    void Update()
    {
        if (car.transform.position.z - transform.position.z > 200 && isArmed)
        {
            Destroy(gameObject);
        }
    }
}
