/*
 * Drives the player vehicle each frame. It finds the oil effects and the Game component by name
 * when needed and keeps HP between 0 and maxHP. It picks a smoke effect by HP band, restores HP
 * once per second at speed, and removes HP when forward speed drops sharply. Steering comes from
 * the UI's left1/rigth1 flags and forward control from InputZ. Both set speedX and speedZ, which
 * become VelocityChange forces on the Rigidbody, scaled by wheight and divided by the measured
 * frame rate. Game reads spz and clears Move on a loss, DestroedObj lowers HP, and Sound reads
 * InputX, spz and maxspeedZ.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controller : MonoBehaviour
{
	public Game G;
	 public UnityEngine.GameObject CarCol;

 public UnityEngine.GameObject Dust;

 public UnityEngine.GameObject bl;

 public UnityEngine.GameObject gr;

 public UnityEngine.GameObject left;

 public UnityEngine.GameObject right;

 public UnityEngine.GameObject oil;

 public UnityEngine.Quaternion Q;

 public bool fl;

 public bool black;

 public bool grey;

 public bool Move;

 public bool trump;

 public bool lf;

 public bool rt;

 public float speedX;

 public float speedZ;

 public float Az;

 public float maxspeedX;

 public float maxspeedZ;

 public float minspeedZ;

 public float fps;

 public float spx;

 public float spz;

 public float wheight;

 /// <summary>
 /// Forward speed from the previous hit check, compared with spz to detect a sudden loss of speed.
 /// </summary>
 public float res;

 public float HP;

 public float maxHP;

 /// <summary>
 /// rtf and lff are countdowns in seconds for rt and lf. When one reaches zero its flag clears and
 /// the matching particle system pauses.
 /// </summary>
 public float rtf;

 public float lff;

 public int InputX;

 public int InputZ;

 private  int hitCheckFrames;

 /// <summary>
 /// Seconds until the next regeneration tick. It is reset to 1 after each tick.
 /// </summary>
 private  float regenTimer;

 private void Awake ()
	{
	}
	
	private void Update ()
	{
		// The oil effect objects are found by name once their fields are null. The oil object is
		// then kept 30 units behind the car at height -5.
		if (this.oil == null) {
			this.oil = UnityEngine.GameObject.Find("oil1");
		}
		if (this.left == null) {
			this.left = UnityEngine.GameObject.Find("oillf");
		}
		if (this.right == null) {
			this.right = UnityEngine.GameObject.Find("oilrt");
		}
		this.oil.transform.position = new UnityEngine.Vector3(base.transform.position.x, -5, base.transform.position.z - 30);
		// While rt is set, rtf counts down and the right oil effect plays. Once the flag clears
		// the effect is paused, not stopped. The left side below works the same way.
		if (this.rt) {
			this.rtf -= UnityEngine.Time.deltaTime;
			if (this.rtf <= 0) {
				this.rt = false;
			}
			if (!this.right.GetComponent<UnityEngine.ParticleSystem>().isPlaying) {
				this.right.GetComponent<UnityEngine.ParticleSystem>().Play();
			}
		}
		else {
			if (this.right.GetComponent<UnityEngine.ParticleSystem>().isPlaying) {
				this.right.GetComponent<UnityEngine.ParticleSystem>().Pause();
			}
		}
		if (this.lf) {
			this.lff -= UnityEngine.Time.deltaTime;
			if (this.lff <= 0) {
				this.lf = false;
			}
			if (!this.left.GetComponent<UnityEngine.ParticleSystem>().isPlaying) {
				this.left.GetComponent<UnityEngine.ParticleSystem>().Play();
			}
		}
		else {
			if (this.left.GetComponent<UnityEngine.ParticleSystem>().isPlaying) {
				this.left.GetComponent<UnityEngine.ParticleSystem>().Pause();
			}
		}
		// HP is clamped before the smoke choice: below 80 selects black, 80 up to 160 selects
		// grey, and 160 or more selects neither.
		if (this.HP < 0) {
			this.HP = 0;
		}
		if (this.HP > this.maxHP) {
			this.HP = this.maxHP;
		}
		if (this.HP < 160) {
			if (this.HP < 80) {
				this.black = true;
				this.grey = false;
			}
			else {
				this.black = false;
				this.grey = true;
			}
		}
		else {
			this.black = false;
			this.grey = false;
		}
		if (this.G == null) {
			this.G = UnityEngine.GameObject.Find("Main Camera").GetComponent<Game>();
		}
		// Play is called on each frame that the band holds.
		if (this.black) {
			this.bl.GetComponent<UnityEngine.ParticleSystem>().Play();
		}
		if (this.grey) {
			this.gr.GetComponent<UnityEngine.ParticleSystem>().Play();
		}
		if (this.regenTimer <= 0) {
			if (this.spz > 60 & !this.G.Lose) {
				// Each tick restores maxHP/160 while forward velocity is above 60 and the game is
				// not lost. For example, maxHP 320 gives 2 HP per second.
				this.HP += this.maxHP/100/1.6f;
			}
			if (this.HP > this.maxHP) {
				this.HP = this.maxHP;
			}
			this.regenTimer = 1f;
		}
		else {
			this.regenTimer -= UnityEngine.Time.deltaTime;
		}
		if (this.hitCheckFrames <= 10) {
			// HP at 0 marks the game as lost on the shared Game component.
			if (this.HP <= 0) {
				this.G.Lose = true;
			}
			// Damage is the speed lost beyond 100 between samples, rounded. For example, res 180
			// and spz 50 give 180 - 100 - 50 = 30 HP, with a hit sound.
			if (this.res - this.spz > 100) {
				UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().PlayAudioAtPoint(UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().hit, UnityEngine.Random.Range(0.95f, 1f), 0.4f);
				this.HP -= UnityEngine.Mathf.RoundToInt(this.res - 100 - this.spz);
				if (this.HP < 0) {
					this.HP = 0;
				}
			}
			this.res = this.spz;
			this.hitCheckFrames = 0;
		}
		else {
			this.hitCheckFrames++;
		}
		// fps is 0 only before its first assignment below, so Game is fetched again on the first
		// frame.
		if (this.fps == 0) {
			this.G = UnityEngine.GameObject.Find("Main Camera").GetComponent<Game>();
		}
		// Dividing by fps equals multiplying by deltaTime, so later force and lerp terms scale
		// with frame time. At 50 fps, Az / fps is Az * 0.02.
		this.fps = 1 / UnityEngine.Time.deltaTime;
		// If both UI flags are set, right wins because it is checked last. With no button, InputX
		// returns to 0 only when neither rt nor lf is active, so an active oil side keeps the
		// previous steering value.
		if (UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().left1 | UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().rigth1) {
			if (UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().left1) {
				this.InputX = -1;
			}
			if (UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().rigth1) {
				this.InputX = 1;
			}
		}
		else {
			if (!this.rt & !this.lf) {
				this.InputX = 0;
			}
		}
		// InputZ 0 leaves speedZ as it is. 1 eases it toward maxspeedZ and -1 toward minspeedZ, at
		// a rate set by Az per second.
		if (this.InputZ == 0) {
		}
		else {
			if (this.InputZ == 1) {
				this.speedZ = UnityEngine.Mathf.Lerp(this.speedZ, this.maxspeedZ, this.Az / this.fps);
			}
			if (this.InputZ == -1) {
				this.speedZ = UnityEngine.Mathf.Lerp(this.speedZ, this.minspeedZ, this.Az / this.fps);
			}
		}
// At or above y -5.4, InputX is forced to 0, so steering only applies below that height.
if (this.gameObject.transform.position.y < -5.4f)
		{
		}
		else
		{
            this.InputX = 0;
		}
		// Q's yaw eases toward 90 degrees, or toward 70 or 110 while steering, by a factor of
		// 4/fps. Only Q.y is later copied into the transform rotation.
		if (this.InputX == 0) {
			this.speedX = 0;
			this.Q.eulerAngles = new UnityEngine.Vector3(0, UnityEngine.Mathf.Lerp(this.Q.eulerAngles.y, 90, 20 / (this.fps * 5)), this.Q.eulerAngles.z);
		}
		else {
			this.Q.eulerAngles = new UnityEngine.Vector3(0, UnityEngine.Mathf.Lerp(this.Q.eulerAngles.y, 90 + this.InputX * 20, 20 / (this.fps * 5)), this.Q.eulerAngles.z);
			if (this.InputX == 1) {
				this.speedX = this.maxspeedX;
			}
			if (this.InputX == -1) {
				this.speedX = -this.maxspeedX;
			}
		}
		// spx and spz are read from the Rigidbody after the regen and hit checks, so those checks
		// use the previous frame's velocity.
		this.spx = base.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity.x;
		this.spz = base.gameObject.GetComponent<UnityEngine.Rigidbody>().velocity.z;
		if (this.Move) {
			// Below y -5.4 the car gets sideways and forward velocity changes. The rotation takes
			// Q's y component, clamps x and z, and keeps w.
			if (this.gameObject.transform.position.y < -5.4f)
			{
				base.gameObject.GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Mathf.Round(this.speedX) / this.fps * this.wheight, 0, this.speedZ * this.wheight / this.fps, UnityEngine.ForceMode.VelocityChange);
				base.transform.rotation = new UnityEngine.Quaternion(UnityEngine.Mathf.Clamp(base.transform.rotation.x, -0.22f, 0.22f), this.Q.y, UnityEngine.Mathf.Clamp(base.transform.rotation.z, -0.15f, 0.08f), base.transform.rotation.w);
			}
			else {
				// Higher up, trump adds upward velocity and doubles the forward push. Otherwise a
				// downward push of 150 per second pulls the car back, with the forward push times
				// 1.1.
				if (this.trump) {
					base.gameObject.GetComponent<UnityEngine.Rigidbody>().AddForce(0, 55 / this.fps, this.speedZ * this.wheight / this.fps * 2, UnityEngine.ForceMode.VelocityChange);
					base.transform.rotation = new UnityEngine.Quaternion(UnityEngine.Mathf.Clamp(base.transform.rotation.x, -0.22f, 0.22f), this.Q.y,
					 UnityEngine.Mathf.Clamp(base.transform.rotation.z, -0.15f, 0.0f), base.transform.rotation.w);
				}
				else {
					base.gameObject.GetComponent<UnityEngine.Rigidbody>().AddForce(0, -150 / this.fps, this.speedZ * this.wheight / this.fps * 1.1f, UnityEngine.ForceMode.VelocityChange);
					base.transform.rotation = new UnityEngine.Quaternion(UnityEngine.Mathf.Clamp(base.transform.rotation.x, -0.22f, 0.22f), this.Q.y, UnityEngine.Mathf.Clamp(base.transform.rotation.z, -0.15f, 0.08f), base.transform.rotation.w);
				}
				if (this.transform.position.y < -5.7f) {
					this.transform.position = new UnityEngine.Vector3(this.transform.position.x, -5.7f, this.transform.position.z);
				}
			}
		}
		else {
			// With Move off the car coasts: roll eases toward -0.15, and each frame adds half of
			// speedX and three quarters of speedZ, both rounded, plus a downward push.
			base.transform.rotation = new UnityEngine.Quaternion(UnityEngine.Mathf.Clamp(base.transform.rotation.x, -0.22f, 0.22f), this.Q.y, UnityEngine.Mathf.Clamp(UnityEngine.Mathf.Lerp(base.transform.rotation.z, -0.15f, 0.15f * UnityEngine.Time.deltaTime), -0.15f, 0.08f), base.transform.rotation.w);
			base.gameObject.GetComponent<UnityEngine.Rigidbody>().AddForce(UnityEngine.Mathf.Round(UnityEngine.Mathf.Lerp(this.speedX, 0, 0.5f)) / this.fps * this.wheight, -60 / this.fps, UnityEngine.Mathf.Round(UnityEngine.Mathf.Lerp(this.speedZ, 0, 0.25f)) * this.wheight / this.fps, UnityEngine.ForceMode.VelocityChange);
		}
	}
}
