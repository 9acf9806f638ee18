/*
 * Checks every valve each frame and shows steam on active valves. When all valves are active at
 * once, it waits two seconds and checks again; if they are still all active, it marks the pipe
 * complete and opens the linked door.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PipeManager : MonoBehaviour
{

    [System.Serializable]
    public class Valve
    {

        public PipeValve ValveScript;
        public GameObject SteamPuffs;
    }

    public Valve[] Valves;

    public bool PipeComplete;

    public Door door;
    void Start()
    {
        
    }

    void Update()
    {

        bool Can = true;

        for (int i = 0; i < Valves.Length; i++)
        {
            if(!Valves[i].ValveScript.Active){
                Can = false;

                Valves[i].SteamPuffs.SetActive(false);
            }else if(!Valves[i].SteamPuffs.activeSelf && Can){
                Valves[i].SteamPuffs.SetActive(true);
                
            }
        }

        if(Can){
            // A new coroutine starts on every frame that all valves are active, and each one
            // checks the valves again after its own 2-second wait.
            StartCoroutine(WaitNCheck());
        }

    }

    public IEnumerator WaitNCheck(){

        yield return new WaitForSeconds(2);
        bool CanComplete = true;

        for (int i = 0; i < Valves.Length; i++)
        {
            if(!Valves[i].ValveScript.Active){
                CanComplete = false;

                Valves[i].SteamPuffs.SetActive(false);
            }else if(!Valves[i].SteamPuffs.activeSelf && CanComplete){
                Valves[i].SteamPuffs.SetActive(true);
                
            }
        }

        if(CanComplete){
            PipeComplete = true;
            door.open = true;
            // Disabling the collider lets the player walk through the opened door.
            door.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
