/*
 * Randomly turns this object and lowers it by 0 to 19 units on Awake, then enables gravity once it
 * is less than 1000 units ahead of the car named papa.
 */
using UnityEngine;

public class FallingObject : MonoBehaviour {
    GameObject papa;
	void Awake () {
        papa = GameObject.Find("papa");
        transform.rotation = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
        transform.position = new Vector3(transform.position.x, transform.position.y - Random.Range(0, 20), transform.position.z);
    }
	void Update () {
        if(transform.position.z - papa.transform.position.z < 1000)
        {
            gameObject.GetComponent<Rigidbody>().useGravity = true;
        }
	}
}
