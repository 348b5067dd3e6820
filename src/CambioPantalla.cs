using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioPantalla : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any key or mouse button held starts play by loading this scene by name.
        if (Input.anyKey)
        {
            SceneManager.LoadScene("PruebaTeleport");
        }
    }
}
