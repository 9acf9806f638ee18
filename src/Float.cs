/*
 * Moves the object 0.002 units up or down every frame; on every 60th frame an integer
 * Random.Range(0,2), which returns 0 or 1, gives an even chance of reversing direction.
 */
using System;
using UnityEngine;

public class Float : MonoBehaviour
{
    int count = 0;
    bool up = false;

    void Start()
    {

    }

    void Update()
    {
        count++;
        if (count % 60 == 0 && UnityEngine.Random.Range(0,2) == 0)
        {
            up = !up;
        }

        if (up)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.002f, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.002f, transform.position.z);
        }
    }
}
