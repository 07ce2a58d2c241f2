using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	private InterstitialAd interstitial;
	
	public void Start()
	{
        #if UNITY_ANDROID
	    string appId = "YOUR_ANDROID_ADMOB_APP_ID";
        #elif UNITY_IPHONE
        string appId = "YOUR_IOS_ADMOB_APP_ID";
        #else
        string appId = "unexpected_platform";
        #endif

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

		RequestInterstitial();
	}
	
	private void RequestInterstitial()
	{
		
        string adUnitId;

        #if UNITY_ANDROID
        adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
        #elif UNITY_IPHONE
        adUnitId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
        #else
        adUnitId = "unexpected_platform";
        #endif
		
				interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
		
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleOnAdOpened;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleOnAdClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();


        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
        public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		interstitial.Show();
		MonoBehaviour.print("HandleAdLoaded event received");
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleOnAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}

	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}

	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeavingApplication event received");
	}
}
