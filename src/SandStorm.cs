using UnityEngine;

public class SandStorm : MonoBehaviour
{
	 public UnityEngine.GameObject partcl;

private Game game;

 private UI U;

 private Controller C;

 private UnityEngine.GameObject car;

 private float f;

 private float g;

 public bool b;

 public bool fst;

 private  void Start ()
	{
		this.car = UnityEngine.GameObject.Find("papa");
		this.game = UnityEngine.GameObject.Find("Main Camera").GetComponent<Game>();
		this.U = UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>();
		this.C = car.GetComponent<Controller>();
		this.g = 10;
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
		if (this.g <= 0 & !this.U.onPause) {
			if (this.U.onLose) {
			}
			else {
				if (this.b) {
					this.f = UnityEngine.Mathf.Lerp(this.f, 0, 90 * UnityEngine.Time.deltaTime / 105);
				}
				else {
					this.f = 90;
				}
			}
			if (this.C.spz < 60 & this.fst) {
				this.fst = false;
				base.transform.position = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y, this.car.transform.position.z - 185);
			}
			if (this.car.transform.position.z - base.transform.position.z < 400) {
				base.transform.position = new UnityEngine.Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z + this.f / (1 / UnityEngine.Time.deltaTime));
			}
			else {
				this.fst = true;
			}
		}
		else {
			this.g -= UnityEngine.Time.deltaTime;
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
