/*
 * Moves the object's world position back and forth around where it stood at Start. Each moving
 * axis adds Distance times the sine of time since level load times Frequency. movementMode picks
 * which axes move, and the other axes stay at their start values.
 */
using UnityEngine;

public class TrignometricMovement : Ace
{
	public MovementMode movementMode;

	public enum MovementMode
	{
		Horizontal,
		Vertical,  //Y
		Diagonal
	}

	Vector3 StartPosition, Position;
	public Vector3 Frequency;
	public Vector3 Distance;
	
	void Start()
	{
		StartPosition = thisTrans.position;
	}
	void Update()
	{
		switch (movementMode)
		{
			case MovementMode.Horizontal:
				// For example, with Distance.x 2 and Frequency.x 1, x swings between start−2 and
				// start+2 and makes one full cycle every 2π, about 6.28 seconds.
				Position.x = Distance.x * Mathf.Sin(Time.timeSinceLevelLoad * Frequency.x) + StartPosition.x;
				Position.y = StartPosition.y;
				// Horizontal moves z as well, so the path lies in the x–z plane.
				Position.z = Distance.z * Mathf.Sin(Time.timeSinceLevelLoad * Frequency.z) + StartPosition.z;
				break;

			case MovementMode.Vertical:
				Position.x = StartPosition.x;
				Position.y = Distance.y * Mathf.Sin(Time.timeSinceLevelLoad * Frequency.y) + StartPosition.y;
				Position.z = StartPosition.z;
				break;

			case MovementMode.Diagonal:
				Position.x = Distance.x * Mathf.Sin(Time.timeSinceLevelLoad * Frequency.x) + StartPosition.x;
				Position.y = Distance.y * Mathf.Sin(Time.timeSinceLevelLoad * Frequency.y) + StartPosition.y;
				Position.z = StartPosition.z;
				break;
		}
		thisTrans.position = Position;
	}
}
