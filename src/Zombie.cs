/*
 * Drives one zombie: while its ragdoll is still kinematic it turns toward the car named papa and
 * walks at it. When the car or a bomb enters its trigger, it plays blood and audio and frees its
 * five ragdoll parts. For the car only, it adds one kill to GlobalGame.zomb, or two while x2 is
 * set. Either way, a zombie more than 130 units behind the car is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
      
public class Zombie : MonoBehaviour {
    public GameObject papa;
    Quaternion Q;
    public GameObject[] ragdollParts = new GameObject[5];
    float removeTimer = 2f;
    public GameObject blood;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // A non-kinematic ragdollParts[1] marks the zombie as already hit.
        if (!ragdollParts[1].GetComponent<Rigidbody>().isKinematic)
        {
            removeTimer -= Time.deltaTime;
            // removeTimer starts at 2, so this runs from the first hit frame, and the zombie is gone
            // about 2 seconds after the hit.
            if (removeTimer < 3f)
            {
                for (int i = 0; i < 5; i++)
                {
                    // Stops the loose parts from colliding with the car.
                    Physics.IgnoreCollision(ragdollParts[i].GetComponent<Collider>(), papa.GetComponent<Collider>());
                }
                if (removeTimer < 0f)
                {
                    Destroy(gameObject);
                }
            }
            if (papa.transform.position.z - transform.position.z > 130f)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            if(papa != null)
            {
                if (papa.transform.position.z - transform.position.z > 130f)
                {
                    Destroy(gameObject);
                }
                if (transform.position.z - papa.transform.position.z < 200)
                {
                    Q = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(transform.position - papa.transform.position), 2f * Time.deltaTime);
                    // LookRotation points forward away from the car, so stepping backward at 3
                    // units per second moves toward it.
                    transform.position -= transform.forward * 3f * Time.deltaTime;
                    transform.rotation = new Quaternion(transform.rotation.x, Q.y, transform.rotation.z, transform.rotation.w);
                }
            }
            else
            {
                papa = GameObject.Find("papa");
            }
        }
	}
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "papa" | col.gameObject.name == "bomb")
        {
            if (col.gameObject.name == "papa")
            {
                if(GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().x2)
                {
                    GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().zomb = GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().zomb + 2;
                }
                else
                {
                    GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().zomb++;
                }
            }
            GameObject.Find("Canvas1").GetComponent<UI>().PlayAudioAtPoint(GameObject.Find("Canvas1").GetComponent<UI>().blood, Random.Range(0.75f, 1.35f), 0.05f);
            blood.GetComponent<ParticleSystem>().Play();
            // Touches indices 0 to 4, so ragdollParts must hold five filled entries.
            for (int i = 0; i < 5; i++)
            {
                ragdollParts[i].GetComponent<Rigidbody>().isKinematic = false;
                ragdollParts[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
    }
}
