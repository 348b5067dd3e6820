/*
 * Drives the PruebaTeleport scene under xUnit: each test holds keys or moves the mouse, steps
 * Engine.Frame and checks positions, layers, active flags and animator values. Frames sets the
 * keys held for a run of frames, Hasta keeps stepping until a condition holds, and Arrastrar
 * presses, moves and releases the left button over three frames. LoadScene clears only the scene
 * list, so Time.time keeps running from test to test.
 */
using System;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityEngine.KeyCode;

// One class: the scene and PJ.contador are static.
public class JuegoTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a rebuilt scene after
    /// one frame, in which each enabled behaviour's Start has run.
    /// </summary>
    public JuegoTests()
    {
        Ejemplo.Registrar();
        SceneManager.LoadScene("PruebaTeleport");
        Frames(1);
    }

    static GameObject G(string nombre) => GameObject.Find(nombre);

    static T C<T>(string nombre) where T : Component => G(nombre).GetComponent<T>();

    /// <summary>
    /// Replaces the held keys instead of adding to them; a key not held before counts as GetKeyDown
    /// only in the first of these frames.
    /// </summary>
    static void Frames(int n, params KeyCode[] teclas)
    {
        Input.held.Clear();
        Input.held.UnionWith(teclas);
        for (int i = 0; i < n; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The condition is checked before each frame, so nothing runs if it already holds; the test
    /// fails after 300 frames, 6 seconds of stub time.
    /// </summary>
    static void Hasta(Func<bool> condicion, params KeyCode[] teclas)
    {
        for (int i = 0; !condicion(); i++)
        {
            Assert.True(i < 300);
            Frames(1, teclas);
        }
    }

    /// <summary>
    /// The first frame sends OnMouseDown under the first point, the second holds the button at the
    /// new point, and the empty third frame is where GetMouseButtonUp(0) is true.
    /// </summary>
    static void Arrastrar(int x, int y, int x2, int y2)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Frames(1, Mouse0);
        Input.mousePosition = new Vector3(x2, y2, 0);
        Frames(1, Mouse0);
        Frames(1);
    }

    [Fact]
    public void TituloEmpiezaConUnaTecla()
    {
        SceneManager.LoadScene("Titulo");
        Frames(2);
        Assert.Null(G("PJ"));
        Frames(1, J);
        Assert.NotNull(G("PJ"));
    }

    [Fact]
    public void PJCaminaYSeDesliza()
    {
        Transform pj = C<Transform>("PJ");
        Frames(30, DownArrow);
        Assert.True(pj.position.y < -1);
        Assert.Equal((int)-pj.position.y, C<SpriteRenderer>("PJ").sortingOrder);
        Assert.True(C<Animator>("PJ").GetBool("movimiento"));
        Hasta(() => !C<Animator>("PJ").GetBool("movimiento"));
        // With no added force, each step divides the velocity by 1.1, so the speed fades by about
        // 9% a frame.
        Assert.InRange(C<Rigidbody2D>("PJ").velocity.magnitude, 0.3f, 0.4f);
    }

    [Fact]
    public void TeleportSoloLlevaAPJ()
    {
        // Caja's solid box lies inside the teleport trigger and has no script; the stub moves
        // nothing on collision, so x staying at 4 shows the teleport left it in place.
        GameObject caja = new GameObject("Caja");
        caja.transform.position = new Vector3(4, 0, 0);
        caja.AddComponent<Collider2D>();
        Hasta(() => C<Transform>("PJ").position.x > 10, RightArrow);
        Assert.Equal(C<Transform>("Destino").position, C<Transform>("PJ").position);
        Assert.Equal("Exterior", C<SpriteRenderer>("PJ").sortingLayerName);
        Assert.Equal(4, caja.transform.position.x);
    }

    [Fact]
    public void EscaleraMuestraElSegundoPiso()
    {
        Hasta(() => G("Piso2").activeSelf, UpArrow);
        Assert.False(G("Piso1").activeSelf);
        Assert.Equal("Piso2", C<SpriteRenderer>("PJ").sortingLayerName);
        Assert.Equal("Piso2", C<SpriteRenderer>("Escalera").sortingLayerName);
    }

    [Fact]
    public void HojaSeMuestraYSeCierraConEOSaliendo()
    {
        int antes = PJ.contador;
        Hasta(() => G("Pantalla").activeSelf, LeftArrow);
        // Another object touches the letter and leaves by being deactivated, which drops it from
        // the contacts and sends Exit2D; the letter is expected to stay open.
        C<Transform>("Fusible4").position = new Vector3(-4, 0, 0);
        Frames(1);
        G("Fusible4").SetActive(false);
        Frames(1);
        Assert.True(G("Pantalla").activeSelf);
        Assert.Equal("Carta", C<SpriteRenderer>("Pantalla").sprite.name);
        Frames(2, E);
        Assert.False(G("Pantalla").activeSelf);
        Assert.Null(G("Hoja"));
        Assert.Equal(antes + 1, PJ.contador);

        SceneManager.LoadScene("PruebaTeleport");
        Hasta(() => G("Pantalla").activeSelf, LeftArrow);
        Hasta(() => G("Hoja") == null, LeftArrow);
        Assert.False(G("Pantalla").activeSelf);
        Assert.Equal(antes + 2, PJ.contador);
    }

    [Fact]
    public void TableroCambiaLaCamaraConEYAlSalir()
    {
        Camera principal = C<Camera>("Camara"), camtab = C<Camera>("CamaraTablero");
        // The 3x3 trigger at y -4 overlaps PJ's 1x1 box once |y + 4| · 2 < 4, that is y < -2,
        // while the 1x1 solid box needs y < -3.
        Hasta(() => C<Transform>("PJ").position.y < -2.1f, DownArrow);
        Frames(1, E);
        Frames(4);
        Assert.True(camtab.enabled && !principal.enabled);
        Assert.Equal(new Vector3(188.7f, 181.7f, -10), camtab.transform.position);
        Hasta(() => principal.enabled, DownArrow);
        Assert.True(C<Transform>("PJ").position.y < -4.5f);
    }

    [Fact]
    public void FusiblesEnciendenLasLucesConLaSumaJusta()
    {
        C<InterTablero>("Tablero").ChangeCamera();
        // With CamaraTablero at posCamara, (160, 480) maps to Fusible4's (184.7, 184.7) and (280,
        // 180) to Pin1's (186.7, 179.7).
        Arrastrar(160, 480, 280, 180);
        Assert.False(G("Luces").activeSelf);
        Arrastrar(400, 480, 520, 180);
        Assert.True(G("Luces").activeSelf);
        Arrastrar(640, 480, 328, 180);
        Assert.False(G("Luces").activeSelf);
        Arrastrar(328, 180, 640, 480);
        Assert.True(G("Luces").activeSelf);
        Frames(1, J);
        Assert.Equal(276.8f, C<Transform>("CamaraTablero").position.y);
        Frames(1, H);
        Assert.Equal(181.7f, C<Transform>("CamaraTablero").position.y);
    }

    [Fact]
    public void FantasmaApareceSeDesvaneceYSeVa()
    {
        Animator anim = C<Animator>("Fantasma");
        G("Fantasma").SendMessage("PasarAIdle");
        Frames(145);
        Assert.True(anim.GetBool("existe"));
        Frames(10);
        Assert.False(anim.GetBool("existe"));
        G("Fantasma").SendMessage("FinDeLaExistenciaEfimera");
        Assert.Null(G("Fantasma"));
    }

    [Fact]
    public void LuzSubeYBaja()
    {
        Frames(63);
        Assert.Equal(0.8f, C<Light2D>("Luz").intensity, 2);
        Frames(62);
        Assert.Equal(0.2f, C<Light2D>("Luz").intensity, 2);
    }

    [Fact]
    public void CamaraSigueAPJ()
    {
        Frames(10, RightArrow);
        Assert.True(C<Transform>("PJ").position.x > 0);
        Assert.Equal(C<Transform>("PJ").position, C<Transform>("Camara").position);
    }

    [Fact]
    public void DecoradoOrdenadoPorProfundidad()
    {
        // Each order is the negated y cut toward zero: (int)-3.7 = -3 and (int)2.5 = 2.
        Assert.Equal(-3, C<SpriteRenderer>("Arbol").sortingOrder);
        Assert.Equal(2, C<SpriteRenderer>("Roca").sortingOrder);
    }
}
