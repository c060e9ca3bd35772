/*
 * Runs a countdown that offers to continue after a lost game by watching a video. While the
 * countdown is open, Update fills an image and derives the counter from it. When the fill is full,
 * the countdown closes and the game end screen opens. The WatchVideo button raises showVideo.
 * afterWatchedVideo raises OnPlayerRespawn and shows the HUD again.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class WatchVideoToContinueGame : Ace
{

    public Image fillmage;
    public Text counter;
    public GameObject gameEnd;
    public GameObject Watchvediomenu;
    public GameObject HUD;
    public int fromCounter = 20;
    public override void OnEnable()
    {
        base.OnEnable();
        // Each opening restarts the countdown from an empty fill.
        fillmage.fillAmount = 0;
    }
    public override void OnButtonClick(object obj, EventArgs args)
    {
  
       switch (obj.ToString())
        {
            case "WatchVideo":
                ForContinueGame();
                break;
        }
    }
    void Update()
    {
        // Adding 0.1 per second fills the image in about 10 seconds.
        fillmage.fillAmount += 0.1f * Time.deltaTime;

        // The counter passes the fill through Remap, with the ends 0 and 1 mapped to fromCounter
        // and 0.
        counter.text = "" + Mathf.RoundToInt(fillmage.fillAmount.Remap(0, 1, fromCounter, 0));

        // Unity clamps fillAmount to 1, so this exact comparison is reached.
        if (fillmage.fillAmount == 1)
        {
            gameEnd.SetActive(true);
            Watchvediomenu.SetActive(false);
        }
    }
    public void ForContinueGame()
    {
        if (AceEvents.PlaySingleShotSound != null)
        {
            AceEvents.PlaySingleShotSound("Click", null);
        }
        if (AceEvents.showVideo != null)
        {
            AceEvents.showVideo(null, null);
        }
    }

    public void afterWatchedVideo()
    {
        if (AceEvents.OnPlayerRespawn != null)
        {
            AceEvents.OnPlayerRespawn(null, null);
        }
       
        HUD.SetActive(true);
    }

}
