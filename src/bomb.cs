/*
 * Drives a falling bomb: while its mesh shows, it drops toward the road during play. On reaching y
 * -6.5 or being hit by the car, it hides the mesh, places an armed Voronka below itself and plays
 * the blast particles and sound. Once hidden, it waits for the particles to finish and destroys
 * itself, plus mainObject when main is set. A car hit takes 35 HP.
 */
using UnityEngine;

public class bomb : MonoBehaviour {
	public GameObject particle, mainObject, voronka;
    bool hitCar;
	public bool main;
	float colliderDelay;
    GameObject Ins;
    Quaternion Q;
	void Update () {
        if (gameObject.GetComponent<MeshRenderer>().enabled)
        {
            if (gameObject.transform.position.y <= -6.5f | hitCar)
            {
                GetComponent<MeshRenderer>().enabled = false;
                if (!hitCar)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0, transform.position.z);
                }
                // Random.Range(0, 4) * 90 gives a y rotation of 0, 90, 180 or 270 degrees.
                Q.eulerAngles = new Vector3(90, Random.Range(0, 4) * 90, 0);
                Ins = Instantiate(voronka, new Vector3(gameObject.transform.position.x, -6.9f, gameObject.transform.position.z), Q);
                Ins.GetComponent<Voronka>().isArmed = true;
                if (!particle.GetComponent<ParticleSystem>().IsAlive())
                {
                    particle.GetComponent<ParticleSystem>().Play();
                    GameObject.Find("Canvas1").GetComponent<UI>().PlayAudioAtPoint(GameObject.Find("Canvas1").GetComponent<UI>().bom, Random.Range(0.85f, 1.15f), 0.17f);
                }
            }
            if (GameObject.Find("Canvas1").GetComponent<UI>().onGame)
            {
                // The step works out to 450·dt down and 150·dt back along z; at dt = 0.02 that is
                // 9 and 3 units.
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - (300 / (1 / Time.deltaTime / 1.5f)), gameObject.transform.position.z - (100 / (1 / Time.deltaTime / 1.5f)));
            }
        }
        else
        {
            // colliderDelay is 0 and is not raised in this class, so the collider goes off on the
            // first hidden frame.
            colliderDelay -= Time.deltaTime;
            if (colliderDelay <= 0f)
            {
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            if (!particle.GetComponent<ParticleSystem>().IsAlive())
            {
                if (main)
                {
                    Destroy(mainObject);
                }
                Destroy(gameObject);
            }
        }
	}
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "papa")
        {
            // Disabling the collider first keeps one bomb from hitting the car twice.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("papa").GetComponent<Controller>().HP = GameObject.Find("papa").GetComponent<Controller>().HP - 35f;
            hitCar = true;
        }
    }
}
