using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
public class MocimientoLuz : MonoBehaviour
{
    public float min=0.2f;
    public float max=0.8f;
    public float frec=0.8f;
    private float time;
    Light2D luz;
    // Start is called before the first frame update
    void Start()
    {
        luz = GetComponent<Light2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // time runs 0 to 1 at frec per second; at 0.8 one sweep takes 1.25 s.
        luz.intensity = Mathf.Lerp(min, max, time);
        time = time + (frec * Time.deltaTime);
        if (time > 1)
        {
            // Swapping the ends reverses the sweep, so intensity goes back and forth; the public
            // min and max change at runtime.
            float aux = max;
            max = min;
            min = aux;
            time = 0;
        }
    }
}
