/*
 * Checks how a level scene sets itself up from PlayerPrefs and how play then runs: which level
 * group and player appear, the clock and bullet counts per level, when the tutorial holds the
 * clock, how drags turn the aim within limits, and how shots down targets and score. Play.Level
 * wipes saved state and statics before each load, while Host.LoadScene on its own keeps them,
 * which the tutorial test relies on.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void A_saved_level_starts_alone_with_time_and_bullets_from_its_targets_and_the_saved_player()
	{
		Play.Fresh();
		// Set after Play.Fresh so the load is seen to reset the score to 0.
		Ace.GameScore = 99;
		// Index 1 selects the object named Player2.
		PlayerPrefs.SetInt("PlayerIndex", 1);
		PlayerPrefs.SetInt("Level", 2);
		Host.LoadScene("StreetLevel");
		Assert.True(Play.Shown("Level2") && !Play.Shown("Level1") && !Play.Shown("Level3"));
		// Level 2 gets 60 seconds and 8 bullets; level 27 below gets 28 and 5.
		Assert.Equal(60, Ace.MaxGameTime);
		Assert.Equal(8, Ace.CurrentBullets);
		Assert.Equal("Player2", GameController.currentPlayer.name);
		Assert.Equal(new Vector3(0, 1.5f, 0), GameController.currentPlayer.transform.position);
		// Play.Shown finds only active objects, so the scene's Main Camera must be inactive or
		// gone once the player is placed.
		Assert.False(Play.Shown("Main Camera"));
		Assert.Equal(0, Ace.GameScore);

		Play.Level(27);
		Assert.Equal(28, Ace.MaxGameTime);
		Assert.Equal(5, Ace.CurrentBullets);

		// Play.Fresh does not reset CurrentBullets, so the 3 surviving shows that level 41, which
		// has no group among Level1 to Level40, sets no count of its own.
		Ace.CurrentBullets = 3;
		Play.Level(41);
		for (int n = 1; n <= 40; n++)
			Assert.False(Play.Shown("Level" + n));
		Assert.Equal(3, Ace.CurrentBullets);
	}

	[Fact]
	public void The_tutorial_shows_on_the_first_five_starts_and_a_tap_starts_play_and_levels_that_hide_it_start_at_once()
	{
		// A count of 4 makes this the fifth start, still within the five tutorial starts.
		Play.Level(1, tutorialsShown: 4);
		Assert.True(Play.Shown("TutoContainer"));
		Host.Run(1);
		// The clock holds at 50 while the tutorial is up and only starts after the tap.
		Assert.Equal(50, Ace.gameTime);
		Host.Touch("DragArea");
		Assert.False(Play.Shown("Tutorial"));
		Assert.True(Play.Shown("HUD"));
		Host.Run(1);
		Assert.InRange(Ace.gameTime, 48.9f, 49.1f);

		Play.Level(1, tutorialsShown: 5);
		Assert.False(Play.Shown("Tutorial"));
		Assert.True(GameController.StartTime);

		// After a started level, the next level's tutorial still holds the clock.
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetInt("AlreadyShownCount", 0);
		// LoadScene without Play.Fresh keeps StartTime from the level before, yet the clock still
		// holds at 60.
		Host.LoadScene("ForestLevel");
		Host.Run(1);
		Assert.True(Play.Shown("TutoContainer"));
		Assert.Equal(60, Ace.gameTime);

		// Level 3 hides the tutorial: its clock runs from the start, and a win pays for the time taken.
		Play.Level(3, tutorialsShown: 0);
		Assert.False(Play.Shown("Tutorial"));
		Host.Run(1.1f);
		// 1.1 seconds in, the clock reads about 38.9, so level 3 starts at 40.
		Assert.InRange(Ace.gameTime, 38.8f, 39);
		Play.Shoot();
		Play.Shoot();
		Host.Run(7);
		// EarnedCoins is read after two shots and a seven-second wait, so those two shots must
		// finish level 3.
		Assert.True(int.Parse(Play.Text("EarnedCoins")) > 0);
	}

	[Fact]
	public void A_drag_turns_the_aim_within_the_limits_and_leans_the_gun()
	{
		Play.Level(1);
		Transform player = GameController.currentPlayer.transform;
		// Euler angles read 0 to 360: a -400 drag gives 340, 20 degrees left; -2000 more stops at
		// 300 (-60) and 4000 back stops at 60, so yaw stays within 60 degrees either way.
		Host.Drag(-400, 0);
		Assert.InRange(player.eulerAngles.y, 339.9f, 340.1f);
		Assert.InRange(player.GetComponent<PlayerGunController>().GunMeshTrans.localEulerAngles.z, 0.5f, 20);
		Host.Drag(-2000, 0);
		Assert.InRange(player.eulerAngles.y, 299.9f, 300.1f);
		Host.Drag(4000, 0);
		Assert.InRange(player.eulerAngles.y, 59.9f, 60.1f);
		Host.Drag(0, 1000);
		// An x of 330 is -30 degrees.
		Assert.InRange(player.eulerAngles.x, 329.9f, 330.1f);
	}

	[Fact]
	public void Shots_destroy_targets_in_passing_score_streaks_and_count_misses()
	{
		Play.Level(1);
		Host.Run(1.1f);
		// After the 1.1-second wait one shot downs the first target: its collider goes off, chunks
		// appear, 7 bullets drop to 6 and 20 points score.
		Play.Shoot();
		Assert.False(GameObject.Find("Target_1_1_TARGET").GetComponent<Collider>().enabled);
		Assert.True(Play.Shown("Chunks"));
		Assert.Equal(1, Ace.TargetDestroyed);
		Assert.Equal(6, Ace.CurrentBullets);
		Assert.Equal(20, Ace.GameScore);
		Assert.Equal("20", Play.Text("Score"));

		// The same pooled bullet flies again: only this flight's three targets count for it.
		Play.Shoot();
		Assert.Equal(4, Ace.TargetDestroyed);
		// The score climbs from 20 to 140, so the three targets of this flight add 120 together.
		Assert.Equal(140, Ace.GameScore);

		// A crate and its lid on the crosshair stop the bullet in the same frame: one miss.
		Play.AimAt(new Vector3(0, 10, 12));
		Ray aim = GameController.currentPlayer.GetComponent<PlayerGunController>().playerCam.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
		foreach (string part in new[] { "Crate", "Lid" })
		{
			GameObject crate = new GameObject(part);
			// Both parts sit 20 units along the crosshair ray on the backdrop layer, so the next
			// shot meets them together.
			crate.layer = Scenes.BackdropLayer;
			crate.transform.position = aim.origin + aim.direction * 20;
			crate.AddComponent<Collider>();
		}
		Host.Touch("Shoot");
		Host.Run(0.7f);
		// After 0.7 seconds no bullet remains; the stopped shot counts one miss, clears the
		// streak, scores nothing and still spends a bullet, 5 down to 4.
		Assert.Null(Object.FindObjectOfType<playerBullet>());
		Assert.Equal(1, Ace.missedShots);
		Assert.Equal(0, Ace.KillStreak);
		Assert.Equal(140, Ace.GameScore);
		Assert.Equal(4, Ace.CurrentBullets);
	}
}
