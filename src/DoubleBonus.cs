/*
 * Removes itself in Awake one time in three. Otherwise it spins its col object one turn per
 * second, and on the car's touch it plays the bonus sound, sets GlobalGame.x2, writes 6 into
 * GlobalGame.f and destroys itself.
 */
using UnityEngine;

public class DoubleBonus : MonoBehaviour {
    public GameObject col;
	void Awake () {
        if(Random.Range(0,3) == 0)
        {
            Destroy(gameObject);
        }
	}
	
	void Update () {
        col.transform.Rotate(new Vector3(0f, 1f, 0f), 360 / (1 / Time.deltaTime));
	}
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "papa")
        {
            GameObject.Find("Canvas1").GetComponent<UI>().PlayAudioAtPoint(GameObject.Find("Canvas1").GetComponent<UI>().bonus, 1f, 0.4f);
            GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().x2 = true;
            GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().f = 6f;
            Destroy(gameObject);
        }
    }
}
