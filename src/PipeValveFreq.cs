/*
 * Active is true only on frames when the radio frequency exactly equals desiredFrequency.
 */
using UnityEngine;

public class PipeValveFreq : PipeValve
{
    public Radio radio;
    public float desiredFrequency;
    void Start()
    {

    }

    void Update()
    {
        if(radio.Frequency == desiredFrequency){
            Active = true;
        }else{
            Active = false;
        }
    }
}
