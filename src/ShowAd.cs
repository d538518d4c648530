/*
 * Shows one interstitial when the object starts, through the AdMob manager if admob is set,
 * otherwise through Unity Ads if unity is set.
 */
#pragma warning disable 618

using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAd : MonoBehaviour {
    public bool admob;
    public bool unity;
	// Use this for initialization
	void Start () {
        if (admob == true) {
            ShowAdmobAd();
        } else if (unity == true) {
            ShowUnityAd();
        }
    }

    public void ShowAdmobAd () {
        // Requests the next interstitial right after showing one.
        UM_AdManager.ShowInterstitialAd ();
        UM_AdManager.LoadInterstitialAd ();
    }
    
    public void ShowUnityAd() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
        }
    }
	
}
