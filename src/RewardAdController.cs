/*
 * Runs rewarded video ads through Google Mobile Ads. Start initializes the SDK, subscribes the
 * event handlers and loads the first ad. GiveMeReward shows the ad, or retries through
 * TryToDisplay if none is loaded, and logs the reason to an on-screen Text. The rewarded event
 * sets the shared isRewarded flag. On close, HandOnReward passes that flag to the player's
 * CarController and a new ad is requested.
 */
using GoogleMobileAds.Api;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class RewardAdController : SharedObject
{
    string appId = "ca-app-pub-0000000000000000~0000000000";
    static string adUnitId = "ca-app-pub-0000000000000000/0000000000";
    object rewardeeClass;

    private RewardBasedVideoAd rewardBasedVideo;
    private bool isRewarded;

    int availAdShow;

    Text mText;

    

    public void Start()
    {     
        isRewarded = false;
        // The handlers are attached before the first LoadAd, so the outcome of that load reaches
        // them.
        MobileAds.Initialize(appId);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        SetEventCallBack();
        SetAvailAdsShow();
        RequestRewardBasedVideo();
    }

    void SetAvailAdsShow()
    {
    }

    private void SetEventCallBack()
    {
        // Only the failed-load, rewarded and closed handlers have bodies; the other handlers are
        // empty.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
    }

    public void RequestRewardBasedVideo()
    {
        var request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // This requests again at once, with no delay and no retry limit.
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // If the user closes the ad before earning the reward, the flag is still false and false
        // is reported. HandOnReward clears the flag before the next ad loads.
        HandOnReward(isRewarded); 
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // This only records the reward; the car is told when the ad closes.
        isRewarded = true;
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }

    public bool IsLoaded()
    {
        return rewardBasedVideo.IsLoaded();
    }

    /// <summary>
    /// Up to 5 tries, 0.002 s of real time apart, about 0.01 s in all. Real time keeps this running
    /// when timeScale is 0. If nothing loads, no ad shows and the car hears of no reward.
    /// </summary>
    private System.Collections.IEnumerator TryToDisplay()
    {
        for (int i = 0; i < 5; i++)
        {
            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();
                yield break;
            }
            RequestRewardBasedVideo();
            yield return new WaitForSecondsRealtime(0.002f);
        }
        HandOnReward(false);
        
    }

    /// <summary>
    /// Clears any old reward flag before showing an ad, then keeps context in rewardeeClass.
    /// </summary>
    public void GiveMeReward(System.Object context,string msg)
    {
        isRewarded = false;
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }else
            StartCoroutine(TryToDisplay());
        // If UiCanvas/fga is missing, Find returns null and this line throws after the ad has
        // already been started.
        Text logText = GameObject.Find("UiCanvas/fga").GetComponent<Text>();
        logText.text += "\n" + msg;

        print("msnsjsjdsjkf : "+msg+"/"+context);

        rewardeeClass = context;

        // None of the three known messages, or any other message, changes the outcome.
        switch(msg)
        {
            case "Time Out":
                break;

            case "Car is dead":
                break;

            case "Insufficient Fuel":
                break;
        }


    }


    /// <summary>
    /// Both branches call OnGettingReward on NewCarPlayer and differ only in the bool passed. The
    /// flag is then reset so the next request starts clean.
    /// </summary>
    void HandOnReward(bool rewarded)
    {
        if (rewarded)
        {
            
            GameObject.Find("NewCarPlayer").GetComponent<CarController>().OnGettingReward(true);
        }else
            GameObject.Find("NewCarPlayer").GetComponent<CarController>().OnGettingReward(false);
        isRewarded = false;
    }

}
