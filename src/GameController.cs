/*
 * Sets up and times one level. Awake resets the static run flags, finds the player and creates the
 * in-game UI and sound controller if the scene lacks them. OnEnable then finds the spawn point,
 * spawns a player from the saved index if none was found, destroys every camera whose tag lacks
 * Player, zeroes the shared score counters and subscribes to the game-end event. Start reads the
 * saved level number, switches that level on and derives its time limit and bullet count from its
 * targets. LateUpdate counts the clock down while StartTime is set and raises the game-end event
 * with "TimeUp" when it runs out; the handler stops the music and plays the game-over sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using admob;
using UnityEngine.UI;


/// <summary>
/// Many members used here without a declaration, such as gameTime, MaxGameTime, CurrentBullets,
/// GameWon, IsGameOver and the sound calls, come from Ace; GameEnd reads the same gameTime and
/// MaxGameTime after a level.
/// </summary>
public class GameController : Ace
{
	#region varibles

	/// <summary>
	/// Scene objects switched on per level in Start; Tutorial is hidden, and INGameRateUS shown,
	/// only on the levels Start lists for them.
	/// </summary>
	public GameObject hud, INGameRateUS, Tutorial;
	/// <summary>
	/// Indexed by level number minus one: saved level 1 activates Level[0] and level 40 activates
	/// Level[39], so reaching level 40 needs at least 40 entries.
	/// </summary>
	public GameObject[] Level;
	/// <summary>
	/// Set in OnEnable to the instance enabled last.
	/// </summary>
	public static GameController Static;

	/// <summary>
	/// Level number loaded from PlayerPrefs in Start; 0 when the key was never saved, which matches
	/// no branch.
	/// </summary>
	public static int Check = 0;
	public bool isGameStarted = false;
	[HideInInspector] public static bool isGameEnd;

	public MonoBehaviour[] ScriptsToEnable;

	public GameObject GameUI;
	public GameObject SoundControllerObj;
	/// <summary>
	/// Prefabs indexed by the saved PlayerIndex, 0 by default; one is spawned only when the scene
	/// has no object tagged Player.
	/// </summary>
	public GameObject[] Players;
	/// <summary>
	/// Static, so it outlives a scene, but Awake overwrites it on every load with the scene's
	/// Player object, or null if there is none.
	/// </summary>
	public static GameObject currentPlayer;
	/// <summary>
	/// Looked up by object name in OnEnable, so each scene needs an object named spwanPoint.
	/// </summary>
	Transform spwanPoint;

	public static string LevelName;

	/// <summary>
	/// Gates the countdown in LateUpdate; Awake clears it, and Start sets it only for levels whose
	/// tutorial is hidden.
	/// </summary>
	public static bool StartTime;
	/// <summary>
	/// Count of active objects tagged Target, taken after the level is switched on.
	/// </summary>
	int target;
	Color startColor;
	/// <summary>
	/// Set once the clock has run out and OnGameEnd has been raised with "TimeUp"; Awake clears it.
	/// </summary>
	public static bool TimeEnd;

	#endregion

	/// <summary>
	/// Runs after Awake and OnEnable. Levels 1 to 40 share one recipe: show the HUD and UI,
	/// activate Level[Check - 1], count targets, allow 10 seconds per target and a third more
	/// bullets than targets. When Check is outside 1 to 40, no branch runs, and gameTime and
	/// CurrentBullets are not set here.
	/// </summary>
	void Start()
	{
		Time.timeScale = 1;
		Check = PlayerPrefs.GetInt("Level");
		Debug.Log("Activated Level :"+Check);
		if (Check == 1)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			// Level 1 sets 30 seconds and 8 bullets first, but the lines below replace both from
			// the target count.
			gameTime = 30;
			CurrentBullets = 8;
			Level [0].SetActive (true);
			// FindGameObjectsWithTag returns only active objects, so counting after the SetActive
			// above includes this level's targets; it counts every active Target in the scene, not
			// only this level's.
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			// MaxGameTime keeps the full limit so GameEnd can take the time used as MaxGameTime
			// minus the time left.
			MaxGameTime = gameTime;
			// Worked: 6 targets give 60 seconds and 6 + 2 = 8 bullets; 5 targets give 50 seconds
			// and round(6.67) = 7 bullets; 0 targets give 0 seconds and 0 bullets. target/3f never
			// ends in .5, so no rounding tie arises.
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));

		}
		if (Check == 2)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [1].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 3)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [2].SetActive (true);
			// Levels 3, 6, 9 and every third one through 27 hide the tutorial and show
			// INGameRateUS, so the check at the end of Start starts their clock at once.
			Tutorial.SetActive (false);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 4)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [3].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 5)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [4].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 6)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [5].SetActive (true);
			Tutorial.SetActive (false);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 7)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [6].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 8)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [7].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 9)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [8].SetActive (true);
			Tutorial.SetActive (false);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 10)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [9].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 11)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [10].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 12)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [11].SetActive (true);
			Tutorial.SetActive (false);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 13)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [12].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 14)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [13].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 15)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [14].SetActive (true);
			Tutorial.SetActive (false);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 16)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [15].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 17)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [16].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 18)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [17].SetActive (true);
			Tutorial.SetActive (false);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 19)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [18].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 20)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [19].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 21)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [20].SetActive (true);
			Tutorial.SetActive (false);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 22)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [21].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 23)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [22].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 24)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [23].SetActive (true);
			Tutorial.SetActive (false);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 25)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [24].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 26)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [25].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 27)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [26].SetActive (true);
			Tutorial.SetActive (false);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			// Level 27 alone gives 7 seconds per target, so 6 targets give 42 seconds.
			gameTime = target * 7;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 28)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [27].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 29)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [28].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 30)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [29].SetActive (true);
			// Levels 30, 33, 36 and 40 show INGameRateUS but leave Tutorial as it is, so their
			// clock is not started by the check at the end of Start.
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 31)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [30].SetActive (true);
			
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 32)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [31].SetActive (true);
			
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 33)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [32].SetActive (true);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 34)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [33].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 35)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [34].SetActive (true);
			
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 36)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [35].SetActive (true);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 37)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [36].SetActive (true);
			
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 38)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [37].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 39)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [38].SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		if (Check == 40)
		{
			hud.SetActive (true);
			GameUI.SetActive(true);
			Level [39].SetActive (true);
			INGameRateUS.SetActive (true);
			target = GameObject.FindGameObjectsWithTag("Target").Length;
			gameTime = target * 10;
			MaxGameTime = gameTime;
			CurrentBullets = Mathf.RoundToInt(target + (target/3f));
		}
		// A level that hides the tutorial starts at once, as the tutorial's StartGame would.
		if (!Tutorial.activeSelf)
		{
			StartTime = true;
			GameRestart = false;
		}
	}
	void Update()
	{
	}
	/// <summary>
	/// Runs before OnEnable and Start, so the statics are reset before they are used; time speed is
	/// set back to 1 in case the last scene changed it.
	/// </summary>
	void Awake()
	{
		Time.timeScale = 1;
		isGameEnd = false;
		// The time-up flag of an earlier run doesn't carry into this one's fail message.
		TimeEnd = false;
		// Each level's clock waits for its start.
		StartTime = false;

		// Null when the scene holds no object tagged Player, in which case OnEnable spawns one.
		currentPlayer = GameObject.FindGameObjectWithTag("Player");

		// The UI and sound controller are created from their prefabs only when no instance exists,
		// so a scene that already has one gets no second copy.
		if (FindObjectOfType<INGameUI> () == null)
		{
			if (GameUI != null)Instantiate(GameUI);
		}
		if (FindObjectOfType<SoundController> () == null)
		{
			if (SoundControllerObj != null)Instantiate(SoundControllerObj);
		}
	}

	/// <summary>
	/// Relies on Awake having set currentPlayer, since the spawn below happens only when it is
	/// null.
	/// </summary>
	public override void OnEnable()
	{
		spwanPoint = GameObject.Find ("spwanPoint").transform;
		Static = this;
		base.OnEnable ();
		// Paired with the removal in OnDisable, so a disabled controller stops answering the
		// event.
		AceEvents.OnGameEnd += OnGameEnd;

		if (currentPlayer == null)
		{
			currentPlayer = Instantiate (Players[PlayerPrefs.GetInt ("PlayerIndex",0)]);
			currentPlayer.transform.position = spwanPoint.position; 
			currentPlayer.transform.rotation = spwanPoint.rotation; 
		}
		// Runs after the spawn, so the new player's cameras are checked too; a camera whose tag
		// lacks Player, such as one tagged MainCamera, is disabled and its whole GameObject
		// destroyed.
		foreach (Camera cam in   FindObjectsOfType<Camera>())
		{
			if (!cam.tag.Contains("Player"))
			{
				cam.enabled = false;
				Destroy (cam.gameObject);
			}
		}
		// These static counters start at zero on each enable, so the score screen shows this
		// level's totals only.
		Ace.missedShots=0;
		Ace.TotalTargets = 0;
		Ace.GameScore = 0;
		Ace.TargetDestroyed = 0;
		Ace.FiredShotCount = 0;
		Ace.KillStreak = 0;
	}
	public override void OnDisable()
	{
		AceEvents.OnGameEnd -= OnGameEnd;
	}

	/// <summary>
	/// Answers every OnGameEnd raise, including the "TimeUp" one from LateUpdate: all three level
	/// music loops are stopped whichever one is playing, then the game-over sound plays.
	/// </summary>
	private void OnGameEnd (object obj, System.EventArgs args)
	{
		StopLoopSound ("ForestLevelBG");
		StopLoopSound ("StreetLevelBG");
		StopLoopSound ("AirportLevelBG");
		PlaySingleShotSound ("GameOver");
	}

	void LateUpdate()
	{
		// A won level freezes the clock, so the time left stays as it was when GameEnd computes
		// the time taken.
		if (GameWon)
		{
			return;
		}

		if (StartTime && ! IsGameOver)
		{
			// Time.deltaTime follows Time.timeScale; at 60 frames a second each frame removes
			// about 0.0167.
			gameTime -= Time.deltaTime;
		}

		// OnGameEnd is raised once when the time runs out; TimeEnd keeps it from repeating until a
		// respawn sets it back.
		if (gameTime <= 0 && !TimeEnd)
		{
			TimeEnd = true;

			// This check does not wait for StartTime, so a clock that starts at 0, as on a level
			// with no targets, raises the event on the first frame that is not won.
			AceEvents.OnGameEnd.Invoke ("TimeUp", null);
			// Drops the last frame's overshoot, for example 0.01 - 0.0167 = -0.0067 becomes 0.
			gameTime = 0;
		}
	}
	/// <summary>
	/// AudioListener.volume is global, so this mutes or unmutes every sound; any level above 0,
	/// such as 0.5, counts as on, and turning sound back on always restores full volume 1, not the
	/// earlier level.
	/// </summary>
	public void	SoundOnOff()
	{
		// Each call switches the sound: off when on, on when off.
		if (AudioListener.volume > 0)
		{	
			AudioListener.volume = 0;
		}
		else
		{	
			AudioListener.volume = 1;
		}
	}

	/// <summary>
	/// Unlike SoundOnOff, repeated calls keep the sound off.
	/// </summary>
	public void SoundOff()
	{
		AudioListener.volume = 0;
	}
}
