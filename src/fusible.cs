/*
 * Clicking this fuse hands it to the board to follow the mouse.
 */
using UnityEngine;

public class fusible : MonoBehaviour
{
    public tablero asignador;
    public int resistencia;


    private void OnMouseDown()
    {
        asignador.fusibleAgarrado = this.gameObject;
    }
}
