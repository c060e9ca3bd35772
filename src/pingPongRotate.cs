/*
 * Rocks the object back and forth around its local Z axis. A repeating timer flips the sign of the
 * target speed, and the applied speed eases toward that target each frame, so each change of
 * direction is gradual.
 */
using UnityEngine;

public class pingPongRotate : Ace
{
    public float rotateSpeed = 10;
    public float catchUpSpeed = 1;
    [Header("Time Difference between each invoke ")]
    public Vector2 InvokeTime;
    float catchUp;
    Vector3 rotar;
    

    private void Start()
    {
        // The first flip comes after InvokeTime.x seconds, and later flips come every InvokeTime.y
        // seconds.
        InvokeRepeating("InverseSpeed", InvokeTime.x,InvokeTime.y );
    }

    private void InverseSpeed()
    {
        rotateSpeed *= -1;
    }

    private void Update()
    {
        catchUp = Mathf.Lerp(catchUp, rotateSpeed, Time.deltaTime * catchUpSpeed);

        rotar.z += catchUp * Time.deltaTime;

        thisTrans.localEulerAngles = rotar;
    }
}
