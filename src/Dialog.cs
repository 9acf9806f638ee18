using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class Dialog : MonoBehaviour
{

    public string[] Lines;
    public AudioClip[] LinesClip;

    public int Index;
    public string Printing;

    public Text UIText;

    public playerMove PM;

    public float TxtScroll;

    private string[] characters;

    public Animator UIAnim;

    public bool StartWithScene;

    public float StartDelay;
    private bool DoDialog;

    public AudioSource ASS;
    public bool DoAnimate = true;
    void Start()
    {
        if(StartWithScene){
            StartCoroutine(BeginUI(StartDelay));
        }
    }

    public IEnumerator BeginUI(float del){

        yield return new WaitForSeconds(del);

        Index = 0;

        UIAnim.Play("OpenTextBox");
        PM.MoveEnabled = false;

        if(DoAnimate){
            PM.anim.Play("ListenIdle");
        }

        ASS.clip = LinesClip[Index];
        ASS.Play();
        TxtScroll = 0;

        // characters[i] holds the first i+1 characters, so "Hi" gives "H" then "Hi"; LinesClip
        // needs an entry for every index of Lines.
        characters = new string[Lines[Index].Length];

        for(int i = 0; i < Lines[Index].Length; i++){
            characters[i] = Lines[Index].Substring(0, i);
            characters[i] += Convert.ToString(Lines[Index][i]);
        }

        DoDialog = true;
    }

    private void EndUI(){
        UIAnim.Play("CloseTextBox");
        PM.MoveEnabled = true;
        // Callers such as FinalYes wait for enabled to become false to know the dialog has
        // finished.
        enabled = false;
    }

    void Update()
    {
        if(DoDialog){
            if(Input.GetButtonDown("PickUp")){
            Index++;
            if(Index >= Lines.Length){
                EndUI();
            }else{
                ASS.clip = LinesClip[Index];
                ASS.Play();
                TxtScroll = 0;
                characters = new string[Lines[Index].Length];

                for(int i = 0; i < Lines[Index].Length; i++){
                    characters[i] = Lines[Index].Substring(0, i);
                    characters[i] += Convert.ToString(Lines[Index][i]);
                }
            }
        }

        if(Index >= Lines.Length){
            EndUI();
        }else{
            // This counts frames, not seconds, and the clamp holds at the full line, so a
            // 5-character line is complete on the fourth frame.
            TxtScroll++;
            TxtScroll = Mathf.Clamp(TxtScroll, 0, Lines[Index].Length - 1);
            Printing = characters[Mathf.FloorToInt(TxtScroll)];
        }
        UIText.text = Printing;
        }
    }
}
