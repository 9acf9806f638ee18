using UnityEngine;

public class Knob : MonoBehaviour
{
    public Radio radio;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Frequency 0 to 100 maps to a yaw of -50 to 50 degrees.
        transform.localRotation = Quaternion.Euler(transform.localRotation.eulerAngles.x, radio.Frequency - 50, transform.localRotation.eulerAngles.z);
    }
}
