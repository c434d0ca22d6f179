/*
 * When the car named papa comes within 200 units of this point, it spawns and activates one of the
 * first six Game.Zombies entries here, once, as spawned latches.
 */
using UnityEngine;

    public class ZombieSpawner : MonoBehaviour {
    Game G;
    GameObject ins, pap;
    bool spawned;
	void Update () {
        if (pap == null)
        {
            G = GameObject.Find("Main Camera").GetComponent<Game>();
            pap = GameObject.Find("papa");
        }
        if (!spawned && transform.position.z - pap.transform.position.z < 200f)
        {
            ins = Instantiate(G.Zombies[Random.Range(0, 6)], transform.position, Quaternion.identity);
            ins.SetActive(true);
            spawned = true;
        }
	}
}
