/*
 * Swaps the active camera between a board view and the main view.
 */
using UnityEngine;

public class InterTablero : MonoBehaviour
{
    public Camera camtab;
    public Camera camaraprincipal;
    public Vector3 posCamara;
    public void ChangeCamera()
    {
        camtab.transform.position = posCamara;
        // Each call flips both flags, so two calls restore the previous state.
        camtab.enabled = !camtab.enabled;
        camaraprincipal.enabled = !camaraprincipal.enabled;
        
    }
    public void principalCamera()
    {
        camtab.enabled = false;
        camaraprincipal.enabled = true;
       
    }
}
