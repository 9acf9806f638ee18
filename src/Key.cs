using UnityEngine;

public class Key : MonoBehaviour
{
    /// <summary>
    /// Compared as an exact string against Door.codes and Safe.code.
    /// </summary>
    public string code = "A";
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
