using UnityEngine;

public class Radio : MonoBehaviour
{
    public float Frequency, Multiplier;
    void Start()
    {

    }

    void Update()
    {
        // Scroll input is added first, then Frequency is kept within 0 to 100.
        Frequency += Input.GetAxis("Mouse ScrollWheel") * Multiplier;
        Frequency = Mathf.Clamp(Frequency, 0, 100);
    }
}
