using UnityEngine;

public class teleport : MonoBehaviour
{
    public GameObject superteletransportador;
    public string nombreCapa;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only an object named PJ is moved; it takes the destination's position and the given
        // sorting layer.
        if(collision.name == "PJ")
        {
            collision.gameObject.transform.position = superteletransportador.transform.position;
            collision.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = nombreCapa;
        }
    }
}
