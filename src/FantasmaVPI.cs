using UnityEngine;
using UnityEngine.SceneManagement;

public class FantasmaVPI : MonoBehaviour
{

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Sets "existe" true for the Animator, then clears it 3 seconds later.
    /// </summary>
    void PasarAIdle()
    {
        anim.SetBool("existe", true);
        // Invoke finds the method by name, so renaming it stops the flag being cleared.
        Invoke("laFriaExistenciaEfimera", 3f);
    }
    void laFriaExistenciaEfimera()
    {
        anim.SetBool("existe", false);
    }
    void FinDeLaExistenciaEfimera()
    {
        Destroy(this.gameObject);
    }
}
