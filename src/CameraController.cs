using UnityEngine;

public class CameraController : MonoBehaviour
{

    [Range(1f, 10f)]
    public float viewSizeMultipler;
    public Transform Target;
    public Vector3 offset;

    private Transform thisTrans;

    // Use this for initialization
    void Start()
    {
        thisTrans = transform;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (Target == null)
            return;

        // Only Y follows the target; X and Z stay fixed at the offset values.
        thisTrans.position = new Vector3(offset.x, Target.position.y + offset.y, offset.z);
    }
}
