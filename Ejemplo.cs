// Plays the host's part: builds the two scenes in code, turns each input line into frames and
// prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.SceneManagement;

public static class Ejemplo
{
    public static void Main()
    {
        // Invariant culture makes the 0.00 formats in Pos print a dot as the decimal mark, so the
        // comma Pos puts between x and y stays the only comma in a position.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Registrar();
        // The title scene has no PJ, so Pantalla prints Titulo for every line while that scene
        // lasts.
        SceneManager.LoadScene("Titulo");
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            string[] palabras = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // An optional leading number is the frame count for the line: "30 DownArrow" runs 30
            // frames with DownArrow held, "E" runs one, and a leading 0 or negative number runs
            // none but still prints the screen.
            bool repetir = int.TryParse(palabras.FirstOrDefault(), out int frames);
            // Keys are held only for the frames of their own line, so a key present on one line
            // and absent on the next reads as released in the next line's first frame.
            Input.held.Clear();
            foreach (string palabra in palabras.Skip(repetir ? 1 : 0))
            {
                // Each word is tried as a KeyCode name, then as x,y screen coordinates, then as
                // Objeto.Metodo; a word matching none of these is ignored.
                string[] raton = palabra.Split(',');
                string[] evento = palabra.Split('.');
                if (Enum.IsDefined(typeof(KeyCode), palabra))
                {
                    Input.held.Add(Enum.Parse<KeyCode>(palabra));
                }
                else if (raton.Length == 2 && int.TryParse(raton[0], out int x) && int.TryParse(raton[1], out int y))
                {
                    Input.mousePosition = new Vector3(x, y, 0);
                }
                else if (evento.Length == 2 && GameObject.Find(evento[0]) is GameObject objeto)
                {
                    // The message is sent at once, before this line's frames; Find also returns
                    // inactive objects, but the stub's Call skips their behaviours except for
                    // Exit2D methods.
                    objeto.SendMessage(evento[1]);
                }
            }
            for (int i = 0; i < (repetir ? frames : 1); i++)
            {
                Engine.Frame();
            }
            Console.WriteLine(Pantalla());
        }
    }

    public static void Registrar()
    {
        SceneManager.builders["Titulo"] = Titulo;
        SceneManager.builders["PruebaTeleport"] = PruebaTeleport;
    }

    public static void Titulo()
    {
        Crear("Titulo").AddComponent<CambioPantalla>();
    }

    public static void PruebaTeleport()
    {
        // A 1x1 solid box at the origin; with drag 5, each physics step divides the velocity by 1
        // + 5 · 0.02 = 1.1.
        GameObject pj = Crear("PJ", 0, 0, 1);
        pj.AddComponent<SpriteRenderer>();
        pj.AddComponent<Animator>();
        pj.AddComponent<Rigidbody2D>().drag = 5;
        pj.AddComponent<PJ>().Polentades = 15;
        Camera principal = Crear("Camara").AddComponent<Camera>();
        principal.gameObject.AddComponent<seguirANina>().objetoASeguir = pj;

        teleport tele = Crear("Teleport", 4, 0, 1, true).AddComponent<teleport>();
        tele.superteletransportador = Crear("Destino", 40, 0);
        tele.nombreCapa = "Exterior";

        GameObject escalera = Crear("Escalera", 0, 4, 1, true);
        escalera.AddComponent<SpriteRenderer>();
        arribaEscalera arriba = escalera.AddComponent<arribaEscalera>();
        arriba.PJ = pj;
        arriba.escalera = escalera;
        arriba.piso1 = Crear("Piso1");
        arriba.piso2 = Crear("Piso2");
        // The second floor starts hidden, so Pantalla prints piso 1 until Piso2 is activated.
        arriba.piso2.SetActive(false);
        arriba.piso2Layer = "Piso2";

        GameObject hoja = Crear("Hoja", -4, 0, 1, true);
        // Carta is the sprite name Pantalla prints while the letter screen is active.
        hoja.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Carta" };
        Hojas hojas = hoja.AddComponent<Hojas>();
        hojas.Pantalla = Crear("Pantalla");
        hojas.HojaPantalla = hojas.Pantalla.AddComponent<SpriteRenderer>();
        hojas.Pantalla.SetActive(false);

        // A trigger to press E in, and a smaller solid box.
        GameObject tab = Crear("Tablero", 0, -4, 3, true);
        tab.tag = "tablero";
        // This second collider keeps the default 1x1 size and isTrigger false;
        // GetComponent<Collider2D> still returns the 3x3 trigger, which Crear added first.
        tab.AddComponent<Collider2D>();
        Camera camtab = Crear("CamaraTablero", 188.7f, 276.8f).AddComponent<Camera>();
        // Disabled at first, so Pantalla and the engine's mouse picking use the main camera until
        // this one is enabled.
        camtab.enabled = false;
        InterTablero inter = tab.AddComponent<InterTablero>();
        inter.camtab = camtab;
        inter.camaraprincipal = principal;
        inter.posCamara = new Vector3(188.7f, 181.7f, -10);
        tablero asignador = camtab.gameObject.AddComponent<tablero>();
        asignador.camtab1 = camtab;
        asignador.Sustituto = Crear("Sustituto");
        GrupoPines grupo = Crear("Pines").AddComponent<GrupoPines>();
        grupo.voltajeNecesario = 10;
        grupo.luces = Crear("Luces");
        grupo.luces.SetActive(false);
        // Pins sit at y 179.7, 2 units either side of x 188.7; a camera at posCamara, 60 pixels a
        // unit, sees them at screen (280, 180) and (520, 180), and the fuses below at (160, 480),
        // (400, 480) and (640, 480).
        Crear("Pin1", 186.7f, 179.7f, 1, true).AddComponent<piñon>().total = grupo;
        Crear("Pin2", 190.7f, 179.7f, 1, true).AddComponent<piñon>().total = grupo;
        // Each fuse is named after its resistance, giving Fusible4, Fusible6 and Fusible3; 4 + 6
        // equals the voltajeNecesario of 10.
        int[] resistencias = { 4, 6, 3 };
        for (int i = 0; i < 3; i++)
        {
            fusible f = Crear("Fusible" + resistencias[i], 184.7f + 4 * i, 184.7f, 1).AddComponent<fusible>();
            f.gameObject.tag = "Fusible";
            f.resistencia = resistencias[i];
            f.asignador = asignador;
        }

        Crear("Fantasma", -4, 4).AddComponent<Animator>().gameObject.AddComponent<FantasmaVPI>();
        Crear("Luz", 4, 4).AddComponent<Light2D>().gameObject.AddComponent<MocimientoLuz>();
        Crear("Decorado").AddComponent<orderZallObject>().targetSprites = new[]
        {
            Crear("Arbol", 3, 3.7f).AddComponent<SpriteRenderer>(),
            Crear("Roca", -3, -2.5f).AddComponent<SpriteRenderer>(),
        };
    }

    /// <summary>
    /// A lado of 0 leaves the object without a collider; a positive lado adds a square box of that
    /// side, solid unless trigger is set.
    /// </summary>
    static GameObject Crear(string nombre, float x = 0, float y = 0, float lado = 0, bool trigger = false)
    {
        GameObject g = new GameObject(nombre);
        g.transform.position = new Vector3(x, y, 0);
        if (lado > 0)
        {
            Collider2D c = g.AddComponent<Collider2D>();
            c.size = new Vector2(lado, lado);
            c.isTrigger = trigger;
        }
        return g;
    }

    static T Ver<T>(string nombre) where T : Component => GameObject.Find(nombre).GetComponent<T>();

    static string Pos(GameObject g) => $"{g.transform.position.x:0.00},{g.transform.position.y:0.00}";

    /// <summary>
    /// Builds the one line printed per input line; every name it looks up must exist in
    /// PruebaTeleport, and the camera shown is the main one while it is enabled, else
    /// CamaraTablero.
    /// </summary>
    static string Pantalla()
    {
        GameObject pj = GameObject.Find("PJ");
        if (pj == null)
        {
            return "Titulo";
        }
        SpriteRenderer r = pj.GetComponent<SpriteRenderer>();
        Camera camara = Ver<Camera>("Camara").enabled ? Ver<Camera>("Camara") : Ver<Camera>("CamaraTablero");
        GameObject hoja = GameObject.Find("Pantalla");
        return $"PJ {Pos(pj)} {r.sortingLayerName} {r.sortingOrder} movimiento={Ver<Animator>("PJ").GetBool("movimiento")}"
            + $" | {camara.name} {Pos(camara.gameObject)} | hoja {(hoja.activeSelf ? hoja.GetComponent<SpriteRenderer>().sprite.name : "-")}"
            + $" contador={PJ.contador} | luces={GameObject.Find("Luces").activeSelf} | piso {(GameObject.Find("Piso2").activeSelf ? 2 : 1)}"
            + $" | fantasma {GameObject.Find("Fantasma")?.GetComponent<Animator>().GetBool("existe").ToString() ?? "ido"}"
            + $" | luz {Ver<Light2D>("Luz").intensity:0.00} | decorado {Ver<SpriteRenderer>("Arbol").sortingOrder} {Ver<SpriteRenderer>("Roca").sortingOrder}";
    }
}
