using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Loads a rewarded video on start and loads another after each close. isLoaded and isRewarded are
/// public flags that other scripts poll; the script that acts on isRewarded is the one that clears
/// it.
/// </summary>
public class AdController : MonoBehaviour
{
    public AudioMixerSnapshot normal;
    public AudioMixerSnapshot muted;
    public bool isLoaded = false;
    public bool isRewarded = false;
    RewardBasedVideoAd rewardVideo;

    // Start is called before the first frame update
    public void Start()
    {
        string appId = "ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        this.rewardVideo = RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        this.rewardVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Called when the ad is shown.
        this.rewardVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // Called when the ad is closed.
        this.rewardVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // Called when the user should be rewarded for watching a video.
        this.rewardVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;

        this.RequestRewardBasedVideo();
    }

    private void RequestRewardBasedVideo()
    {
        string rewardId = "ADMOB_REWARDED_AD_UNIT_ID";
        AdRequest request = new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID").Build();
        rewardVideo.LoadAd(request, rewardId);
    }

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        Debug.Log("Ad Loaded");
        isLoaded = true;
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        // Audio switches to the muted snapshot while the ad is on screen, and the close handler
        // switches it back.
        muted.TransitionTo(0.1f);
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        normal.TransitionTo(0.1f);
        // The next ad is requested as soon as one closes, so a later ShowAd has something to play.
        this.RequestRewardBasedVideo();
        isLoaded = false;
    }

    public void HandleRewardBasedVideoRewarded(object sender, System.EventArgs args)
    {
        isRewarded = true;
    }

    public void ShowAd()
    {
        // Does nothing if no ad is ready, so callers need not check first.
        if (this.rewardVideo.IsLoaded())
        {
            this.rewardVideo.Show();
        }
    }
}
