using UnityEngine;

public class GrupoPines : MonoBehaviour
{
    /// <summary>
    /// Sum of fuse values now on the pins; each fuse adds on entering and subtracts on leaving.
    /// </summary>
    private int resistenciaGuardada;
    public int voltajeNecesario;
    public GameObject luces;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SumarPines(int sumar)
    {
        resistenciaGuardada += sumar;
        ChequearSiCumple();
    }

    private void ChequearSiCumple()
    {
        // Lamps light only on an exact match: needing 10, fuses 4 and 6 light them, and a third
        // fuse turns them off.
        if (resistenciaGuardada == voltajeNecesario)
        {
            luces.SetActive(true);
        }
        else
        {
            luces.SetActive(false);
        }
    }
}
