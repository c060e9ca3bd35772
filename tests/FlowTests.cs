/*
 * Plays whole levels through their endings with the Play helpers: a win and its results screen, a
 * time-up or out-of-bullets fail through the continue countdown, a resume by rewarded video, and
 * the buttons that leave, restart or mute. Each test starts with Play.Level, which wipes
 * PlayerPrefs and the shared statics before loading the scene, so any saved value read here comes
 * from that run alone. Play.Output captures what the game prints, which is how ad, banner and
 * audio calls are checked.
 */
using UnityEngine;
using Xunit;

public class FlowTests
{
	[Fact]
	public void Downing_every_target_wins_stops_the_clock_and_saves_the_results()
	{
		Play.Level(1);
		string output = Play.Output(() =>
		{
			Play.WinLevel1();
			Assert.True(Ace.GameWon);
			Assert.True(Play.Shown("GameEnd") && !Play.Shown("HUD"));
			// Once the level is won, seven more seconds must leave the clock where the win stopped
			// it.
			float left = Ace.gameTime;
			Host.Run(7);
			Assert.Equal(left, Ace.gameTime);
		});
		Assert.Contains("StartApp: interstitial shown", output);
		Assert.Equal(Ace.GameScore.ToString(), Play.Text("FinalScore"));
		// Play.Level wiped PlayerPrefs, so a first win is always a new best here: the score is
		// saved and NewBest shows.
		Assert.Equal(Ace.GameScore, PlayerPrefs.GetInt("ForestLevelScore"));
		Assert.Equal(Ace.GameScore.ToString(), Play.Text("BestScore"));
		Assert.True(Play.Shown("NewBest"));
		Assert.Equal("5", Play.Text("TargetHit"));
		Assert.Equal(1, PlayerPrefs.GetInt("ForestLevelUnlock"));
		// TotalCurrency began at zero after the wipe, so the whole balance equals the coins this
		// win earned.
		Assert.Equal(Play.Text("EarnedCoins"), PlayerPrefs.GetInt("TotalCurrency").ToString());
		Assert.True(PlayerPrefs.GetInt("TotalCurrency") > 0);

		// The win turned the first target's collider off; after Restart it is live again and the
		// tutorial stays hidden.
		Host.Touch("Restart");
		Assert.False(Ace.GameWon);
		Assert.False(Play.Shown("GameEnd"));
		Assert.False(Play.Shown("Tutorial"));
		Assert.True(GameObject.Find("Target_1_1_TARGET").GetComponent<Collider>().enabled);
		// The first hit after the Restart scores as on a fresh start: no streak or shots carried over.
		Host.Run(1.5f);
		Play.Shoot();
		// 20 is what a first hit scores in a freshly started level, as LevelTests shows.
		Assert.Equal(20, Ace.GameScore);
	}

	[Fact]
	public void A_score_that_does_not_beat_the_best_leaves_it()
	{
		Play.Level(1);
		// Set after Play.Level, whose wipe would otherwise erase it, and high enough that the
		// win's score stays below it.
		PlayerPrefs.SetInt("ForestLevelScore", 100000);
		Play.WinLevel1();
		Host.Run(7);
		Assert.Equal("100000", Play.Text("BestScore"));
		Assert.Equal(100000, PlayerPrefs.GetInt("ForestLevelScore"));
		Assert.False(Play.Shown("NewBest"));
	}

	[Fact]
	public void Next_swaps_the_banners_and_opens_the_menus_level_selection()
	{
		Play.Level(1);
		Play.WinLevel1();
		Host.Run(7);
		// Only the Next touch is captured, so the banner lines come from that button and not from
		// the end screen.
		string output = Play.Output(() => Host.Touch("NextButton"));
		Assert.Contains("remove banner large", output);
		Assert.Contains("remove banner banner", output);
		Assert.Contains("show banner banner (Banner) at TOP_LEFT", output);
		Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.True(Play.Shown("LevelSelectionPanel") && !Play.Shown("MainMenuPanel") && !Play.Shown("TotalCurrencyPanel"));
		Assert.Equal(MenuStates.LevelSelection, Menus.currentMenu);
		Assert.Equal(0, PlayerPrefs.GetInt("Next"));
	}

