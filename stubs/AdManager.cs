// Stand-in for the ad service: no ad network; it counts what was shown and reports every rewarded
// video as watched.
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    public int interstitialsShown, rewardedVideosShown;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void showInterstitial()
    {
        interstitialsShown++;
    }

    /// <summary>True when the video was watched to the end, which here is always.</summary>
    public bool showRewardedVideo()
    {
        rewardedVideosShown++;
        return true;
    }
}
