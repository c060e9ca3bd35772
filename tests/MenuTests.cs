/*
 * Drives the splash and main menu scenes through their buttons: the loading bar, back navigation
 * by button, Escape and the back event, the store's low-coins popup, rewarded videos that pay
 * coins or unlock levels, level buttons gated by saved progress, and the menu music rotation.
 * Play.Menu wipes PlayerPrefs before loading, so each test starts with no coins and no saved
 * progress. Assert.Matches with regular expressions checks the printed audio calls.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Splash_fills_its_bar_and_loads_the_menu()
	{
		Play.Fresh();
		Host.LoadScene("Splash");
		UnityEngine.UI.Image bar = Object.FindObjectOfType<UnityEngine.UI.Image>();
		// After 0.1 seconds the bar is partway; by 0.3 it is full and the menu scene has replaced
		// the splash.
		Host.Run(0.1f);
		Assert.InRange(bar.fillAmount, 0.1f, 0.9f);
		Host.Run(0.2f);
		Assert.Equal(1, bar.fillAmount);
		Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Back_buttons_and_Escape_return_where_the_player_came_from()
	{
		Play.Menu();
		Host.Touch("StoreButton");
		Assert.True(Play.Shown("StorePanel"));
		// Each back step is checked against the panel it left from, not just that some panel
		// closed.
		Host.Touch("StoreBack");
		Assert.True(Play.Shown("MainMenuPanel") && !Play.Shown("StorePanel"));
		Host.Touch("CreditsButton");
		Host.Press(KeyCode.Escape);
		Assert.True(Play.Shown("MainMenuPanel") && !Play.Shown("CreditMenuPanel"));

		Host.Touch("PlayButton");
		Host.Touch("Player1");
		Assert.True(Play.Shown("LevelSelectionPanel") && !Play.Shown("TotalCurrencyPanel"));
		// Level selection hides the coin total; going back shows it again along with player
		// selection.
		Host.Touch("LevelSelectionBack");
		Assert.True(Play.Shown("PlayerSelectionPanel") && Play.Shown("TotalCurrencyPanel") && !Play.Shown("LevelSelectionPanel"));
		Host.Touch("PlayerFreeCoins");
		Host.Touch("WatchVideoBack");
		Assert.True(Play.Shown("PlayerSelectionPanel") && !Play.Shown("FreeCurrencyPanel"));
		// The back event is raised directly with null arguments and must return from player
		// selection to the main menu.
		AceEvents.OnBackButtonPress(null, null);
		Assert.True(Play.Shown("MainMenuPanel") && !Play.Shown("PlayerSelectionPanel"));
		Assert.Equal(MenuStates.mainMenu, Menus.currentMenu);
	}

	[Fact]
	public void Ok_on_the_insufficient_coins_popup_closes_it_and_shows_the_store()
	{
		Play.Menu();
		Host.Touch("StoreButton");
		// With PlayerPrefs wiped there are no coins, so Buy opens the insufficient popup in place
		// of the store.
		Host.Touch("Buy");
		Assert.True(Play.Shown("InsufficientPopUpPanel") && !Play.Shown("StorePanel"));
		Host.Touch("ok");
		Assert.True(Play.Shown("StorePanel") && !Play.Shown("InsufficientPopUpPanel"));
	}

	[Fact]
	public void A_watched_video_pays_free_coins_and_without_one_the_no_video_panel_shows()
	{
		Play.Menu();
		Host.Touch("FreeCoinsButton");
		Assert.True(Play.Shown("VideoAvailable") && !Play.Shown("NoAvailable"));
		// NoFill is set before the touch: the watched video still pays 1000 coins, after which
		// only NoAvailable shows.
		GoogleMobileAds.Api.RewardBasedVideoAd.Instance.NoFill = true;
		Host.Touch("Watch");
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCurrency"));
		Assert.Equal("1000", Play.Text("Coins"));
		Assert.True(Play.Shown("NoAvailable") && !Play.Shown("VideoAvailable"));
		// The second Watch touch reports false and the balance stays at 1000.
		Assert.False(Host.Touch("Watch"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCurrency"));
	}

	[Fact]
	public void A_video_unlocks_the_next_level_and_back_returns_to_level_selection()
	{
		Play.Menu();
		Host.Touch("PlayButton");
		Host.Touch("Player1");
		Host.Touch("UnlockByVideo");
		// From a fresh start Level_2 is next to unlock; watching saves Level_2 as 3 and moves
		// nextLevel to Level_3, which the info text then names.
		Assert.Equal("Watch a video to unlock Level_2", Play.Text("Info"));
		Host.Touch("watchVideo");
		Assert.Equal(3, PlayerPrefs.GetInt("Level_2"));
		Assert.Equal("Level_3", PlayerPrefs.GetString("nextLevel"));
		Assert.True(Play.Shown("LevelSelectionPanel") && !Play.Shown("VideoUnlockPanel"));
		Host.Touch("UnlockByVideo");
		Assert.Equal("Watch a video to unlock Level_3", Play.Text("Info"));
		Host.Touch("backToLevelSelection");
		Assert.True(Play.Shown("LevelSelectionPanel") && !Play.Shown("VideoUnlockPanel"));
	}

	[Fact]
	public void A_level_button_stays_locked_until_the_previous_scene_is_won()
	{
		Play.Menu();
		Host.Touch("PlayButton");
		Host.Touch("Player2");
		Assert.True(GameObject.Find("Level14").GetComponent<UnlockLevel>().LockImage.activeSelf);
		// Touching a locked button leaves the menu scene loaded.
		Host.Touch("Level14");
		Assert.Equal("MainMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

		// With ForestLevelUnlock and Next set to 1 and the menu reloaded, Level14 unlocks while
		// Level27 stays locked.
		PlayerPrefs.SetInt("ForestLevelUnlock", 1);
		PlayerPrefs.SetInt("Next", 1);
		Host.LoadScene("MainMenu");
		Assert.False(GameObject.Find("Level14").GetComponent<UnlockLevel>().LockImage.activeSelf);
		Assert.True(GameObject.Find("Level27").GetComponent<UnlockLevel>().LockImage.activeSelf);
		Host.Touch("Level14");
		// The button loads StreetLevel with only the Level14 group active and Player2, chosen
		// before the reload.
		Assert.Equal("StreetLevel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.True(Play.Shown("Level14") && !Play.Shown("Level13"));
		Assert.Equal("Player2", GameController.currentPlayer.name);
	}

	[Fact]
	public void Menu_music_is_one_of_five_and_switches_at_most_every_20_seconds_unless_stopped()
	{
		// Loading the menu starts one of BG_Music1 to BG_Music5 on loop.
		Assert.Matches("Audio: play BG_Music[1-5] \\(loop\\)", Play.Output(Play.Menu));
		// After StopAllBG, PlayOneBg starts a track at once, printing the stop before the play.
		string stopped = Play.Output(() => { BgMusicHandler.StopAllBG(); BgMusicHandler.PlayOneBg(); });
		Assert.Matches("stop BG_Music[1-5](.|\n)*play BG_Music[1-5]", stopped);
		// A call straight after prints nothing, since no switch comes within 20 seconds.
		Assert.Equal("", Play.Output(BgMusicHandler.PlayOneBg));
		Host.Run(20.1f);
		Assert.Matches("play BG_Music[1-5]", Play.Output(BgMusicHandler.PlayOneBg));

		// The 20 seconds run on from a switch late in the scene before.
		Host.LoadScene("MainMenu");
		// Reloading the menu does not reset that gap: PlayOneBg stays silent until 20 seconds have
		// passed.
		Assert.Equal("", Play.Output(BgMusicHandler.PlayOneBg));
		Host.Run(20.1f);
		Assert.Matches("play BG_Music[1-5]", Play.Output(BgMusicHandler.PlayOneBg));
	}
}
