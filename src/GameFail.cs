using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameFail : Ace
{
	public Text Message;					// Messages when you fail

	void Start()
	{
		// Stops level background music
		StopLoopSound("ForestLevelBG");
		StopLoopSound("StreetLevelBG");
		StopLoopSound("AirportLevelBG");

		// If timer is at 0 show this text
		// Else show the no bullets left text
		if (GameController.TimeEnd == true)
		{
			Message.text = "Time Over";
		}
		else
		{
			Message.text = "No Bullets Left";
		}

		// Shows advertisment after 2 seconds
		StartCoroutine(AceHelper.waitThenCallback(2, () =>
		{ showADD(); }));
	}

	// Button to restart this level when you fail
	// Button to return to main menu when you fail
	public override void OnButtonClick(object obj, System.EventArgs args)
	{
		// Buttons are told apart by their ToString() name; any other name does nothing.
		switch (obj.ToString())
		{
			case "Restart":
				// The flag is set before the reload, so it is already true when the same level
				// starts again.
				Ace.GameRestart = true;
				SceneManager.LoadScene(SceneManager.GetActiveScene().name);
				break;
			case "MainMenu":
				SceneManager.LoadScene("MainMenu");
				break;
		}
	}
}
