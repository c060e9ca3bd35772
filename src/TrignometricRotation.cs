/*
 * Swings the object's local rotation back and forth on one chosen axis. Each frame, the sine of
 * time since level load times Speed is remapped from −1..1 to −Angle..Angle. The other two axes
 * keep their current Euler values.
 */
using UnityEngine;
public class TrignometricRotation : Ace
{
	public RotateAxis selectedAxis = RotateAxis.Z;
	[Range(0, 360)]
	[Space]
	public float Angle = 45;
	[Range(0, 2)]
	[Space]
	public float Speed = 0.5f;

	float counter;
	void Start()
	{
		
	}
	void Update()
	{
		// With Speed 0.5, one full swing takes 4π, about 12.6 seconds.
		counter = Mathf.Sin(Time.timeSinceLevelLoad * Speed);
		switch (selectedAxis)
		{
			case RotateAxis.X:
				thisTrans.localRotation = Quaternion.Euler(new Vector3(counter.Remap(-1f, 1f, -Angle, Angle), thisTrans.localEulerAngles.y, thisTrans.localEulerAngles.z));
				break;

			case RotateAxis.Y:
				thisTrans.localRotation = Quaternion.Euler(new Vector3(thisTrans.localEulerAngles.x, counter.Remap(-1f, 1f, -Angle, Angle), thisTrans.localEulerAngles.z));
				break;

			case RotateAxis.Z:
				thisTrans.localRotation = Quaternion.Euler(new Vector3(thisTrans.localEulerAngles.x, thisTrans.localEulerAngles.y, counter.Remap(-1f, 1f, -Angle, Angle)));
				break;
		}
	}

	public enum RotateAxis
	{
		X, Y, Z
	}
}
