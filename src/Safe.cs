using UnityEngine;

public class Safe : MonoBehaviour
{
    public bool unlocked;
    public GameObject contents;
    public string code = "A";
    public int dimension;
    public Vector3 SpawnPosition;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
