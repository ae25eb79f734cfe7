// The host's part: what the scene files hold, built in code. Scene 0 holds the menu; "Nivel1" to
// "Nivel40" each hold a GUIJuego and a `todo` with one ball and one target hole. Art is blank.
using UnityEngine;

public static class Scenes
{
    public static Texture2D Blank(string name) => new Texture2D { name = name };

    /// <summary>
    /// Registration order sets the scene indexes: the menu becomes scene 0, which LoadLevel(0)
    /// opens, and level n becomes index n, so "Nivel" + n and index n name the same scene.
    /// </summary>
    public static void RegisterAll()
    {
        Engine.Register("Menu", () => MenuScene());
        for (int n = 1; n <= Menu.numniveles; n++)
        {
            // Copies the loop counter so each builder keeps its own level; capturing n itself
            // would have every builder see the value it has after the loop ends.
            int nivel = n;
            Engine.Register("Nivel" + nivel, () => Level(nivel));
        }
    }

    public static Menu MenuScene()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        menu.click = menu.gameObject.AddComponent<AudioSource>();
        menu.click.clip = new AudioClip { name = "click" };
        menu.mySkin = new GUISkin();
        menu.skinPuerta = new GUISkin();
        menu.tex1 = Blank("tex1");
        menu.tex2 = Blank("tex2");
        menu.tex3 = Blank("tex3");
        menu.tex4 = Blank("tex4");
        menu.tex5 = Blank("tex5");
        menu.tex6 = Blank("tex6");
        menu.texamarres1 = Blank("texamarres1");
        menu.texamarres2 = Blank("texamarres2");
        menu.backs = Blank("backs");
        menu.fleiz = Blank("fleiz");
        menu.fleder = Blank("fleder");
        return menu;
    }

    /// <summary>
    /// Each call builds the scene afresh, which is why a reload gives a new GUIJuego and new
    /// pieces.
    /// </summary>
    public static GUIJuego Level(int nivel)
    {
        var gui = new GameObject("GUI").AddComponent<GUIJuego>();
        gui.nivel = nivel;
        // Tests that add more balls to a level raise this count to match.
        gui.bolasnivel = 1;
        gui.mensaje = "Level " + nivel + ": tilt the device to roll the ball into the hole.";
        gui.mySkin = new GUISkin();
        gui.mySkin2 = new GUISkin();
        gui.mySkin3 = new GUISkin();
        gui.mySkincrono = new GUISkin();
        gui.tex1 = Blank("tex1");
        gui.texmorir = Blank("texmorir");
        gui.texganar = Blank("texganar");
        gui.texcasa = Blank("texcasa");
        gui.ima = Blank("ima");
        gui.face = Blank("face");
        gui.twit = Blank("twit");
        gui.nop = Blank("nop");
        // Every piece is parented here, so switching this object off makes the pieces inactive in
        // the hierarchy, and frames and trigger messages then pass them by.
        gui.todo = new GameObject("todo");
        Ball<Esfera>(gui);
        Piece("BolaDentro", gui, new Vector3(0, 5, 0));
        return gui;
    }

    /// <summary>
    /// Generic so tests can add BolaGrande, BolaChoca or BolaEncaja balls built exactly like the
    /// level's Esfera.
    /// </summary>
    public static T Ball<T>(GUIJuego gui) where T : Esfera, new()
    {
        // The ball keeps the "Untagged" tag and is only renamed, for instance to "BolaChoca".
        var o = Piece("Untagged", gui, Vector3.zero);
        o.name = typeof(T).Name;
        o.AddComponent<Rigidbody>();
        var ball = o.AddComponent<T>();
        ball.gui = gui;
        ball.animationcomer = o.AddComponent<Animation>();
        ball.asource = o.AddComponent<AudioSource>();
        ball.sonidos = new[] { new AudioClip { name = "comer" }, new AudioClip { name = "muelle" }, new AudioClip { name = "salir" } };
        // The visible body is a child object carrying the Renderer, apart from the ball object
        // itself; tests read ball.rend.renderer to see a ball hidden.
        ball.rend = new GameObject("rend");
        ball.rend.transform.parent = o.transform;
        ball.rend.AddComponent<Renderer>();
        return ball;
    }

    /// <summary>A play piece under `todo`, tagged as the balls read it, with its collider.</summary>
    public static GameObject Piece(string tag, GUIJuego gui, Vector3 position)
    {
        // Engine.Trigger reads collider.enabled on both objects, so every piece carries a
        // Collider, and the tag doubles as the object's name.
        var o = new GameObject(tag) { tag = tag };
        o.transform.parent = gui.todo.transform;
        o.transform.position = position;
        o.AddComponent<Collider>();
        return o;
    }
}
