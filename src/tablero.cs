/*
 * Drags the clicked fuse to the mouse each physics step and snaps the board camera between two
 * views with J and H.
 */
using UnityEngine;

public class tablero : MonoBehaviour
{
    public GameObject fusibleAgarrado;
    public GameObject Sustituto;
    public Camera camtab1;
    // Start is called before the first frame update
    void Start()
    {
        // Sustituto is held whenever no fuse is grabbed, giving FixedUpdate an object to move.
        fusibleAgarrado = Sustituto;
    }

    // Update is called once per frame
    void Update()
    {
       if(Input.GetMouseButtonUp(0))
       {
            fusibleAgarrado = Sustituto;
        }
       if(Input.GetKeyDown(KeyCode.J))
       {
            camtab1.transform.position= new Vector3(188.7f, 276.8f, -10);
        }
       if(Input.GetKeyDown(KeyCode.H))
       {
            camtab1.transform.position= new Vector3(188.7f, 181.7f, -10);
        }
    }
    private void FixedUpdate()
    {
        fusibleAgarrado.transform.position = camtab1.ScreenToWorldPoint(Input.mousePosition) + new Vector3(0, 0, 138.5f);
    }
}
