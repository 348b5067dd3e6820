using UnityEngine;

public class seguirANina : MonoBehaviour
{
    public GameObject objetoASeguir;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the full position every frame, z included, with no offset.
        this.transform.position = objetoASeguir.transform.position;
    }
}
