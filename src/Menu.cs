using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
       /// <summary>
       /// Called by the menu button; Reception must be a scene in the build.
       /// </summary>
       public void click () {
            SceneManager.LoadScene("Reception");
        }
}
