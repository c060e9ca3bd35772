/*
 * Pulses the local scale around its value at Start. Each axis adds Speed times the sine of level
 * time times Frequency, so Speed acts as the amplitude.
 */
using UnityEngine;

public class TrignometricScale : Ace
{
	Vector3 ThisScale, startingScale;

	public Vector3 Speed;
	public Vector3 Frequency;
	
	void Start()
	{
		startingScale = thisTrans.localScale;
	}

	void Update()
	{
		ThisScale.x = Speed.x * Mathf.Sin(Time.timeSinceLevelLoad * Frequency.x) + startingScale.x;
		ThisScale.y = Speed.y * Mathf.Sin(Time.timeSinceLevelLoad * Frequency.y) + startingScale.y;
		ThisScale.z = Speed.z * Mathf.Sin(Time.timeSinceLevelLoad * Frequency.z) + startingScale.z;
		thisTrans.localScale = ThisScale;
	}
}
