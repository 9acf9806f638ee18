/*
 * Maps the radio's 0 to 100 frequency onto a UI slider that eases from x 1666.06 toward -1666.06,
 * and onto a dial set directly from 1666.06 down to -500 degrees.
 */
using UnityEngine;
using UnityEngine.UI;
public class radioUI : MonoBehaviour
{
    public Image Slider, Dial;

    public Radio rad;
    void Start()
    {

    }

    void Update()
    {
        float to = Mathf.Lerp(1666.06f, -1666.06f, Mathf.InverseLerp(0, 100, rad.Frequency));

        Slider.rectTransform.anchoredPosition = new Vector2(Mathf.Lerp(Slider.rectTransform.anchoredPosition.x, to, Time.deltaTime * 4), 0.7999992f);

        Dial.rectTransform.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(1666.06f, -500, Mathf.InverseLerp(0, 100, rad.Frequency)));
    }
}
