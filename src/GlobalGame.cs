/*
 * Persistent object that survives scene loads and holds the best score, money and the timed x2
 * state. A copy not named GlobalGame1 destroys itself if a GlobalGame1 object already exists.
 * Otherwise it loads saved values and enables Sound. Update shows the x2 indicator while f counts
 * down during play or pause. It hides the indicator and clears x2 when f runs out or neither state
 * holds.
 */
using UnityEngine;

public class GlobalGame : MonoBehaviour
{
	 public UI U;

 public UnityEngine.AudioSource A;

 public UnityEngine.GameObject Car;

 public UnityEngine.GameObject can;

 public bool cam;

 public bool Ready;

 public bool x2;

 public int BestScore;

 public int money;

 public int zomb;

 public float f;

 private void Start ()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		if (UnityEngine.GameObject.Find("GlobalGame1") & (base.gameObject.name != "GlobalGame1")) {
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else {
			this.U = UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>();
			this.BestScore = UnityEngine.PlayerPrefs.GetInt("BestScore");
			this.money = UnityEngine.PlayerPrefs.GetInt("Money");
			this.can.SetActive(true);
			base.gameObject.GetComponent<Sound>().enabled = true;
		}
	}
	
	private void Update ()
	{
		// Leaving both onGame and onPause drops any x2 time that is left.
		if (this.U.onGame | this.U.onPause) {
			if (this.x2) {
				this.U.x2.canvasRenderer.SetAlpha(1f);
				this.f -= UnityEngine.Time.deltaTime;
				if (this.f <= 0) {
					this.U.x2.canvasRenderer.SetAlpha(0f);
					this.x2 = false;
				}
			}
		}
		else {
			this.U.x2.canvasRenderer.SetAlpha(0f);
			this.x2 = false;
		}
	}
}
