/*
 * At Start, decides whether to show the tutorial panel or begin play at once, and counts each
 * Start in PlayerPrefs. A left click skips the panel. StartGame turns on the HUD, hides this
 * object and raises OnGameStart.
 */
using UnityEngine;

public class Tutorial : Ace
{
	public GameObject HudMenu;
	public GameObject TutoContainer;
    // Use this for initialization
    void Awake()
    {
	}
    void Start()
    {

		if (GameRestart)
		{
			StartGame();
		}
		else
		{
			// Check raises the count on every Start, restarts included, so from the sixth Start on
			// (count 5) the tutorial is skipped.
			if (PlayerPrefs.GetInt("AlreadyShownCount", 0) > 4)
				StartGame();
			else
				TutoContainer.SetActive(true);
		}
		Check();
	}

	void Check()
    {
		PlayerPrefs.SetInt("AlreadyShownCount", PlayerPrefs.GetInt("AlreadyShownCount") + 1);
	}
    // Update is called once per frame
    void Update()
    {
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			CancelInvoke("StartGame");
			StartGame();
		}	
	}

	void StartGame()
	{
		GameRestart = false;
		GameController.StartTime = true;
		HudMenu.SetActive(true);
		
		this.gameObject.SetActive(false);
		if (AceEvents.OnGameStart != null)
		{
			AceEvents.OnGameStart(null, null);
		}
	}
}
