using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TV : MonoBehaviour
{
    public Light spotlight;
    public Material mat;
    private float count;

    public Radio rad;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        mat.SetTextureOffset("_MainTex", new Vector2(count, 0));
        count = count + 0.1f;
        spotlight.intensity = 2.5f + Random.Range(-2f, 2f);
    }

    
}
