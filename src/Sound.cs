/*
 * Sets the global volume from snd and mixes the music source on GlobalGame1 with the car engine
 * source. During play both fade in and the engine pitch follows forward speed relative to
 * maxspeedZ. Out of play both fade out and stop below volume 0.1. Music is not faded while paused.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{
	 public AudioSource car;

 public bool snd;

 public float f;

 public bool b;

 public Controller C;

 private UI U;

 private void Start ()
	{
		// Canvas1 is checked last, so it wins when both canvases exist.
		if (GameObject.Find("Canvas")) {
			U = GameObject.Find("Canvas").GetComponent<UI>();
		}
		if (GameObject.Find("Canvas1")) {
			U = GameObject.Find("Canvas1").GetComponent<UI>();
		}
	}
	
	private void Update ()
	{
        if (snd)
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}
		if (this.U.onGame) {
			if (!UnityEngine.GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().A.isPlaying) {
				UnityEngine.GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().A.Play();
			}
			// Lerp factors here are per frame, so fade speed depends on frame rate.
			UnityEngine.GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().A.volume = UnityEngine.Mathf.Lerp(UnityEngine.GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().A.volume, 0.75f, 0.01f);
			if (!this.car.isPlaying) {
				this.car.Play();
			}
			this.car.volume = UnityEngine.Mathf.Lerp(this.car.volume, 0.5f, 0.008f);
			if (UnityEngine.GameObject.Find("papa")) {
				this.C = UnityEngine.GameObject.Find("papa").GetComponent<Controller>();
			}
			if (this.C.InputX == 0) {
				// The pitch target is spz / (0.64 * maxspeedZ). For example, spz 32 with maxspeedZ
				// 50 gives 1.0.
				this.f = this.C.spz / (0.64f * this.C.maxspeedZ);
				this.b = true;
			}
			else {
				// On the first steering frame the target drops 0.05. It is held until pitch is
				// under target + 0.01, then follows speed again.
				if (this.b) {
					this.f = this.C.spz / (0.64f * this.C.maxspeedZ) - 0.05f;
					this.b = false;
				}
				else {
					if (this.car.pitch < this.f + 0.01f) {
						this.f = this.C.spz / (0.64f * this.C.maxspeedZ);
					}
				}
			}
			// Pitch rises with factor 0.1 and falls with factor 0.03 per frame.
			if (this.f > this.car.pitch) {
				this.car.pitch = UnityEngine.Mathf.Lerp(this.car.pitch, this.f, 0.1f);
			}
			else {
				this.car.pitch = UnityEngine.Mathf.Lerp(this.car.pitch, this.f, 0.03f);
			}
		}
		else {
			if (UnityEngine.GameObject.Find("GlobalGame1") && !this.U.onPause) {
				UnityEngine.GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().A.volume = UnityEngine.Mathf.Lerp(UnityEngine.GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().A.volume, 0, 0.06f);
			}
			this.car.volume = UnityEngine.Mathf.Lerp(this.car.volume, 0, 0.07f);
			if (UnityEngine.GameObject.Find("GlobalGame1") && UnityEngine.GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().A.volume < 0.1) {
				UnityEngine.GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().A.Stop();
			}
			if (this.car.volume < 0.1) {
				this.car.Stop();
			}
		}
	}
}
