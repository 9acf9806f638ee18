/*
 * Runs the ending: plays the idle pose, starts dialog1 after one second and waits until the dialog
 * disables itself, then hides the canvas, plays the ending animation and loads MainMenu 16 seconds
 * later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinalYes : MonoBehaviour
{
    public Animator playerAnim;

    public GameObject Canvas;

    public Dialog dialog1;
    
    void Start(){
        StartCoroutine(ExIntro());
    }

    void Update()
    {
        
    }

    // Final Credit Scene controller
    private IEnumerator ExIntro(){
        
        playerAnim.Play("EndingIdle");
        dialog1.StartCoroutine(dialog1.BeginUI(1));
        while(dialog1.enabled == true)
            yield return null;
        
        Canvas.SetActive(false);
        playerAnim.Play("Ending");
        
        yield return new WaitForSeconds(16);
        SceneManager.LoadScene("MainMenu");
        
        
    }
}
