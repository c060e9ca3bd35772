using System;
using System.Collections;
using UnityEngine;

public static class AceHelper
{
	/// <summary>
	/// A coroutine that waits the seconds in scaled time, then calls back.
	/// </summary>
	public static IEnumerator waitThenCallback(float seconds, Action callback)
	{
		yield return new WaitForSeconds(seconds);
		callback();
	}
}

public static class Extensions
{
	/// <summary>
	/// Maps value linearly from from1..to1 onto from2..to2.
	/// </summary>
	public static float Remap(this float value, float from1, float to1, float from2, float to2)
	{
		return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
	}

	public static T GetOneFromArray<T>(this T[] array)
	{
		return array[UnityEngine.Random.Range(0, array.Length)];
	}
}

public enum MenuStates { mainMenu, PlaySelections, Exit, CreditMenu, StoreSelection, LevelSelection, FreeCoinsScene }

public enum scorecardstates { Show_Ui, show_score, show_bestScore, show_Stats, show_currency, show_buttons, None }
