/*
 * While the car named papa stays in this trigger, sets the Controller's rt and lf flags and their
 * rtf and lff values to 1.2, according to the car's x offset from the slick.
 */
using UnityEngine;

public class OilSlick : MonoBehaviour {
	void Start () {
		
	}
	
	
	void Update () {
		
	}
    void OnTriggerStay(Collider col)
    {
        if(col.gameObject.name == "papa")
        {
            // An offset within ±3.3 sets both sides: a slick at x 0 and a car at x 2 give -2.
            if(transform.position.x-col.gameObject.transform.position.x<3.3f && transform.position.x - col.gameObject.transform.position.x > -3.3f)
            {
                col.gameObject.GetComponent<Controller>().rt = true;
                col.gameObject.GetComponent<Controller>().lf = true;
                col.gameObject.GetComponent<Controller>().lff = 1.2f;
                col.gameObject.GetComponent<Controller>().rtf = 1.2f;
            }
            else
            {
                // Outside that band, a slick at x 0 and a car at x 5 give -5, so only lf is set.
                if(transform.position.x - col.gameObject.transform.position.x<0f)
                {
                    col.gameObject.GetComponent<Controller>().lf = true;
                    col.gameObject.GetComponent<Controller>().lff = 1.2f;
                }
                else
                {
                    col.gameObject.GetComponent<Controller>().rt = true;
                    col.gameObject.GetComponent<Controller>().rtf = 1.2f;
                }
            }
        }
    }
}
