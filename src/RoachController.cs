/*
 * Wanders a cockroach the same way as the rat, but with equal speeds of up to 1 on both axes. It
 * also turns its forward axis along its velocity each frame.
 */
using UnityEngine;

public class RoachController : MonoBehaviour
{
    float horizontalSpeed = 1f;
    float verticalSpeed = 1f;
    float movementFrequency = 20f;

    bool moving =  false;
    float horizontalMovement = 0f;
    float verticalMovement = 0f;

    Rigidbody rb;

    int count = 0;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // On about one frame in 60, it picks a new speed on each axis between -1 and 1.
        if(Random.Range(0, 60) == 0){
            horizontalMovement = Random.Range(-horizontalSpeed, horizontalSpeed);
            verticalMovement = Random.Range(-verticalSpeed, verticalSpeed);
        }

        // Every 60th frame, starting with the first, sets the motion to zero.
        if(count % 60 == 0){
            horizontalMovement = 0;
            verticalMovement = 0;
        }

        rb.velocity = new Vector3(horizontalMovement, 0, verticalMovement);

        if(horizontalMovement < 0){
            //flip the cockroach
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        if(horizontalMovement > 0){
            //flip the cockroach
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        count++;

        // It looks at a point one velocity ahead, so the roach faces where it is heading.
        transform.LookAt(transform.position + rb.velocity);

        
    }

    void OnCollisionEnter(Collision collision)
    {
    }

}
