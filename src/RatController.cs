/*
 * Wanders a rat with its rigidbody. On random frames it picks a new sideways and depth speed, it
 * stops on every 60th frame, and it mirrors its x scale to face the direction it is moving.
 */
using UnityEngine;

public class RatController : MonoBehaviour
{
    float horizontalSpeed = 2f;
    float verticalSpeed = .2f;
    float movementFrequency = 60f;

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
        // Integer Random.Range(0, 60) returns 0 to 59, so a new heading is chosen on about one
        // frame in 60.
        if(Random.Range(0, 60) == 0){
            horizontalMovement = Random.Range(-horizontalSpeed, horizontalSpeed);
            verticalMovement = Random.Range(-verticalSpeed, verticalSpeed);
        }

        // count starts at 0, so the rat stands still on the first frame and on every 60th frame
        // after; a heading chosen on that same frame is discarded.
        if(count % 60 == 0){
            horizontalMovement = 0;
            verticalMovement = 0;
        }

        rb.velocity = new Vector3(horizontalMovement, 0, verticalMovement);

        // A horizontal speed of zero leaves the scale as it was.
        if(horizontalMovement < 0){
            //flip the rat
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        if(horizontalMovement > 0){
            //flip the rat
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        count++;
    }

    void OnCollisionEnter(Collision collision)
    {
    }

}
