/*
 * Moves a storm volume along z relative to the car and ends the game when the car enters its
 * trigger. Its offset is held between 280 units behind and 200 ahead of the car. After ten seconds
 * it advances at 90 units per second while the car is less than 400 ahead of it. After touching
 * the car, its speed eases toward 0.
 */
using UnityEngine;

public class SandStorm : MonoBehaviour
{
	 public UnityEngine.GameObject partcl;

private Game game;

 private UI U;

 private Controller C;

 private UnityEngine.GameObject car;

 private float speed;

 private float startDelay;

 public bool b;

 public bool fst;

 private  void Start ()
	{
		this.car = UnityEngine.GameObject.Find("papa");
		this.game = UnityEngine.GameObject.Find("Main Camera").GetComponent<Game>();
		this.U = UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>();
		this.C = car.GetComponent<Controller>();
		this.startDelay = 10;
	}
	
	private void Awake ()
	{

	}
	
	private void Update ()
	{
		if (base.transform.position.z - this.car.transform.position.z < -280) {
			base.transform.position = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y, this.car.transform.position.z - 270);
		}
		if (base.transform.position.z - this.car.transform.position.z > 200) {
			base.transform.position = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y, this.car.transform.position.z + 200);
		}
		if (this.startDelay <= 0 & !this.U.onPause) {
			// On a loss, speed keeps its last value.
			if (this.U.onLose) {
			}
			else {
				if (this.b) {
					// After contact, speed eases toward 0 with a per-frame factor of 90 *
					// deltaTime / 105, about 0.86 times deltaTime.
					this.speed = UnityEngine.Mathf.Lerp(this.speed, 0, 90 * UnityEngine.Time.deltaTime / 105);
				}
				else {
					this.speed = 90;
				}
			}
			// fst is set while the car is 400 or more ahead. If the car then drops below 60 speed,
			// the storm jumps to 185 behind it once.
			if (this.C.spz < 60 & this.fst) {
				this.fst = false;
				base.transform.position = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y, this.car.transform.position.z - 185);
			}
			if (this.car.transform.position.z - base.transform.position.z < 400) {
				// speed / (1 / deltaTime) equals speed * deltaTime, a move in units per second.
				base.transform.position = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z + this.speed / (1 / UnityEngine.Time.deltaTime));
			}
			else {
				this.fst = true;
			}
		}
		else {
			this.startDelay -= UnityEngine.Time.deltaTime;
		}
	}
	
	private void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.name == "papa") {
			this.b = true;
			this.game.Lose = true;
		}
	}
}
