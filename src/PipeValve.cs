/*
 * Each call to Activate, which GrabObject sends by message, flips Active and mirrors the object
 * vertically by negating its y scale.
 */
using UnityEngine;

public class PipeValve : MonoBehaviour
{

    public bool Active;
    void Start()
    {

    }

    void Update()
    {
        
    }

    private void Activate(){
        
        Active = !Active;

        transform.localScale = new Vector3(transform.localScale.x, -transform.localScale.y, transform.localScale.z);

    }
}
