/*
 * Yaws this object with horizontal mouse movement and pitches the main camera with vertical
 * movement each frame, keeping the accumulated pitch within plus or minus UpDownRange.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float VerticalRotation;
    public float UpDownRange = 60f;
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, Input.GetAxis("Mouse X"), 0);
        float VerticalRotationInput = Input.GetAxis("Mouse Y");
        VerticalRotation -= VerticalRotationInput;
        // With UpDownRange 60, an accumulated pitch of 75 is held at 60.
        VerticalRotation = Mathf.Clamp(VerticalRotation, -UpDownRange, UpDownRange);
        Camera.main.transform.localRotation = Quaternion.Euler(VerticalRotation, 0, 0);
    }
}
