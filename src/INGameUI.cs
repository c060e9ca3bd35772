using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The HUD of a level, and the end of a run: a level is won when its counted targets are all
/// destroyed; OnGameEnd opens the continue menu; OnPlayerRespawn goes on playing.
/// </summary>
public class INGameUI : Ace
{
	public GameObject HUD, GameEndMenu, ContinueMenu;
	public Text ScoreText, BulletsText, TargetsText, TimeText;

	void Awake()
	{
		GameWon = false;
		IsGameOver = false;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		AceEvents.AceActionCall += OnAction;
		AceEvents.OnGameEnd += OnGameEnd;
		AceEvents.OnPlayerRespawn += OnPlayerRespawn;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		AceEvents.AceActionCall -= OnAction;
		AceEvents.OnGameEnd -= OnGameEnd;
		AceEvents.OnPlayerRespawn -= OnPlayerRespawn;
	}

	void Update()
	{
		TimeText.text = Mathf.RoundToInt(gameTime) + "s";
	}

	void OnAction(object obj, EventArgs args)
	{
		if (obj.ToString() != "UpdateUi")
			return;
		ScoreText.text = GameScore.ToString();
		BulletsText.text = CurrentBullets.ToString();
		TargetsText.text = TargetDestroyed + "/" + TotalTargets;
		if (!GameWon && !IsGameOver && TotalTargets > 0 && TargetDestroyed == TotalTargets)
		{
			GameWon = true;
			HUD.SetActive(false);
			GameEndMenu.SetActive(true);
		}
	}

	void OnGameEnd(object obj, EventArgs args)
	{
		if (GameWon || IsGameOver)
			return;
		IsGameOver = true;
		HUD.SetActive(false);
		ContinueMenu.SetActive(true);
	}

	/// <summary>
	/// The clock and the ammunition start again from what GameController.Start gave the level;
	/// score and destroyed targets stay.
	/// </summary>
	void OnPlayerRespawn(object obj, EventArgs args)
	{
		ContinueMenu.SetActive(false);
		IsGameOver = false;
		GameController.TimeEnd = false;
		gameTime = MaxGameTime;
		CurrentBullets = Mathf.RoundToInt(TotalTargets + (TotalTargets / 3f));
		OnAction("UpdateUi", null);
	}
}
