/*
 * Eases the object's local yaw toward an angle between LowRot.y and HighRot.y, chosen by where the
 * radio frequency sits between LowFreqRange and HighFreqRange. A frequency outside that range
 * clamps to the nearer end, and only the y parts of LowRot and HighRot are used.
 */
using UnityEngine;

public class RotateFromKnob : MonoBehaviour
{
    public float LowFreqRange, HighFreqRange;

    public Vector3 LowRot, HighRot;

    public Radio radio;
    void Start()
    {
        
    }

    void Update()
    {

        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Mathf.LerpAngle(transform.localEulerAngles.y, Mathf.LerpAngle(LowRot.y, HighRot.y, Mathf.InverseLerp(LowFreqRange, HighFreqRange, radio.Frequency)), Time.deltaTime * 4), transform.localEulerAngles.z);
    }
}
