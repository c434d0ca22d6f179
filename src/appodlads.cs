/*
 * Connects the game to Appodeal: it initialises interstitial and rewarded video ads in a scene
 * without Canvas1, shows either kind on request when one is loaded, and pays out when a rewarded
 * video finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
public class appodlads : MonoBehaviour, IRewardedVideoAdListener {
	void Start () {
        // Initialisation and the callback registration both happen only in this branch.
        if (!GameObject.Find("Canvas1"))
        {
            Appodeal.confirm(Appodeal.SKIPPABLE_VIDEO);
            Appodeal.disableLocationPermissionCheck();
            Appodeal.initialize("YOUR_APPODEAL_APP_KEY", Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
            Appodeal.setRewardedVideoCallbacks(this);
        }
	}
    public void Video()
    {
        if (Appodeal.isLoaded(Appodeal.REWARDED_VIDEO))
        {
            Appodeal.show(Appodeal.REWARDED_VIDEO);
        }
    }
    public void Rekl()
    {
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
        {
            Appodeal.show(Appodeal.INTERSTITIAL);
        }
    }
    void Update () {
		
	}
    public void onRewardedVideoLoaded()
    {
        Debug.Log("Rewarded Video loaded");
    }
    public void onRewardedVideoFailedToLoad()
    {
        Debug.Log("Rewarded Video failed");
    }
    public void onRewardedVideoShown()
    {
        Debug.Log("Rewarded Video opened");
    }
    public void onRewardedVideoFinished(int amount, string name)
    {
        // Random.Range(0, 5) yields 0 to 4, so each finished video adds 75 to 79 money, and amount
        // and name are not used. The total is saved under Money and the CinemaIm button is
        // disabled.
        GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().money = GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().money + Random.Range(0, 5) + 75;
        PlayerPrefs.SetInt("Money", GameObject.Find("GlobalGame1").GetComponent<GlobalGame>().money);
        GameObject.Find("Canvas1").GetComponent<UI>().CinemaIm.GetComponent<Button>().interactable = false;
    }
    public void onRewardedVideoClosed()
    {
        Debug.Log("Rewarded Video closed");
    }
}
