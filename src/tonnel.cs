/*
 * On entry, the car named papa has its maxspeedX saved and zeroed and is moved to one of three
 * fixed x positions at y -5.5, keeping its z. On exit, the saved maxspeedX is put back.
 */
using UnityEngine;

public class tonnel : MonoBehaviour {
    int lane;
    float savedMaxSpeedX;
    bool k;
    GameObject l;
 
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "papa")
        {
            // Random.Range(0, 3) gives 0, 1 or 2, one case each.
            lane = Random.Range(0, 3);
            // Enter and exit must pair, since a second entry before the exit would save the zeroed
            // value.
            savedMaxSpeedX = col.gameObject.GetComponent<Controller>().maxspeedX;
            col.gameObject.GetComponent<Controller>().maxspeedX = 0f;
            switch (lane)
            {
                case 0:
                    col.gameObject.transform.position = new Vector3(-11, -5.5f, col.gameObject.transform.position.z);
                    break;
                case 1:
                    col.gameObject.transform.position = new Vector3(64, -5.5f, col.gameObject.transform.position.z);
                    break;
                case 2:
                    col.gameObject.transform.position = new Vector3(-76.7f, -5.5f, col.gameObject.transform.position.z);
                    break;
            }
        }
    }
    void OnTriggerExit (Collider col)
    {
        if(col.gameObject.name == "papa")
        {
            col.gameObject.GetComponent<Controller>().maxspeedX = savedMaxSpeedX;
        }
    }
}
