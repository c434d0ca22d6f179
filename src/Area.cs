/*
 * While the car named papa is inside this trigger, the Main Camera's Game.ar flag is set, and
 * leaving clears it.
 */
using UnityEngine;

public class Area : MonoBehaviour {
	void Start () {
		
	}
	
	
	void Update () {
		
	}
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "papa")
        {
            GameObject.Find("Main Camera").GetComponent<Game>().ar = true;
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "papa")
        {
            GameObject.Find("Main Camera").GetComponent<Game>().ar = false;
        }
    }
}
