using UnityEngine;
using System;

/// <summary>
/// Base of the game's scripts: the shared game state, the button-touch subscription and the calls
/// that raise sounds, ads and videos through AceEvents.
/// </summary>
public class Ace : MonoBehaviour
{
	public static float gameTime, MaxGameTime;
	public static int CurrentBullets, GameScore, TargetDestroyed, TotalTargets, missedShots, KillStreak, FiredShotCount;
	public static int MaxPointForBottleShoot = 10;
	public static bool GameRestart, GameWon, IsGameOver;

	public Transform thisTrans
	{
		get { return transform; }
	}

	public virtual void OnEnable()
	{
		// Removing first keeps a script that calls OnEnable again from answering each touch twice.
		AceEvents.OnAceButtonClick -= OnButtonClick;
		AceEvents.OnAceButtonClick += OnButtonClick;
	}

	public virtual void OnDisable()
	{
		AceEvents.OnAceButtonClick -= OnButtonClick;
	}

	public virtual void OnButtonClick(object obj, EventArgs args)
	{
	}

	public void PlaySingleShotSound(string name)
	{
		if (AceEvents.PlaySingleShotSound != null)
			AceEvents.PlaySingleShotSound(name, null);
	}

	public void PlayLoopSound(string name)
	{
		if (AceEvents.PlayLoopSound != null)
			AceEvents.PlayLoopSound(name, null);
	}

	public void StopLoopSound(string name)
	{
		if (AceEvents.StopLoopSound != null)
			AceEvents.StopLoopSound(name, null);
	}

	/// <summary>
	/// Shows the interstitial that GameEnd loads.
	/// </summary>
	public void showADD()
	{
		StartApp.StartAppWrapper.showAd();
	}

	public bool IsVideoAdAvailable
	{
		get
		{
			if (AceEvents.CheckIfVideoAvailable != null)
				AceEvents.CheckIfVideoAvailable(null, null);
			return AceEvents.isVideoAvailableToShow;
		}
	}

	public void ShowVideoReWard()
	{
		if (AceEvents.showVideo != null)
			AceEvents.showVideo(null, null);
	}
}
