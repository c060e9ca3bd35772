/*
 * Plays a clip chosen by the name that each sound event passes. A one-shot plays through the
 * AudioSource that GetComponent finds on this object. Each looped name gets its own AudioSource,
 * added on its first request and kept in a dictionary, so later plays and stops of that name reach
 * the same source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the clip of each name that AceEvents asks for: once, looping, or stops that loop.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioClip[] Clips;
	Dictionary<string, AudioSource> loops = new Dictionary<string, AudioSource>();

	void OnEnable()
	{
		AceEvents.PlaySingleShotSound += PlaySingleShot;
		AceEvents.PlayLoopSound += PlayLoop;
		AceEvents.StopLoopSound += StopLoop;
	}

	void OnDisable()
	{
		AceEvents.PlaySingleShotSound -= PlaySingleShot;
		AceEvents.PlayLoopSound -= PlayLoop;
		AceEvents.StopLoopSound -= StopLoop;
	}

	/// <summary>
	/// A name that matches no clip gives null, the default that Array.Find returns when nothing
	/// matches.
	/// </summary>
	AudioClip FindClip(object name)
	{
		return Array.Find(Clips, clip => clip.name == name.ToString());
	}

	void PlaySingleShot(object obj, EventArgs args)
	{
		GetComponent<AudioSource>().PlayOneShot(FindClip(obj));
	}

	void PlayLoop(object obj, EventArgs args)
	{
		AudioSource source;
		// A second PlayLoop of the same name reuses the source it already has and restarts it,
		// rather than adding another.
		if (!loops.TryGetValue(obj.ToString(), out source))
		{
			source = gameObject.AddComponent<AudioSource>();
			source.clip = FindClip(obj);
			source.loop = true;
			loops[obj.ToString()] = source;
		}
		source.Play();
	}

	void StopLoop(object obj, EventArgs args)
	{
		AudioSource source;
		if (loops.TryGetValue(obj.ToString(), out source))
			source.Stop();
	}
}
