/*
 * Covers scripts outside the level flow: scenery motion in a forest level, a mouse-look scene, the
 * R, G and H keys, the try-count asset and the vibration calls. Motion checks compare transforms
 * with formulas of Time.timeSinceLevelLoad, read after the frames have run, so both sides use the
 * same time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class OtherTests
{
	[Fact]
	public void Scenery_moves_as_each_script_says()
	{
		Play.Level(2, "ForestLevel", 0);
		Transform swaying = GameObject.Find("Target_2_5_TARGET").transform, pulsing = GameObject.Find("Target_2_6_TARGET").transform;
		pingPongRotate spin = pulsing.GetComponent<pingPongRotate>();
		Host.Run(0.9f);
		// At 0.9 seconds the spin is partway up its range; 0.3 seconds later its speed has flipped
		// to -30.
		float before = pulsing.localEulerAngles.z;
		Assert.InRange(before, 1, 30);
		Host.Run(0.3f);
		Assert.Equal(-30, spin.rotateSpeed);
		// The flip eases the spin round; the angle doesn't snap back to zero.
		float turning = pulsing.localEulerAngles.z;
		Assert.True(turning > before);
		Host.Run(1);
		Assert.True(pulsing.localEulerAngles.z < turning);

		UnityEngine.UI.Text tap = GameObject.Find("TapToStart").GetComponent<UnityEngine.UI.Text>();
		bool on = false, off = false;
		// 150 frames must catch the TapToStart text both enabled and disabled.
		for (int frame = 0; frame < 150; frame++)
		{
			Host.Frame();
			on |= tap.enabled;
			off |= !tap.enabled;
		}
		float t = Time.timeSinceLevelLoad;
		Assert.True(on && off);
		Assert.Equal(1.5f + 0.2f * Mathf.Sin(t), swaying.position.y, 3);
		// The remapped angle lies from -45 to 45 while localEulerAngles reads 0 to 360, so adding
		// 360 and taking the remainder lines them up: -45 becomes 315.
		Assert.Equal((Mathf.Sin(t * 0.5f).Remap(-1, 1, -45, 45) + 360) % 360, swaying.localEulerAngles.z, 2);
		Assert.Equal(1 + 0.1f * Mathf.Sin(t * 2), pulsing.localScale.x, 3);
		Assert.Equal(GameObject.Find("Balloon").transform.position.y + 5, GameObject.Find("Clouds").transform.position.y, 3);
		Assert.Contains(GameObject.Find("Ground").GetComponent<MeshRenderer>().material.GetTexture("_mask3").name, new[] { "Grass", "Gravel" });
	}

	[Fact]
	public void Mouse_moves_turn_the_body_and_tilt_the_main_camera_within_range()
	{
		Host.LoadScene("MouseLook");
		// A move of 100 by 50 turns the body 10 degrees and sets the camera to 355, that is -5; a
		// move of 2000 stops at 300, that is -60.
		Host.MoveMouse(100, 50);
		Assert.InRange(GameObject.Find("Body").transform.eulerAngles.y, 9.9f, 10.1f);
		Assert.InRange(Camera.main.transform.localEulerAngles.x, 354.9f, 355.1f);
		Host.MoveMouse(0, 2000);
		Assert.InRange(Camera.main.transform.localEulerAngles.x, 299.9f, 300.1f);
	}

	[Fact]
	public void R_reloads_the_level_and_G_and_H_save_numbered_screenshots()
	{
		Play.Level(1);
		Host.Run(1);
		Host.Press(KeyCode.R);
		// R reloads the scene, so the level clock restarts near zero.
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
		Assert.Equal("ForestLevel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Host.Press(KeyCode.G);
		Host.Press(KeyCode.H);
		// G and H share one counter, so the first file is numbered 0 and the second 1; deleting
		// them keeps a later run from finding old files.
		string[] files = { "ShootingGame_ScreenShot-1920X1080-0.png", "ShootingGame_HIGH_ScreenShot-1920X1080-1.png" };
		foreach (string file in files)
		{
			Assert.True(File.Exists(file));
			File.Delete(file);
		}
	}

	[Fact]
	public void The_try_count_asset_lists_levels_0_to_80()
	{
		Play.Fresh();
		PlayerPrefs.SetInt("TryCount_Level_80", 4);
		tryCountData data = ScriptableObject.CreateInstance<tryCountData>();
		Host.Validate(data);
		// Levels 0 to 80 give 81 entries; with prefs wiped, a level never set reads 0.
		Assert.Equal(81, data.tryCount.Count);
		Assert.Equal(4, data.tryCount[80]);
		Assert.Equal(0, data.tryCount[0]);
	}

	[Fact]
	public void Vibrate_and_Cancel_reach_the_vibrator()
	{
		string output = Play.Output(() => { Vibration.Vibrate(500); Vibration.Cancel(); });
		Assert.Contains("getSystemService(vibrator).vibrate(500)", output);
		Assert.Contains("getSystemService(vibrator).cancel()", output);
	}
}
