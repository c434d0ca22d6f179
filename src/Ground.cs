/*
 * Track segment that spawns the next segment 517 units ahead once the car is more than 250 units
 * past it. Only a segment with frst set spawns, and it clears frst, so each segment spawns once
 * and hands frst to the new one. With Gen set it destroys itself when the car is 700 units past.
 * num holds the last three chosen indices so a new index avoids repeats, and col counts down to
 * the next GroundTrump segment.
 */
using UnityEngine;

public class Ground : MonoBehaviour
{
	 public int[] num = new int[3];

private Game G;

 public GlobalGame GG;

 public bool Gen;

 public bool frst;

 public int rand;

 public int col;

 private UnityEngine.GameObject Ins;

 private void Start ()
	{
		// The segment named Ground 0 starts col at 1 to 3.
		if (base.gameObject.name == "Ground 0") {
			this.col = 1 + UnityEngine.Random.Range(0, 3);
		}
	}
	
	private void Awake ()
	{
		this.G = UnityEngine.GameObject.Find("Main Camera").GetComponent<Game>();
	}
	
	private void Update ()
	{
		if (UnityEngine.GameObject.Find("papa").transform.position.z - base.gameObject.transform.position.z > 250 & this.frst) {
			this.rand = UnityEngine.Random.Range(0, 18);
			// The loop only exits through i = 6, which is set when j reaches 2 without a match. So
			// it redraws until rand differs from all three num entries.
			for (int i = 0; i < 4; i += -1) {
				this.rand = UnityEngine.Random.Range(0, 18);
				for (int j = 0; j <= 2; j++) {
					if (this.rand == this.num[j]) {
						break;
					}
					if (j == 2) {
						i = 6;
					}
				}
			}
			this.col--;
			// When col reaches 0 a GroundTrump segment is used and col restarts at 2 or 3. That
			// gives one or two regular segments before the next special one.
			if (this.col <= 0) {
				this.Ins = UnityEngine.Object.Instantiate(this.G.GroundTrump[UnityEngine.Random.Range(0, 9)], new UnityEngine.Vector3(base.gameObject.transform.position.x, 0, base.gameObject.transform.position.z + 517), UnityEngine.Quaternion.identity);
				this.col = 2 + UnityEngine.Random.Range(0, 2);
			}
			else {
				this.Ins = UnityEngine.Object.Instantiate(this.G.Ground[this.rand], new UnityEngine.Vector3(base.gameObject.transform.position.x, 0, base.gameObject.transform.position.z + 517), UnityEngine.Quaternion.identity);
			}
			this.Ins.GetComponent<Ground>().col = this.col;
			this.Ins.SetActive(true);
			// Shifts the history: the new segment's num becomes rand, then this segment's first
			// two entries.
			this.Ins.GetComponent<Ground>().num[2] = this.num[1];
			this.Ins.GetComponent<Ground>().num[1] = this.num[0];
			this.Ins.GetComponent<Ground>().num[0] = this.rand;
			this.Ins.GetComponent<Ground>().frst = true;
			this.Ins.GetComponent<Ground>().Gen = true;
			this.frst = false;
		}
		if (this.Gen & UnityEngine.GameObject.Find("papa").transform.position.z - base.gameObject.transform.position.z > 700) {
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
