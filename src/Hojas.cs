using UnityEngine;

public class Hojas : MonoBehaviour
{
    public GameObject Pantalla;
    public SpriteRenderer HojaPantalla;
    // Start is called before the first frame update
    void Start()
    {
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Matches by object name, so the character must be named exactly PJ.
        if (collision.name == "PJ")
        {
            Pantalla.SetActive(true);
            HojaPantalla.sprite = this.gameObject.GetComponent<SpriteRenderer>().sprite;
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.name == "PJ")
        {
            if (Input.GetKey(KeyCode.E))
            {
                DesactivarPantalla();
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        // PJ leaving an open sheet also closes it, counts it and destroys it, as E does.
        if (collision.name == "PJ" && Pantalla.activeSelf)
        {
            DesactivarPantalla();
        }
    }

    private void DesactivarPantalla()
    {
        Pantalla.SetActive(false);
        // The counter is static, so it is shared by all instances and survives scene loads.
        PJ.contador++;
        Destroy(this.gameObject);
    }


}
