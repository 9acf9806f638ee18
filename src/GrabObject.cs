using UnityEngine;

public class GrabObject : MonoBehaviour
{
    private GameObject touchedObject;

    public GameObject heldObject;

    public Room dimensions;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Dropping is checked first, so one PickUp press either drops the held object or grabs or
        // presses, never both.
        if(Input.GetButtonDown("PickUp") && heldObject != null){
            heldObject.transform.parent = null;
            // Drops the object at a fixed world height of -0.334, wherever it was carried.
            heldObject.transform.position = new Vector3(heldObject.transform.position.x, -0.334f, heldObject.transform.position.z);
            heldObject = null;
        }else if(Input.GetButtonDown("PickUp") && touchedObject != null && heldObject == null){

            if(touchedObject.gameObject.tag == "PickUp"){
                heldObject = touchedObject;
                heldObject.transform.parent = transform;
                // Carried objects are parented to this transform and held 1.15 ahead and 0.1
                // above.
                heldObject.transform.localPosition = new Vector3(0, 0.1f, 1.15f);
            }

            // Pressable objects respond only while their parent object is active; Activate is
            // received by components such as PipeValve.
            if(touchedObject.gameObject.tag == "Pressable" && touchedObject.transform.parent.gameObject.activeSelf){
                touchedObject.gameObject.SendMessage("Activate");
            }
        }
        
    }

    /// <summary>
    /// Only the last PickUp or Pressable trigger reported is remembered, and leaving either tag
    /// clears it even if another is still touched.
    /// </summary>
    private void OnTriggerStay(Collider other){
        if(other.gameObject.tag == "PickUp"){
            touchedObject = other.gameObject;
        }else if(other.gameObject.tag == "Pressable"){
            touchedObject = other.gameObject;
        }
    }

    private void OnTriggerExit(Collider other){
        if(other.gameObject.tag == "PickUp"){
            touchedObject = null;
        }else if(other.gameObject.tag == "Pressable"){
            touchedObject = null;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {

        // there is a lot code to run every time this is called - comments to specify important things
        if (collision.gameObject.tag == "Door" && heldObject != null && heldObject.GetComponent<Key>() != null && collision.gameObject.GetComponent<Door>() != null)
        {
            // iterates through all of door codes - need to open it before knowing if the key is right or not
            for (int i = 0; i < collision.gameObject.GetComponent<Door>().codes.Count; i++)
            {
                // checks if key given code is equal to any of the door codes
                if (heldObject != null && heldObject.GetComponent<Key>().code == collision.gameObject.GetComponent<Door>().codes[i])
                {
                    // Key is correct, destroys it, sets the stored unlock code as true
                    Destroy(heldObject);
                    // Clearing heldObject makes later iterations skip, so one key unlocks at most
                    // one code slot.
                    heldObject = null;
                    collision.gameObject.GetComponent<Door>().unlocked[i] = true;
                    // then checks for all codes to be true, if so, sets the door to open
                    bool open = true;
                    for (int j = 0; j < collision.gameObject.GetComponent<Door>().codes.Count; j++)
                    {
                        if (!collision.gameObject.GetComponent<Door>().unlocked[j])
                        {
                            open = false;
                        }
                    }
                    if (open)
                    {
                        // Making the collider a trigger lets the player pass through the opened
                        // door.
                        collision.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                        collision.gameObject.GetComponent<Door>().open = true;
                    }
                }
            }
        }

        if (collision.gameObject.tag == "Safe" && heldObject != null && heldObject.GetComponent<Key>() != null && collision.gameObject.GetComponent<Safe>() != null && heldObject.GetComponent<Key>().code == collision.gameObject.GetComponent<Safe>().code)
        {
            Safe safe = collision.gameObject.GetComponent<Safe>();
            Destroy(heldObject);
            heldObject = null;
            safe.unlocked = true;
            // The contents spawn at SpawnPosition offset from the safe, tilted -45 degrees on x,
            // under the room root of the safe's dimension, so they show and hide with that room.
            Instantiate(safe.contents, safe.SpawnPosition + safe.transform.position, Quaternion.Euler(-45,0,0), dimensions.Dimensions[safe.dimension].RoomRoot.transform);
        }
    }
}
