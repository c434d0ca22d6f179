/*
 * Spins a pickup that becomes a heart or a coin at Start. When the car named papa touches it, a
 * heart adds 35 HP and raises the saved heart count, a coin raises UI.mon, and the pickup is
 * destroyed.
 */
using UnityEngine;

public class money : MonoBehaviour {
    GameObject car;
    bool isHeart;
    public GameObject hart, coinObject;
	void Start () {
        // Random.Range(0, 3) returns 0, 1 or 2, so a coin appears one time in three.
        if(Random.Range(0,3) == 1)
        {
            hart.SetActive(false);
        }
        else
        {
            coinObject.SetActive(false);
            isHeart = true;
        }
        car = GameObject.Find("papa");
	}
	
	void Update () {
        // 360·dt degrees per frame makes one full turn per second.
        transform.Rotate(new Vector3(0f, 1f, 0f), 360 / (1 / Time.deltaTime));
	}
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "papa")
        {
            if (isHeart)
            {
                PlayerPrefs.SetInt("heart", PlayerPrefs.GetInt("heart") + 1);
                GameObject.Find("Canvas1").GetComponent<UI>().PlayAudioAtPoint(GameObject.Find("Canvas1").GetComponent<UI>().hp, 1f , 0.4f);
                car.GetComponent<Controller>().HP = car.GetComponent<Controller>().HP + 35f;
            }
            else
            {
                GameObject.Find("Canvas1").GetComponent<UI>().PlayAudioAtPoint(GameObject.Find("Canvas1").GetComponent<UI>().money, 1f, 0.4f);
                GameObject.Find("Canvas1").GetComponent<UI>().mon++;
            }
            Destroy(gameObject);
        }
    }
}
