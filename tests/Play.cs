using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, as one running game does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start program's scenes as a player would.</summary>
public static class Play
{
	static Play()
	{
		Scenes.Register();
	}

	/// <summary>The state of a new start of the program.</summary>
	public static void Fresh()
	{
		PlayerPrefs.DeleteAll();
		Ace.GameScore = Ace.TargetDestroyed = Ace.TotalTargets = Ace.missedShots = Ace.KillStreak = Ace.FiredShotCount = 0;
		Ace.GameRestart = GameController.StartTime = false;
		AudioListener.volume = 1;
		RewardBasedVideoAd.Instance.NoFill = false;
	}

	public static void Menu()
	{
		Fresh();
		Host.LoadScene("MainMenu");
	}

	/// <summary>Starts a level as its menu button does; the tutorial is already seen unless said.</summary>
	public static void Level(int level, string scene = "ForestLevel", int tutorialsShown = 5)
	{
		Fresh();
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("AlreadyShownCount", tutorialsShown);
		Host.LoadScene(scene);
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	/// <summary>What the game prints while the action runs.</summary>
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>Drags until the crosshair is on the point.</summary>
	public static void AimAt(Vector3 point)
	{
		Transform player = GameController.currentPlayer.transform;
		float sensitivity = player.GetComponent<PlayerGunController>().MouseSensitivity;
		Vector3 to = point - player.position;
		double yaw = Math.Atan2(to.x, to.z) * 180 / Math.PI, pitch = -Math.Asin(to.y / to.magnitude) * 180 / Math.PI;
		Host.Drag((float)(Turn(yaw - player.eulerAngles.y) * Screen.width / sensitivity), (float)(-Turn(pitch - player.eulerAngles.x) * Screen.height / sensitivity));
	}

	static double Turn(double degrees)
	{
		return (degrees + 540) % 360 - 180;
	}

	public static void Shoot()
	{
		Host.Touch("Shoot");
		Host.Run(0.5f);
	}

	/// <summary>Downs every target of level 1: the one ahead, the row behind it, the one aside.</summary>
	public static void WinLevel1()
	{
		Host.Run(1.1f);
		Shoot();
		Shoot();
		AimAt(GameObject.Find("Target_1_5_TARGET").transform.position);
		Shoot();
	}
}
