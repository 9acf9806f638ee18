using UnityEngine;

public class ShoveFromKnob1 : MonoBehaviour
{
    public float LowFreqRange;

    public float HighFreqRange;

    public Vector3 LowRot;
    public Vector3 HighRot;

    public Radio radio;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    
    // Update is called once per frame
    void Update()
    {
        transform.localPosition = Vector3.Lerp(LowRot, HighRot, Mathf.InverseLerp(LowFreqRange, HighFreqRange, radio.Frequency));
    }
}
