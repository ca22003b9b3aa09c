// Stand-in for the game's bridge to the AdMob ad service: no ad network is reached here, so no
// rewarded video is ever ready, and the banner and interstitial calls log what they would show.
using UnityEngine;

public class AdmobAd : MonoBehaviour
{
    public static void BannerGoster()
    {
        Debug.Log("Ad: banner shown");
    }

    public static void BannerGizle()
    {
        Debug.Log("Ad: banner hidden");
    }

    public static void InsterstitialGoster()
    {
        Debug.Log("Ad: interstitial shown");
    }

    public bool isVideoReady()
    {
        return false;
    }

    public void ShowRewardBasedVideo()
    {
        Debug.Log("Ad: no rewarded video to show");
    }
}
