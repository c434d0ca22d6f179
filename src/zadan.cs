/*
 * Runs one mission at a time. While the start screen shows with no mission, it picks a number from
 * 1 to 6 and saves it under num. During play it builds the target col from that mission's saved
 * level, and the first time the matching counter reaches it, it pays money, raises the level and
 * shows a completion text. A display timer slides the mission text down to a quarter of the screen
 * height and back to the top, and clears a completed mission when it runs out. SkipMission drops
 * the current mission for 10 money.
 */
using UnityEngine;
using UnityEngine.UI;

public class zadan : MonoBehaviour {
    public UI ui;
    public GlobalGame globalGame;
    public Game game;
    public Image icon;
    public Text missionText, complete;
    /// <summary>
    /// num is the mission kind, with 0 for none; col is the target, rebuilt while it is 0.
    /// </summary>
    public int num, col;
    /// <summary>
    /// isMissionActive holds the text on screen and blocks a second payout; isComplete waits for
    /// the display to end before clearing the mission.
    /// </summary>
    public bool isMissionActive, isComplete;
    public float displayTimer, slideSpeed;
	
	void Start () {
        // Only num is restored, so an unfinished mission survives a restart while col is rebuilt
        // from its level.
        num = PlayerPrefs.GetInt("num");
	}
    public void SkipMission()
    {
        // Costs 10 money whatever the balance; num is saved as 0, so a new mission is picked at
        // the next start screen.
        if(num != 0)
        {
            missionText.text = "Mission skipped";
            num = 0;
            col = 0;
            PlayerPrefs.SetInt("num", num);
            globalGame.money = globalGame.money - 10;
            PlayerPrefs.SetInt("Money", globalGame.money);
        }
    }
	void Update () {
        // Game is looked up by name each frame until it is found.
        if(game == null)
        {
            game = GameObject.Find("Main Camera").GetComponent<Game>();
        }
        if (isMissionActive)
        {
            // displayTimer starts from its Inspector value and is reset to 2 after each display.
            displayTimer -= Time.deltaTime;
            if (displayTimer > 0)
            {
                if (ui.onPause)
                {
                    missionText.rectTransform.anchoredPosition = new Vector2(0f, Screen.height / 4);
                }
                else
                {
                    // While onLose is set, y jumps back to the top each frame, so the lerp below
                    // moves it only one step down from there.
                    if (ui.onLose)
                    {
                        missionText.rectTransform.anchoredPosition = new Vector2(0f, Screen.height);
                    }
                    // Screen.height / 4 is integer division, e.g. 270 on a 1080 screen; with
                    // slideSpeed 4 and dt 0.02, t = 0.04 closes 4% of the gap per frame.
                    missionText.rectTransform.anchoredPosition = new Vector2(0f, Mathf.Lerp(missionText.rectTransform.anchoredPosition.y, Screen.height / 4, (slideSpeed * Time.deltaTime/ 2)));
                }
            }
            else
            {
                // Clearing num and col here lets a new mission be picked at the next start screen;
                // the saved num still holds the old one until then.
                if(isComplete)
                {
                    num = 0;
                    col = 0;
                    isComplete = false;
                }
                isMissionActive = false;
                displayTimer = 2f;
            }
        }
        else
        {
            // Sliding out uses twice the slide-in rate.
            missionText.rectTransform.anchoredPosition = new Vector2(0f, Mathf.Lerp(missionText.rectTransform.anchoredPosition.y, Screen.height, (slideSpeed * Time.deltaTime)));
        }
        if(num == 0 && ui.onStart)
        {
            // Integer Random.Range excludes the upper bound, giving missions 1 to 6.
            num = Random.Range(1, 7);
            PlayerPrefs.SetInt("num", num);
        }
        // Missions are checked only while onGame is set.
        if(ui.onGame)
        {
            switch (num)
            {
                case 1:
                    if (col == 0)
                    {
                        // num.ToString() + 1 concatenates to the key "11"; at level 2 the target
                        // is 20 + 2·20 = 60 zombies, counted from GlobalGame.zomb.
                        col = 20 + PlayerPrefs.GetInt(num.ToString() + 1) * 20;
                    }
                    // The !isMissionActive test pays once; the display then runs until the timer
                    // clears num.
                    if (globalGame.zomb >= col && !isMissionActive)
                    {
                        globalGame.money = globalGame.money + 15;
                        PlayerPrefs.SetInt(num.ToString() + 1, PlayerPrefs.GetInt(num.ToString() + 1) + 1);
                        PlayerPrefs.SetInt("Money", globalGame.money);
                        isComplete = true;
                        isMissionActive = true;
                    }
                    if (isComplete)
                    {
                        missionText.text = "Complite: Kill " + col.ToString() + " zombies" + "  15$";
                    }
                    else
                    {
                        missionText.text = "Mission: Kill " + col.ToString() + " zombies" + "  15$";
                    }
                    break;
                case 2:
                    if (col == 0)
                    {
                        // Key "22"; the saved plant1 count is compared, so level 1 needs 30.
                        col = 15 + PlayerPrefs.GetInt(num.ToString() + 2) * 15;
                    }
                    if (PlayerPrefs.GetInt("plant1") >= col && !isMissionActive)
                    {
                        globalGame.money = globalGame.money + 20;
                        PlayerPrefs.SetInt(num.ToString() + 2, PlayerPrefs.GetInt(num.ToString() + 2) + 1);
                        PlayerPrefs.SetInt("Money", globalGame.money);
                        isComplete = true;
                        isMissionActive = true;
                    }
                    if (isComplete)
                    {
                        missionText.text = "Complite: Destroy " + col.ToString() + " plants" + "  20$";
                    }
                    else
                    {
                        missionText.text = "Mission: Destroy " + PlayerPrefs.GetInt("plant1").ToString() + "/" + col.ToString() + " plants" + "  20$";
                    }
                    break;
                case 3:
                    if (col == 0)
                    {
                        // Key "33"; level 1 needs 30 of the saved bash count.
                        col = 15 + PlayerPrefs.GetInt(num.ToString() + 3) * 15;
                    }
                    if (PlayerPrefs.GetInt("bash") >= col && !isMissionActive)
                    {
                        globalGame.money = globalGame.money + 20;
                        PlayerPrefs.SetInt(num.ToString() + 3, PlayerPrefs.GetInt(num.ToString() + 3) + 1);
                        PlayerPrefs.SetInt("Money", globalGame.money);
                        isComplete = true;
                        isMissionActive = true;
                    }
                    if (isComplete)
                    {
                        missionText.text = "Complite: Destroy " + col.ToString() + " bashes" + "  20$";
                    }
                    else
                    {
                        missionText.text = "Mission: Destroy " + PlayerPrefs.GetInt("bash").ToString() + "/" + col.ToString() + " bashes" + "  20$";
                    }
                    break;
                case 4:
                    if (col == 0)
                    {
                        // Key "44"; targets grow by 2, so level 3 needs 8 barrels.
                        col = 2 + PlayerPrefs.GetInt(num.ToString() + 4) * 2;
                    }
                    if (PlayerPrefs.GetInt("bar") >= col && !isMissionActive)
                    {
                        globalGame.money = globalGame.money + 25;
                        PlayerPrefs.SetInt(num.ToString() + 4, PlayerPrefs.GetInt(num.ToString() + 4) + 1);
                        PlayerPrefs.SetInt("Money", globalGame.money);
                        isComplete = true;
                        isMissionActive = true;

                    }
                    if (isComplete)
                    {
                        missionText.text = "Complite: Destroy " + col.ToString() + " barrels" + "  25$";
                    }
                    else
                    {
                        missionText.text = "Mission: Destroy " + PlayerPrefs.GetInt("bar").ToString() + "/" + col.ToString() + " barrels" + "  25$";
                    }
                    break;
                case 5:
                    if (col == 0)
                    {
                        // Key "55"; compared with Game.score, so level 2 needs 450.
                        col = 150 + PlayerPrefs.GetInt(num.ToString() + 5) * 150;
                    }
                    if (game.score >= col && !isMissionActive)
                    {
                        globalGame.money = globalGame.money + 20;
                        PlayerPrefs.SetInt(num.ToString() + 5, PlayerPrefs.GetInt(num.ToString() + 5) + 1);
                        PlayerPrefs.SetInt("Money", globalGame.money);
                        isComplete = true;
                        isMissionActive = true;

                    }
                    if (isComplete)
                    {
                        missionText.text = "Complite: Reach " + col.ToString() + " m" + "  20$";
                    }
                    else
                    {
                        missionText.text = "Mission: Reach " + col.ToString() + " m" + "  20$";
                    }
                    break;
                case 6:
                    if (col == 0)
                    {
                        // Key "66"; the target rises by 1 per level, so level 3 needs 5, checked
                        // against the saved heart total that money raises.
                        col = 2 + PlayerPrefs.GetInt(num.ToString() + 6);
                    }
                    if (PlayerPrefs.GetInt("heart") >= col && !isMissionActive)
                    {
                        PlayerPrefs.SetInt(num.ToString() + 6, PlayerPrefs.GetInt(num.ToString() + 6) + 1);
                        globalGame.money = globalGame.money + 25;
                        PlayerPrefs.SetInt("Money", globalGame.money);
                        isComplete = true;
                        isMissionActive = true;
                    }
                    if (isComplete)
                    {
                        missionText.text = "Complite: Collect " + col.ToString() + " hearts" + "  25$";
                    }
                    else
                    {
                        missionText.text = "Mission: Collect " + PlayerPrefs.GetInt("heart").ToString() + "/" + col.ToString() + " hearts" + "  25$";
                    }
                    break;
            }
        }
    }
}
