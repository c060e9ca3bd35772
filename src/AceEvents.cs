using System;

/// <summary>
/// The events the game's scripts talk through. Each sender passes a name as the object.
/// </summary>
public static class AceEvents
{
	public static EventHandler AceActionCall, AceTweenCall, OnGameEnd, OnBackButtonPress, PlayMenuTween;
	public static EventHandler CheckIfVideoAvailable, showVideo, PlaySingleShotSound, OnPlayerRespawn, OnGameStart;
	public static EventHandler PlayLoopSound, StopLoopSound;
	// Raised by a touched AceButton with its name; Ace.OnButtonClick answers it.
	public static EventHandler OnAceButtonClick;
	public static bool isVideoAvailableToShow;
}
