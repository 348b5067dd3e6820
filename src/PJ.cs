/*
 * Moves the player with a physics force from raw axis input, drives the walk animation, sorts the
 * sprite by height, and lets E switch to a board camera while inside its trigger. Input is read in
 * Update and applied in FixedUpdate through the shared movimiento field.
 */
using UnityEngine;

public class PJ : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances; Hojas adds one for each sheet it closes.
    /// </summary>
    public static int contador = 0;
    public float Polentades = 0.1f;
    private SpriteRenderer render;
    private Rigidbody2D cuerpo;
    private Animator anim;
    private Vector2 movimiento;
    private float h;
    private float v;
    private bool activar;
    // Start is called before the first frame update
    void Start()
    {
        render = GetComponent<SpriteRenderer>();
        cuerpo = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        print(contador);
        h = Input.GetAxisRaw("Horizontal");
        v = Input.GetAxisRaw("Vertical");
        movimiento = new Vector2(h * Polentades, v * Polentades);
        // Lower objects draw in front; a y of 3.7 gives order -3.
        render.sortingOrder = (int)-this.transform.position.y;
        if(cuerpo.velocity.magnitude > 0.4f || movimiento.magnitude > 0){
             anim.SetBool("movimiento", true);
        }
        else{
            anim.SetBool("movimiento", false);
        }
         anim.SetFloat("horizontal", h);
         anim.SetFloat("Vertical", v);

        if (Input.GetKeyDown(KeyCode.E))
        {
            // E toggles rather than being held; the flag stays set until a board trigger consumes
            // it.
            activar = !activar;
        }
    }

    private void FixedUpdate()
    {
        cuerpo.AddForce(movimiento, ForceMode2D.Force);
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("tablero") && activar == true)
        {
            collision.gameObject.GetComponent<InterTablero>().ChangeCamera();
            activar = false;
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("tablero"))
        {
            collision.gameObject.GetComponent<InterTablero>().principalCamera();
        }
    }
}
