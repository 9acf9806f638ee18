using UnityEngine;

public class Radio : MonoBehaviour
{
    public float Frequency, Multiplier;
    void Start()
    {

    }

    void Update()
    {
        // Clamping happens before scroll input is added, so Frequency can sit outside 0 to 100
        // until the next frame.
        Frequency = Mathf.Clamp(Frequency, 0, 100);
        Frequency += Input.GetAxis("Mouse ScrollWheel") * Multiplier;
    }
}
