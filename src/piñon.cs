using UnityEngine;

public class piñon : MonoBehaviour
{
    public GrupoPines total;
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
        // Adding on enter and subtracting on exit keeps the group sum equal to the fuses now on
        // pins.
        if (collision.CompareTag("Fusible"))
        {
            // Any object tagged Fusible must carry a fusible component.
            total.SumarPines(collision.gameObject.GetComponent<fusible>().resistencia);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Fusible"))
        {
            total.SumarPines(-collision.gameObject.GetComponent<fusible>().resistencia);
        }
    }
}
