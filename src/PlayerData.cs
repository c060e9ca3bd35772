/*
 * A ScriptableObject asset, made from the Create menu, holding tunable player values for movement
 * speed, mesh rotation and bending, touch movement, death spin and a death-ignore flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;

[CreateAssetMenu]public class PlayerData : ScriptableObject {

    public float ForwardMoveSpeed ;
    public float SideMoveSpeed ;
    public float MeshRotationSpeed = 100.0f;
    public float MoveBendVal = 32.0f;
    public float meshRotationInterpol = 32.0f ;

    public float TouchMoveSpeed = 20.0f;

    public float DeadSpinRotation = 1000.0f;

    public bool ignoreDeath ;

}
