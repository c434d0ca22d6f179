/*
 * Hides this mesh at Start and shows it for good once the car named papa is less than 240 units
 * short of it along z.
 */
using UnityEngine;

public class culling : MonoBehaviour {
    bool shown;
    GameObject pap;
	void Start () {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
	}
	
	void Update () {
        if(pap == null)
        {
            pap = GameObject.Find("papa");
        }
        if(pap.transform.position.z - transform.position.z > -240f && !shown)
        {
            shown = true;
            gameObject.GetComponent<MeshRenderer>().enabled = true;
        }
	}
}