	[Fact]
	public void Time_up_opens_the_continue_countdown_then_the_fail_screen()
	{
		Play.Level(1);
		string output = Play.Output(() =>
		{
			// Level 1's clock starts at 50 seconds, so 50.1 seconds runs it out.
			Host.Run(50.1f);
			Assert.True(Ace.IsGameOver);
			Assert.True(Play.Shown("ContinueMenu") && !Play.Shown("HUD"));
			// Five seconds into the countdown its counter reads 10; by 12.5 seconds the countdown
			// has given way to the fail screen.
			Host.Run(5);
			Assert.Equal("10", Play.Text("Counter"));
			Host.Run(7.5f);
		});
		Assert.False(Play.Shown("ContinueMenu"));
		Assert.Equal("Time Over", Play.Text("Message"));
		Assert.Contains("StartApp:", output);
		// The GameOver sound plays exactly once across the countdown and the fail screen.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "play once GameOver"));
		Host.Touch("MainMenu");
		Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Running_out_of_bullets_fails_with_its_message_and_Restart_skips_the_tutorial()
	{
		// A stale TimeEnd must not win over the real cause: running out of bullets still reports
		// "No Bullets Left".
		GameController.TimeEnd = true; // as an earlier run that timed out leaves it
		Play.Level(1, tutorialsShown: 0);
		Host.Touch("DragArea");
		Play.AimAt(new Vector3(0, 10, 12));
		// Seven shots spend every bullet level 1 starts with; the video test shows the count
		// refilled to 7.
		for (int shot = 0; shot < 7; shot++)
			Play.Shoot();
		Host.Run(0.5f);
		Assert.True(Play.Shown("ContinueMenu"));
		Host.Run(10.1f);
		Assert.Equal("No Bullets Left", Play.Text("Message"));

		// Restart skips the tutorial even though AlreadyShownCount is still 0.
		Host.Touch("Restart");
		Assert.False(Play.Shown("Tutorial"));
		Assert.True(Play.Shown("HUD"));
		Assert.False(Ace.IsGameOver);
	}

	[Fact]
	public void A_watched_video_resumes_play_with_time_and_bullets_back()
	{
		Play.Level(1);
		Host.Run(1.1f);
		Play.Shoot();
		// 1.1 + 0.5 + 50 seconds passes the 50-second clock, opening the continue menu.
		Host.Run(50);
		Assert.True(Play.Shown("ContinueMenu"));
		Host.Touch("WatchVideo");
		Assert.False(Play.Shown("ContinueMenu"));
		Assert.True(Play.Shown("HUD"));
		Assert.False(Ace.IsGameOver || GameController.TimeEnd);
		// The video refills the bullets to 7 and keeps the 20 points of the shot before.
		Assert.Equal(7, Ace.CurrentBullets);
		Assert.Equal(20, Ace.GameScore);
		Host.Run(1);
		// One second after resuming the clock reads about 49, so the video put it back to the full
		// 50.
		Assert.InRange(Ace.gameTime, 48.9f, 49.1f);
	}

	[Fact]
	public void The_sound_buttons_switch_the_sound_off_and_on()
	{
		Play.Level(1);
		Host.Touch("SoundOnOff");
		// SoundOnOff toggles the listener volume between 0 and 1; SoundOff sets it to 0.
		Assert.Equal(0, AudioListener.volume);
		Host.Touch("SoundOnOff");
		Assert.Equal(1, AudioListener.volume);
		Host.Touch("SoundOff");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void A_level_scene_plays_its_own_music_and_ambience()
	{
		// Level 27 in AirportLevel must start that scene's own loops and name no Forest or Street
		// track.
		string output = Play.Output(() => Play.Level(27, "AirportLevel"));
		Assert.Contains("Audio: play AirportLevelBG (loop)", output);
		Assert.Contains("Audio: play AirportLevel_AmbientNoise (loop)", output);
		Assert.DoesNotContain("Forest", output);
		Assert.DoesNotContain("Street", output);
	}
}
