/*
 * The screen on Canvas1: the state flags that the scripts read, the sounds they play through
 * PlayAudioAtPoint, the score texts, the x2 image, the cinema button and the rate prompt. The
 * screen's buttons call Play, Pause, Left and Right; once the run is lost, the coins counted in
 * mon are added to GlobalGame.money and saved, once.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour {
    public bool onStart, onGame, onPause, onLose, onDeath, onDanger, left1, rigth1;
    public int mon;
    public AudioClip hit, bom, bonus, blood, svist, alert, hp, money;
    public GameObject CinemaIm, rat;
    public Image x2;
    public Text ImScore, ImBest;
    bool banked;

    void Start () {
        onStart = true;
    }

    void Update () {
        if (onLose && !banked)
        {
            banked = true;
            GlobalGame globalGame = GameObject.Find("GlobalGame1").GetComponent<GlobalGame>();
            globalGame.money = globalGame.money + mon;
            PlayerPrefs.SetInt("Money", globalGame.money);
        }
    }
    public void Play()
    {
        if (onStart)
        {
            onStart = false;
            onGame = true;
        }
    }
    public void Pause()
    {
        // The game stops with time while paused.
        if (onGame | onPause)
        {
            onGame = !onGame;
            onPause = !onPause;
            Time.timeScale = onPause ? 0 : 1;
        }
    }
    public void Left(bool down)
    {
        left1 = down;
    }
    public void Right(bool down)
    {
        rigth1 = down;
    }
    // Plays the clip once from an object of its own that goes when the clip ends.
    public void PlayAudioAtPoint(AudioClip clip, float pitch, float volume)
    {
        GameObject shot = new GameObject("One shot audio");
        AudioSource source = shot.AddComponent<AudioSource>();
        source.clip = clip;
        source.pitch = pitch;
        source.volume = volume;
        source.Play();
        Destroy(shot, clip.length);
    }
}
