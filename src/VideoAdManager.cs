using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps a rewarded video loaded, answers AceEvents.CheckIfVideoAvailable, shows the video on
/// AceEvents.showVideo and hands its reward to the open panel that asked for it.
/// </summary>
public class VideoAdManager : MonoBehaviour
{
	void OnEnable()
	{
		AceEvents.CheckIfVideoAvailable += OnCheckIfVideoAvailable;
		AceEvents.showVideo += OnShowVideo;
		RewardBasedVideoAd.Instance.OnAdRewarded += OnAdRewarded;
		RewardBasedVideoAd.Instance.LoadAd();
	}

	void OnDisable()
	{
		AceEvents.CheckIfVideoAvailable -= OnCheckIfVideoAvailable;
		AceEvents.showVideo -= OnShowVideo;
		RewardBasedVideoAd.Instance.OnAdRewarded -= OnAdRewarded;
	}

	void OnCheckIfVideoAvailable(object obj, EventArgs args)
	{
		AceEvents.isVideoAvailableToShow = RewardBasedVideoAd.Instance.IsLoaded();
	}

	void OnShowVideo(object obj, EventArgs args)
	{
		RewardBasedVideoAd.Instance.Show();
	}

	void OnAdRewarded(object obj, Reward reward)
	{
		WatchVideoToGetCoins coins = FindObjectOfType<WatchVideoToGetCoins>();
		if (coins != null)
			coins.afterWatchedVideo();
		WatchVideoToContinueGame continueGame = FindObjectOfType<WatchVideoToContinueGame>();
		if (continueGame != null)
			continueGame.afterWatchedVideo();
		videoUnlockLevel unlock = FindObjectOfType<videoUnlockLevel>();
		if (unlock != null)
			unlock.OnVideoWatched();
		RewardBasedVideoAd.Instance.LoadAd();
	}
}
