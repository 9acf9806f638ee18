/*
 * Opens a door once something sets open. It plays CorrectSound a single time, then each frame
 * either slides the two elevator halves apart or swings the object toward 130 degrees past its
 * starting yaw. GrabObject sets open when every code has been matched by a key, and PipeManager
 * sets it when the valves are complete.
 */
using System.Collections.Generic;
using UnityEngine;

public class Door : MonoBehaviour
{
    public bool open,  isElevator;
    public GameObject leftDoor, rightDoor;
    private float startRot;

    /// <summary>
    /// GrabObject marks unlocked[i] when a key matching codes[i] touches the door, so unlocked
    /// needs at least as many entries as codes.
    /// </summary>
    public List<string> codes = new List<string>();
    public List<bool> unlocked = new List<bool>();

    public AudioClip CorrectSound;

    public AudioSource ASs;

    private bool playedsfx;
    // Start is called before the first frame update
    void Start()
    {
        startRot = transform.rotation.eulerAngles.y;
    }

    // Update is called once per frame
    void Update()
    {
        if(open){
            if(!playedsfx){
                ASs.clip = CorrectSound;
                ASs.Play();
                playedsfx = true;
            }

            if(isElevator){
                // Movement is per frame: from x = 0 the left half passes -1.3 after about 26 steps
                // of 0.05.
                if(leftDoor.transform.localPosition.x > -1.3f){
                    leftDoor.transform.localPosition = new Vector3(leftDoor.transform.localPosition.x - 0.05f,
                                                                   leftDoor.transform.localPosition.y,
                                                                   leftDoor.transform.localPosition.z);
                }

                if(rightDoor.transform.localPosition.x < 1.3f){
                    rightDoor.transform.localPosition = new Vector3(rightDoor.transform.localPosition.x + 0.05f,
                                                                   rightDoor.transform.localPosition.y,
                                                                   rightDoor.transform.localPosition.z);
                }
            }else{
                // RotateTowards turns at most 1 degree per frame, so the full swing takes about
                // 130 frames.
                transform.rotation = Quaternion.RotateTowards(
                                transform.rotation,
                                Quaternion.Euler(transform.rotation.eulerAngles.x, startRot + 130, transform.rotation.eulerAngles.z),
                                1f);
            }
        }
    }
}
