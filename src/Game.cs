/*
 * Runs the match loop from the main camera. It counts down a random bomb timer while the car is
 * low and neither ar nor GlobalGame.x2 is set, then drops a bomb near the car. It tracks the score
 * from distance travelled and handles a loss. On loss it waits two seconds or until a pause, saves
 * the best score, advances the rating-prompt and ad counters in PlayerPrefs, and sets timeScale to
 * 0. When GlobalGame.cam is set it also keeps the camera a fixed distance behind the car.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
	 public UnityEngine.GameObject[] Ground = new UnityEngine.GameObject[9];

 public UnityEngine.GameObject[] GroundTrump = new UnityEngine.GameObject[9];

 public UnityEngine.GameObject[] Zombies = new UnityEngine.GameObject[6];

 public UnityEngine.GameObject car;

 public UnityEngine.GameObject bombs;

 public int score;

 /// <summary>
 /// col and col1 are loss counters stored in PlayerPrefs. col triggers an ad on every fourth loss,
 /// and col1 drives the rating prompt.
 /// </summary>
 public int col;

 public int col1;

 private  GlobalGame GG;

 private  UI U;

 private  UnityEngine.GameObject Ins;

 private  UnityEngine.GameObject Ins2;

 private  UnityEngine.Quaternion Q;

 private  appodlads ads;

 public bool Lose;

 public bool bomb;

 public bool obstel;

 public bool lo;

 public bool ar;

 /// <summary>
 /// f is the seconds until the next bomb, from 9 to 18. f2 is the delay after a loss, reset to 2
 /// while playing.
 /// </summary>
 public float f;

 public float f2;

 public float f3;

 private void Start ()
	{
		this.ads = UnityEngine.GameObject.Find("Canvas1").GetComponent<appodlads>();
		this.Q.eulerAngles = new UnityEngine.Vector3(90, 0, 0);
		this.f = UnityEngine.Random.Range(0, 10) + 9;
		this.GG = UnityEngine.GameObject.Find("GlobalGame1").GetComponent<GlobalGame>();
		this.U = UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>();
		UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().CinemaIm.GetComponent<UnityEngine.UI.Button>().interactable = true;
		this.car = UnityEngine.GameObject.Find("papa");
		this.col = UnityEngine.PlayerPrefs.GetInt("col");
		this.col1 = UnityEngine.PlayerPrefs.GetInt("col1");
	}
	
	private void Update ()
	{
		if (this.U.onGame) {
			// The bomb timer runs only while the car is below y -5 and neither ar nor GG.x2 is
			// set. Under one second left raises the danger alert once, because onDanger guards it.
			if (this.car.transform.position.y < -5 & !this.ar & !this.GG.x2) {
				this.f -= UnityEngine.Time.deltaTime;
			}
			if (this.f < 1 & !this.U.onDanger) {
				this.U.onDanger = true;
				this.U.PlayAudioAtPoint(this.U.alert, 1, 0.1f);
			}
			if (this.f <= 0) {
				this.bomb = true;
				this.U.onDanger = false;
			}
		}
		if (this.bomb) {
			// The bomb starts 300 units up at z = car z - 50 + 1.5 * spz, so at spz 60 it starts
			// 40 units ahead of the car.
			this.Ins = UnityEngine.Object.Instantiate(this.bombs, new UnityEngine.Vector3(this.car.transform.position.x, 300, this.car.transform.position.z - 50 + this.car.GetComponent<Controller>().spz * 1.5f), UnityEngine.Quaternion.identity);
			this.Ins.SetActive(true);
			this.Ins = null;
			this.bomb = false;
			UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().PlayAudioAtPoint(UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().svist, 1, 0.1f);
			this.f = UnityEngine.Random.Range(0, 10) + 9;
		}
		if (this.Lose) {
			// lo makes onDeath be set only once per loss.
			if (!this.lo) {
				UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().onDeath = true;
				this.lo = true;
			}
			this.f2 -= UnityEngine.Time.deltaTime;
			this.car.GetComponent<Controller>().Move = false;
			// A pause during the death delay ends the wait at once.
			if (this.f2 <= 0 | this.U.onPause) {
				UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().onDeath = false;
				UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().onDanger = false;
				if (this.score > this.GG.BestScore) {
					this.GG.BestScore = this.score;
					UnityEngine.PlayerPrefs.SetInt("BestScore", this.score);
				}
				// onLose makes the counters advance once per loss. From col1 11, if Rate is unset,
				// the prompt shows and col1 resets. If this is also the ad loss (col 4), col1
				// becomes 7 instead, so the prompt comes four losses later.
				if (!this.U.onLose) {
					this.col++;
					this.col1++;
					if (this.col1 >= 11 & UnityEngine.PlayerPrefs.GetInt("Rate") == 0) {
						if (this.col != 4) {
							UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().rat.SetActive(true);
							this.col1 = 0;
						}
						else {
							this.col1 = 7;
						}
					}
					if (this.col == 4) {
						this.col = 0;
						this.ads.Rekl();
					}
					UnityEngine.PlayerPrefs.SetInt("col1", this.col1);
					UnityEngine.PlayerPrefs.SetInt("col", this.col);
				}
				this.U.onLose = true;
				this.U.onGame = false;
				UnityEngine.Time.timeScale = 0;
			}
			this.U.onPause = false;
		}
		else {
			this.f2 = 2;
			// Score is the car's z divided by 15, rounded and kept at 0 or more. It stops updating
			// once Lose is set.
			this.score = UnityEngine.Mathf.Clamp(UnityEngine.Mathf.RoundToInt(this.car.transform.position.z / 15), 0, 9999999);
		}
		this.U.ImScore.text = "Score " + this.score + "m";
		// The best label shows the current score whenever it beats the stored best.
		if (this.score > this.GG.BestScore) {
			this.U.ImBest.text = "Best " + this.score + "m";
		}
		else {
			this.U.ImBest.text = "Best " + this.GG.BestScore + "m";
		}
		if (this.GG.cam) {
			// Keeps the camera 118 units behind the car on z.
			base.gameObject.transform.position = new UnityEngine.Vector3(base.transform.position.x, base.gameObject.transform.position.y, this.car.transform.position.z - 118);
		}
	}
}
