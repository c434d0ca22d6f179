/*
 * Handles a roadside object that breaks when the object named papa or one named bomb enters its
 * trigger. Contact starts a one-time reaction chosen by the Barrel, Bash and Plant flags. The
 * object then plays its particles, hides its mesh once contactTime passes hideDelay, and destroys
 * itself when the particles are no longer alive. Barrels also spawn an armed copy of voronka,
 * lower the car's HP and add to a PlayerPrefs count, while bashes and plants only add to counts.
 */
using UnityEngine;

public class DestroedObj : MonoBehaviour
{
	 public UnityEngine.GameObject particle;

 public bool Barrel;

 public bool Mine;

 public bool Bash;

 public bool Plant;

 public bool Contact;

 private  float contactTime;

 /// <summary>
 /// Starts at -52 in Awake. Values below -50 mean the barrel or bash reaction has not run yet.
 /// Setting 0.1 ends that state and delays hiding the mesh by 0.1 seconds.
 /// </summary>
 private  float hideDelay;

 private  UnityEngine.GameObject Ins;

 private  UnityEngine.GameObject col;

 private  UnityEngine.Quaternion Q;

 private void Awake ()
	{
		this.hideDelay = -52;
		if (this.Barrel) {
			base.transform.position = new UnityEngine.Vector3(base.transform.position.x, -7, base.transform.position.z);
		}
	}
	
	private void Update ()
	{
		if (this.Contact) {
			if (this.hideDelay < -50) {
				if (this.Barrel) {
					UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().PlayAudioAtPoint(UnityEngine.GameObject.Find("Canvas1").GetComponent<UI>().bom, UnityEngine.Random.Range(0.85f, 1.15f), 0.17f);
					if (this.Ins == null) {
						// The crater copy is tilted 90 degrees with a random yaw of 0, 90, 180 or
						// 270. A non-null Ins stops a second spawn.
						this.Q.eulerAngles = new UnityEngine.Vector3(90, UnityEngine.Random.Range(0, 4) * 90, 0);
						this.Ins = UnityEngine.Object.Instantiate(UnityEngine.GameObject.Find("voronka"), new UnityEngine.Vector3(base.transform.position.x, -6.9f, base.transform.position.z), this.Q);
						this.Ins.GetComponent<Voronka>().isArmed = true;
					}
					// Barrel damage is 40 plus 0 to 4, floored at 0.
					UnityEngine.GameObject.Find("papa").GetComponent<Controller>().HP = UnityEngine.GameObject.Find("papa").GetComponent<Controller>().HP - 40 - UnityEngine.Random.Range(0, 5);
					if (UnityEngine.GameObject.Find("papa").GetComponent<Controller>().HP < 0) {
						UnityEngine.GameObject.Find("papa").GetComponent<Controller>().HP = 0;
					}
					UnityEngine.PlayerPrefs.SetInt("bar", UnityEngine.PlayerPrefs.GetInt("bar") + 1);
					this.hideDelay = 0.1f;
				}
				if (this.Mine) {
				}
				if (this.Bash) {
					UnityEngine.PlayerPrefs.SetInt("bash", UnityEngine.PlayerPrefs.GetInt("bash") + 1);
					this.hideDelay = 0.1f;
				}
			}
			// Plant clears itself so it counts once, whatever hideDelay holds.
			if (this.Plant) {
				this.Plant = false;
				UnityEngine.PlayerPrefs.SetInt("plant1", UnityEngine.PlayerPrefs.GetInt("plant1") + 1);
				this.hideDelay = 0.1f;
			}
			// Particles are started only on the first contact frame, while contactTime is still 0,
			// and only if they are not already alive.
			if (!this.particle.GetComponent<UnityEngine.ParticleSystem>().IsAlive() & this.contactTime == 0) {
				this.particle.GetComponent<UnityEngine.ParticleSystem>().Play();
			}
			this.contactTime += UnityEngine.Time.deltaTime;
			if (this.contactTime > this.hideDelay) {
				base.gameObject.GetComponent<UnityEngine.MeshRenderer>().enabled = false;
			}
			if (!this.particle.GetComponent<UnityEngine.ParticleSystem>().IsAlive()) {
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}
	
	private void OnTriggerEnter (Collider c)
	{
		// Either name sets Contact, and nothing in this class clears it.
		if ((c.gameObject.name == "papa")|(c.gameObject.name == "bomb")) {
			this.Contact = true;
		}
	}
}
