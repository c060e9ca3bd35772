/*
 * Shows either the video-available panel or the no-video panel each time the component is enabled,
 * and starts a video when the "Watch" button is clicked. Enabling first fires
 * CheckIfVideoAvailable, if it has a listener, before it reads the shared isVideoAvailableToShow
 * flag, so a listener can update the flag in time. Exactly one of the two panels is left active.
 * afterWatchedVideo adds FreeCoinAmount to the shared currency total.
 */
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.ImageEffects;
using System;
using UnityEngine.UI;
using GoogleMobileAds;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
using Facebook.Unity;

public class WatchVideoToGetCoins : Ace
{
    public GameObject VideoAvailable;
    public GameObject NoAvailable;
    public int FreeCoinAmount = 1000;


    public override void OnEnable()
    {
        base.OnEnable();
        if (AceEvents.CheckIfVideoAvailable != null)
        {
            AceEvents.CheckIfVideoAvailable(null, null);
        }
        if (AceEvents.isVideoAvailableToShow)
        {
            VideoAvailable.SetActive(true);
            NoAvailable.SetActive(false);
        }
        else
        {
            VideoAvailable.SetActive(false);
            NoAvailable.SetActive(true);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public override void OnButtonClick(object obj, EventArgs args)
    {
        switch (obj.ToString())
        {
            case "Watch":
                ShowVideo();
                break;
        }
    }

    public void ShowVideo()
    {
        if(AceEvents.PlaySingleShotSound != null){
        AceEvents.PlaySingleShotSound("Click", null);}

        if (AceEvents.showVideo != null)
        {
            AceEvents.showVideo(null, null);
        }

        // Calls OnEnable directly, which repeats the availability check and the panel switch after
        // the video request.
        OnEnable();
    }
    public void afterWatchedVideo()
    {
        TotalCurrency.Static.AddCurrency(FreeCoinAmount);

    }
}
