/*
 * Moves the player while MoveEnabled is set, which Dialog turns off during conversations. It sets
 * rigidbody velocity from the axes, mirrors the x scale to face the last horizontal direction and
 * picks a run or idle animation. Touching a Spike trigger reloads the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playerMove : MonoBehaviour
{

    public float PlayerMoveSpeed;
    public bool facingLeft, facingForward;

    private Rigidbody RB;

    public Animator anim;

    public bool MoveEnabled;
    void Start() {
        RB = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if(MoveEnabled){

            // Positive vertical input clears facingForward, which selects the back animations;
            // both facing flags keep their value while their axis is zero.
            if(Input.GetAxis("Vertical") > 0){
            facingForward = false;
        }

        if(Input.GetAxis("Vertical") < 0){
            facingForward = true;
        }

        

        if(Input.GetAxis("Horizontal") > 0){
            facingLeft = true;
        }

        if(Input.GetAxis("Horizontal") < 0){
            facingLeft = false;
        }

        // The input is not normalised, so full diagonal input moves about 1.41 times faster than a
        // single axis.
        RB.velocity = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * PlayerMoveSpeed;

        if(facingLeft){
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }else{
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }

        if(Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0){
            if(facingForward){
                anim.Play("Idle");
            }else{
                anim.Play("BackIdle");
            }
        }else if(!facingForward && Input.GetAxis("Horizontal") != 0){
            anim.Play("RunBack");
        }else if(!facingForward && Input.GetAxis("Horizontal") == 0){
            anim.Play("RunDirectBack");
        }else if(facingForward && Input.GetAxis("Vertical") == 0){
            anim.Play("Run");
        }else if(facingForward && Input.GetAxis("Vertical") != 0){
            anim.Play("RunForward");
        }
    
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Spike"){
            // Reloads the active scene by name.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
