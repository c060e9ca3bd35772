/*
 * Reaches the Android vibrator service through AndroidJavaObject calls. The static fields look up
 * the Unity activity and its vibrator when the class is first used, and Vibrate and Cancel forward
 * to that vibrator.
 */
using UnityEngine;

public static class Vibration
{
	public static AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	public static AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	public static AndroidJavaObject vibrator = currentActivity.Call<AndroidJavaObject>("getSystemService", "vibrator");


	public static void Vibrate(long milliseconds)
	{
		vibrator.Call("vibrate", milliseconds);
	}

	public static void Cancel()
	{
		vibrator.Call("cancel");
	}

}
