/*
 * Plays one of five background tracks, BG_Music1 to BG_Music5, picked at random through the
 * AceEvents loop-sound events. PlayOneBg changes the track at most once every 20 seconds, and a
 * StopAllBG call lifts that limit for the next call.
 */
using System;
using UnityEngine;

public class BgMusicHandler : Ace {

	static bool noBg;
	static float lastTime = 0;

	void NeverRuns()
	{
		Handheld.Vibrate();
	}

    public void Start()
	{
		AceEvents.PlayLoopSound.Invoke("BG_Music" + UnityEngine.Random.Range(1, 6), null);
	}

    public static void PlayOneBg()
    {
		// Example: a call 12 seconds after the last change returns early unless StopAllBG has run
		// since then.
		if (Time.time - lastTime < 20 && noBg == false)
			return;

		for (int i = 1; i < 6; i++)
		{
			if (AceEvents.StopLoopSound != null)
			{
				AceEvents.StopLoopSound("BG_Music" + i, null);
			}
		}

		AceEvents.PlayLoopSound.Invoke("BG_Music" + UnityEngine.Random.Range(1, 6), null);

		noBg = false;
		lastTime = Time.time;
	}

	public static void StopAllBG()
	{
		for (int i = 1; i < 6; i++)
		{
			if (AceEvents.StopLoopSound != null)
			{
				AceEvents.StopLoopSound("BG_Music" + i, null);
			}
		}
		noBg = true;
    }

}
