using UnityEngine;

public class arribaEscalera : MonoBehaviour
{
    //el personaje
    public GameObject PJ;
    //primer piso
    public GameObject piso1;

    //segundo piso
    public GameObject piso2;

    //la escalera
    public GameObject escalera;

    //el nombre de la capa que contiene el segundo piso
    public string piso2Layer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Any collider entering fires this, not only the character.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        piso2.SetActive(true);
        piso1.SetActive(false);
        // Character and stairs move onto the second floor's sorting layer so they sort with its
        // sprites.
        PJ.GetComponent<SpriteRenderer>().sortingLayerName = piso2Layer;
        escalera.GetComponent<SpriteRenderer>().sortingLayerName = piso2Layer;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
