using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class FirstRoom : MonoBehaviour
{
    public Dialog dialog1, dialog2;

    public Animator UIAnim, PlayerAnim;

    public Image PessSpace;
    public Radio radio;
    void Start(){
        StartCoroutine(Intro());
    }

    void Update()
    {

    }

    // intro for first tutorial level, enables dialog boxes and the scroll tutorial
    private IEnumerator Intro()
    {
        PlayerAnim.Play("IntroAnim");
        yield return new WaitForSeconds(4);

        dialog1.StartCoroutine(dialog1.BeginUI(0));
        // Alpha above 1 shows as fully opaque, so the prompt is solid black while the dialog runs;
        // alpha 0 below hides it.
        PessSpace.color = new Color(0, 0, 0, 255);
        // while dialog box one is up, wait
        while(dialog1.enabled == true)
            yield return null;
        
        PessSpace.color = new Color(255, 255, 255, 0);

        UIAnim.Play("ScrollTut");
        // The second dialog waits until the player scrolls the radio to 25 or more.
        while(radio.Frequency < 25){ yield return null; }
        
        dialog2.StartCoroutine(dialog2.BeginUI(0));
        PessSpace.color = new Color(0, 0, 0, 255);
        // while dialog box two is up, wait
        while(dialog2.enabled == true)
            yield return null;

        PessSpace.color = new Color(255, 255, 255, 0);

        UIAnim.Play("Tut");
    }
}
