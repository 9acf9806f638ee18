/*
 * Every frame after the linked safe is unlocked, hides the cake and keyhole and shows the lid, new
 * cake and eaten cake.
 */
using UnityEngine;

public class Cake : MonoBehaviour
{
    
    public Safe safe;

    public GameObject cake, lid, newCake, eatenCake, Keyhole;

    void Start(){
        
    }

    void Update()
    {
        if(safe.unlocked){
            cake.SetActive(false);
            lid.SetActive(true);
            newCake.SetActive(true);
            eatenCake.SetActive(true);
            Keyhole.SetActive(false);
        }
    }
}
