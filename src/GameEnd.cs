/*
 * Runs the score screen after a level. Start plays the finish sound, stops the music, works out
 * the time taken and the coins earned, saves the coins and stores the scene's Unlock flag as 1.
 * Update then steps through the scorecard states, revealing the score, best score, stats, coins
 * and buttons in turn, with delayed callbacks moving to the next state. The buttons reload the
 * scene or go to the main menu.
 */
using UnityEngine;
using LitJson;
using System;
using UnityEngine.SceneManagement;
using admob;
using UnityEngine.UI;

public class GameEnd : Ace
{
	public Text finalScore;
	public Text bestScore;
	public Text ErnedCurrencyText;
	public Text LevelTime;
	public Text CollectedCurrency;
	public GameObject buttonGroup;
	public GameObject newSticker;
	public scorecardstates presentstate;
	public GameObject GameOverMenu;
	public GameObject[] SlidingObject;
	public GameObject NextButton;
	public static TimeSpan time;
	public Text MissedShotText, TargetHit;
	/// <summary>
	/// Overwritten in Start by the coins earned before anything displays it.
	/// </summary>
	private float toReachCurrency = 10F;
	private bool isAchivedNewBest;
	int Timetaken;
	public GameObject Container;
	/// <summary>
	/// Hides the panels that Update reveals stage by stage.
	/// </summary>
	void Awake ()
	{
		Container.SetActive(false);
		finalScore.gameObject.SetActive (false);
		bestScore.gameObject.SetActive (false);
		ErnedCurrencyText.gameObject.SetActive (false);
	}

	public override void OnEnable ()
	{
		
	}
	public override void OnDisable()
	{
		base.OnDisable ();
	}

	/// <summary>
	/// base.OnEnable is called here rather than in OnEnable, which is left empty.
	/// </summary>
	void Start()
	{
		StartApp.StartAppWrapper.loadAd ();
		base.OnEnable ();
		PlaySingleShotSound ("LevelFinish");
		StopLoopSound ("ForestLevelBG");
		StopLoopSound ("StreetLevelBG");
		StopLoopSound ("AirportLevelBG");
		foreach (var item in SlidingObject) 
		{
			item.SetActive (false);
		}
		// Time taken is the full limit minus what was left: 60 - 17.4 = 42.6, which rounds to 43.
		Timetaken = Mathf.RoundToInt(MaxGameTime - gameTime);
		time = TimeSpan.FromSeconds(Time.timeSinceLevelLoad);
		// Must come after Timetaken is set, because the coin formula divides by it.
		calculateEarnedCurrency ();
		GameOverMenu.SetActive (false);
		presentstate = scorecardstates.Show_Ui;
		newSticker.SetActive (false);
		PlaySingleShotSound ("GameEnd");
		PlayerPrefs.SetInt(SceneManager.GetActiveScene().name+"Unlock",1);
	}

	/// <summary>
	/// Only "Restart" is handled, reloading the active scene by name with GameRestart set; any
	/// other name is ignored.
	/// </summary>
	public override void OnButtonClick(object obj, System.EventArgs args)
	{
		switch (obj.ToString())
		{
		case "Restart":
			GameRestart = true;
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			break;
		}
	}

	/// <summary>
	/// The stored best defaults to 0 and is replaced only by a strictly higher score, so merely
	/// equalling it shows no new-best sticker.
	/// </summary>
	void BestScore ()
	{
		if (GameScore > PlayerPrefs.GetInt (SceneManager.GetActiveScene ().name + "Score"))
		{
			PlayerPrefs.SetInt (SceneManager.GetActiveScene ().name + "Score",GameScore);
			isAchivedNewBest = true;
		}
	}

	void calculateEarnedCurrency ()
	{
		// Worked: score 100, 5 targets destroyed, 2 bullets and 40 seconds give 100 × 5 × 2 / 40 =
		// 25, plus 3 missed shots, 28 coins added to the saved TotalCurrency.
		toReachCurrency = Mathf.RoundToInt((GameScore * TargetDestroyed * CurrentBullets / Timetaken) + missedShots);
		PlayerPrefs.SetInt ("TotalCurrency", PlayerPrefs.GetInt ("TotalCurrency", 0) + Mathf.RoundToInt (toReachCurrency));
	}

	/// <summary>
	/// The stages run in order: UI, score, best score, stats, coins, buttons. They are about a
	/// second apart, with two seconds before the buttons. The last stage stops the stage timers still
	/// pending, so Update stays at None and the component stays subscribed to its Restart button.
	/// </summary>
	void Update ()
	{
		switch (presentstate)
		{
		case scorecardstates.Show_Ui:
			StartCoroutine(AceHelper.waitThenCallback(1.0f, () => {Container.SetActive(true); }));
			StartCoroutine(AceHelper.waitThenCallback(1.0f, () => {presentstate = scorecardstates.show_score; }));		
			break;
		case scorecardstates.show_score:
			finalScore.text = GameScore.ToString ();
			finalScore.gameObject.SetActive (true);
			StartCoroutine(AceHelper.waitThenCallback(1.0f, () => {presentstate = scorecardstates.show_bestScore; }));
			break;
		case scorecardstates.show_bestScore:
			// Runs before the best score is read, so the displayed value already includes a new
			// record.
			BestScore ();
			bestScore.text = PlayerPrefs.GetInt (SceneManager.GetActiveScene().name+"Score").ToString ();
			bestScore.gameObject.SetActive (true);
			StartCoroutine(AceHelper.waitThenCallback(1.0f, () => {presentstate = scorecardstates.show_Stats; }));

			break;
		case scorecardstates.show_Stats:
			foreach (var item in SlidingObject) 
			{
				item.SetActive (true);
			}
			LevelTime.text = Timetaken.ToString()+ "s";
			TargetHit.text = TargetDestroyed.ToString ();
			MissedShotText.text = missedShots.ToString ();
			StartCoroutine(AceHelper.waitThenCallback(1.0f, () => {presentstate = scorecardstates.show_currency; }));
			break;
		case scorecardstates.show_currency:
			ErnedCurrencyText.text = toReachCurrency.ToString ();
			ErnedCurrencyText.gameObject.SetActive (true);
			StartCoroutine(AceHelper.waitThenCallback(2.0f, () =>{presentstate = scorecardstates.show_buttons; }));

			break;
		case scorecardstates.show_buttons:
			NextButton.SetActive (true);
			if (isAchivedNewBest)
			{
				newSticker.SetActive (true);
			}
				
			buttonGroup.SetActive (true);
			showADD ();

			presentstate = scorecardstates.None;
			StopAllCoroutines();
			break;
		}
	}

	/// <summary>
	/// Swaps the ad banners for one at the top left and stores Next as 1 before loading MainMenu.
	/// </summary>
	public void NextBtn()
	{
		admob.Admob.Instance().removeBanner("large");
		admob.Admob.Instance().removeBanner("banner");
		admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner,admob.AdPosition.TOP_LEFT,0,"banner");
		PlayerPrefs.SetInt("Next",1);
		Application.LoadLevel("MainMenu");
	} 
}
