// Stand-in for the ad service, not the service: it shows no ad, only logs each request, and never
// reports a video as watched.
using UnityEngine;

public enum AdsPageType { menu, upgradeOrLevelSelection, BlankPage }

public class GirlGameConfigs : MonoBehaviour {

    public static GirlGameConfigs mee;

    void Awake() {
        mee = this;
    }

    public void ShowAd(string place) {
        Debug.Log("ad service: video requested " + place);
    }

    public void showRotationAds(int count, AdsPageType page, bool show) {
        Debug.Log("ad service: rotation ads requested for " + page);
    }
}
