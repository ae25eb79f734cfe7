using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Stage
{
    GUIJuego gui;
    Esfera ball;
    GameObject hole;

    /// <summary>Loads a level scene; pieces added before Play are part of it.</summary>
    void Open(int nivel)
    {
        Load("Nivel" + nivel);
        gui = Engine.Find<GUIJuego>();
        // Ball<T> also adds Esfera subclasses, but only after Open, so the first match in Objects
        // is the level's own ball.
        ball = Engine.Find<Esfera>();
        // The first BolaDentro object is the target hole that Scenes.Level places at (0, 5, 0).
        hole = Engine.Objects.First(o => o.tag == "BolaDentro");
    }

    /// <summary>Starts the level, dismisses the intro and lets the balls start.</summary>
    static void Play()
    {
        // The balls stay inactive through the intro, so their Awake and Start are put off until
        // the frame after CONTINUE; the first frame draws the intro so that CONTINUE exists to be
        // tapped.
        Engine.Frame();
        Tap("CONTINUE");
        Engine.Frame();
    }

    static void Pause()
    {
        // texcasa is the button drawn beside the timer during play.
        Tap("texcasa");
        Engine.Frame();
    }

    /// <summary>
    /// Engine.Trigger sends the message both ways, so the ball's handlers and the piece's handlers
    /// each run; nothing happens if either object is inactive or its collider is off.
    /// </summary>
    static void Enter(GameObject a, GameObject b) => Engine.Trigger("OnTriggerEnter", a, b);

    static void Exit(GameObject a, GameObject b) => Engine.Trigger("OnTriggerExit", a, b);

    /// <summary>
    /// With tiempofinal 2, the mouth test expects the closed texture (tex2) 1.1 s after Play and
    /// the open one (tex1) a second later, with the collider enabled only while open.
    /// </summary>
    GameObject Mouth()
    {
        var mouth = Scenes.Piece("Boca", gui, new Vector3(2, 3, 0));
        mouth.AddComponent<Renderer>();
        var boca = mouth.AddComponent<CerrarAbrirBoca>();
        boca.tex1 = Scenes.Blank("abierta");
        boca.tex2 = Scenes.Blank("cerrada");
        boca.tiempofinal = 2;
        return mouth;
    }

    /// <summary>
    /// The message is drawn as a button above CONTINUE, and velocidad goes from 0 to 10 only when
    /// the intro is dismissed.
    /// </summary>
    [Fact]
    public void TheIntroShowsTheMessageUntilContinueAndOnlyThenThePlayObjectsAreActive()
    {
        Open(3);
        Engine.Run(1);
        Assert.Equal(new[] { gui.mensaje, "CONTINUE" }, Buttons());
        Assert.True(Shows("ima"));
        Assert.False(ball.gameObject.activeInHierarchy);
        Assert.Equal(0, ball.velocidad);
        Tap("CONTINUE");
        Engine.Frame();
        Assert.True(ball.gameObject.activeInHierarchy);
        Assert.Equal(10, ball.velocidad);
        Assert.False(Shows(gui.mensaje));
    }

    /// <summary>
    /// Engine.Frame(125) is a single 125-second frame, so the timer reads 125 s = 2 min 5 s, shown
    /// as 02:05; the two seconds of intro before Play add nothing, and neither do the 10 s paused
    /// or the 10 s after the only ball is in.
    /// </summary>
    [Fact]
    public void TheTimerShowsMinutesAndSecondsAndStopsWhilePausedInTheIntroAndOnceAllBallsAreIn()
    {
        Open(3);
        Engine.Run(2);
        Play();
        Engine.Frame(125);
        Assert.Equal(new[] { "texcasa", "02:05" }, Buttons());
        Pause();
        var paused = gui.tiempo;
        Engine.Frame(10);
        Assert.Equal(paused, gui.tiempo);
        Tap("RETURN TO GAME");
        Engine.Frame();
        Assert.True(gui.tiempo > paused);
        Enter(ball.gameObject, hole);
        var won = gui.tiempo;
        Engine.Frame(10);
        Assert.Equal(won, gui.tiempo);
    }

    /// <summary>
    /// SOUND ON saves SONIDO as 0 and the button then reads SOUND OFF. RESTART reloads Nivel3, so a
    /// new GUIJuego replaces the old one.
    /// </summary>
    [Fact]
    public void ThePauseMenuSavesSoundRestartsAndGoesToTheMenuWithThePlayObjectsOff()
    {
        Open(3);
        Play();
        Pause();
        Assert.Equal(new[] { "RETURN TO GAME", "SOUND ON", "RESTART", "GO TO MENU" }, Buttons());
        Assert.False(ball.gameObject.activeInHierarchy);
        Tap("SOUND ON");
        Engine.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("SONIDO", 1));
        Tap("SOUND OFF");
        Assert.Equal(1, PlayerPrefs.GetInt("SONIDO", 0));
        Tap("RETURN TO GAME");
        Engine.Frame();
        Assert.True(ball.gameObject.activeInHierarchy);
        Pause();
        Tap("RESTART");
        Assert.Equal("Nivel3", Engine.Scene);
        Assert.NotSame(gui, Engine.Find<GUIJuego>());
        Play();
        Pause();
        Tap("GO TO MENU");
        Assert.Equal("Menu", Engine.Scene);
    }

    /// <summary>
    /// With a 1440×720 screen the ratio is 2, and the expected x push carries one factor of 2 more
    /// than y. For the level ball that gives x = 2·2·0.5·12/60 = 0.4 and y = 2·0.25·12/60 = 0.1
    /// after one frame of force at deltaTime 1/60 with mass 1. BolaChoca's expectation uses 1200
    /// where the level ball uses the saved 12. The forward push is 10 on level 3 and 1000 on level
    /// 16, and BolaChoca, placed at z −10, is expected at scale 3.
    /// </summary>
    [Theory]
    [InlineData(3, 10)]
    [InlineData(16, 1000)]
    public void TiltPushesTheBallsByScreenRatioAndSpeedAndTheyGrowWithDepth(int nivel, float forward)
    {
        Screen.width = 1440;
        PlayerPrefs.SetFloat("VELOCIDAD", 12);
        Open(nivel);
        var choca = Scenes.Ball<BolaChoca>(gui);
        choca.transform.position = new Vector3(0, 0, -10);
        Input.acceleration = new Vector3(0.5f, 0.25f, 0);
        Play();
        AssertNear(new Vector3(2 * 2 * 0.5f * 12, 2 * 0.25f * 12, forward) / 60, ball.rigidbody.velocity);
        AssertNear(new Vector3(2 * 2 * 0.5f * 1200, 2 * 0.25f * 1200, forward) / 60, choca.rigidbody.velocity);
        AssertNear(new Vector3(1, 1, 1), ball.transform.localScale);
        AssertNear(new Vector3(3, 3, 3), choca.transform.localScale);
    }

    /// <summary>
    /// A ball that leaves before a second is up undoes its effect: bolasdentro drops back to 0 and
    /// the mass from 10 to 1. About 1.5 s of earlier frames plus the 125 s frame give 126 whole
    /// seconds, shown as 02:06. Winning level 5 with NIVEL at 3 saves 6. Each choice opens its own
    /// address, or none for nop, and the ad shows 0.7 s later.
    /// </summary>
    [Theory]
    [InlineData("face", "http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Ftwitter.com%2FJaltaRio&picture=http%3A%2F%2Fimages.example%2Fartwork.png&name=Hungry%20Monster%20Balls&caption=Playing%20Hungry%20Monster%20Balls&description=I%20have%20completed%20level%205%20in%2002%3A06.%20Try%20to%20beat%20my%20score.&redirect_uri=https%3A%2F%2Ftwitter.com%2FJaltaRio")]
    [InlineData("twit", "http://twitter.com/intent/tweet?text=I%20have%20completed%20level%205%20in%2002%3A06.%20Try%20to%20beat%20my%20score.&url=http%3A%2F%2Fjaltarioen.blogspot.com.es%2F&related=JaltaRio&lang=en")]
    [InlineData("nop", null)]
    public void AllBallsInForASecondWinUnlockTheNextLevelAndShareTheTime(string choice, string address)
    {
        PlayerPrefs.SetInt("NIVEL", 3);
        Open(5);
        Play();
        Enter(ball.gameObject, hole);
        Engine.Trigger("OnTriggerStay", ball.gameObject, hole);
        Assert.Equal(1, gui.bolasdentro);
        Assert.Equal(10, ball.rigidbody.mass);
        Assert.True(ball.animationcomer.isPlaying);
        Engine.Run(0.5f);
        Exit(ball.gameObject, hole);
        Assert.Equal(0, gui.bolasdentro);
        Assert.Equal(1, ball.rigidbody.mass);
        Engine.Run(1);
        Assert.True(Shows("texcasa"));
        Engine.Frame(125);
        Enter(ball.gameObject, hole);
        Engine.Run(1.1f);
        Assert.Equal(6, PlayerPrefs.GetInt("NIVEL"));
        Assert.Equal(new[] { "Congratulations! You pass this level with a fantastic time of 02:06. Do you wanna share this result on facebook?", "face", "twit", "nop" }, Buttons());
        Tap(choice);
        Assert.Equal(address, Application.openedURL);
        Engine.Run(0.7f);
        Assert.True(AdvertismentHandler.showing);
        Tap("CONTINUE");
        Assert.Equal("Nivel6", Engine.Scene);
    }

    /// <summary>
    /// NIVEL never drops: winning level 5 with 9 saved keeps 9. Level 40, the last one registered,
    /// keeps 40, shows the completion message, and CONTINUE goes to the menu instead of a next
    /// level.
    /// </summary>
    [Theory]
    [InlineData(5, 9, 9, "Nivel6", "Congratulations! You pass this level")]
    [InlineData(40, 40, 40, "Menu", "CONGRATULATIONS YOU COMPLETE THE GAME!!")]
    public void AWinNeverLowersNivelNorUnlocksPastTheLastLevel(int nivel, int saved, int after, string next, string message)
    {
        PlayerPrefs.SetInt("NIVEL", saved);
        Open(nivel);
        Play();
        Enter(ball.gameObject, hole);
        Engine.Run(1.1f);
        Assert.Equal(after, PlayerPrefs.GetInt("NIVEL"));
        Assert.StartsWith(message, Buttons()[0]);
        Tap("nop");
        Engine.Run(0.7f);
        Tap("CONTINUE");
        Assert.Equal(next, Engine.Scene);
    }

    /// <summary>
    /// Either hazard pins the ball at its own x and y (2, 3) with z −1, shrinks the ball to a fifth
    /// or less, and hides it; the lose screen shows within the next two seconds. butpubli is
    /// expected at 720 − 75 − 3·75 = 420 on the 720-high screen.
    /// </summary>
    [Theory]
    [InlineData("Agujero")]
    [InlineData("Boca")]
    public void AHazardPinsShrinksAndHidesTheBallAndTheLoseScreenRestarts(string tag)
    {
        Open(3);
        var hazard = tag == "Boca" ? Mouth() : Scenes.Piece(tag, gui, new Vector3(2, 3, 0));
        Play();
        Enter(ball.gameObject, hazard);
        Engine.Run(1);
        AssertNear(new Vector3(2, 3, -1), ball.transform.position);
        Assert.True(ball.transform.localScale.x <= 0.2f);
        Assert.False(ball.rend.renderer.enabled);
        Engine.Run(2);
        Assert.Equal(new[] { "SORRY, YOU LOSE, TRY IT AGAIN", "CONTINUE" }, Buttons());
        Assert.Equal(720 - 75 - 3 * 75, gui.butpubli);
        Tap("CONTINUE");
        Assert.Equal("Nivel3", Engine.Scene);
        Assert.NotSame(gui, Engine.Find<GUIJuego>());
    }

    /// <summary>
    /// With bolasnivel at 3, the one ball in the target hole wins nothing, so only the balls' own
    /// reactions are checked: BolaGrande stays visible, keeps moving to z &gt; 0 and causes no
    /// loss, while BolaEncaja snaps to the hole's position.
    /// </summary>
    [Fact]
    public void BolaGrandeIgnoresHazardHolesAndBolaEncajaStaysInATargetHole()
    {
        Open(3);
        gui.bolasnivel = 3;
        var grande = Scenes.Ball<BolaGrande>(gui);
        var encaja = Scenes.Ball<BolaEncaja>(gui);
        var hazard = Scenes.Piece("Agujero", gui, new Vector3(2, 3, 0));
        Play();
        Enter(grande.gameObject, hazard);
        Enter(encaja.gameObject, hole);
        Engine.Run(1);
        Assert.True(grande.rend.renderer.enabled);
        Assert.False(gui.morir);
        Assert.True(grande.transform.position.z > 0);
        AssertNear(hole.transform.position, encaja.transform.position);
    }

    /// <summary>
    /// No frame follows the CONTINUE tap, unlike Play, so no ball has run its Update yet. The
    /// velocities checked therefore come from the spring and the pad alone: BolaGrande gets half
    /// the z push of the others (−5 against −10), and the plain ball plays "muelle" exactly once.
    /// </summary>
    [Fact]
    public void SpringsAndSpeedPadsPushTheBallsBack()
    {
        Open(3);
        var grande = Scenes.Ball<BolaGrande>(gui);
        var encaja = Scenes.Ball<BolaEncaja>(gui);
        var spring = Scenes.Piece("Muelle", gui, Vector3.zero);
        spring.AddComponent<Muelle>();
        var pad = Scenes.Piece("Speed", gui, Vector3.zero);
        pad.AddComponent<Speed>().direccion = new Vector3(1, 0, 0);
        Engine.Frame();
        Tap("CONTINUE");
        foreach (var b in new Esfera[] { ball, grande, encaja })
        {
            Enter(b.gameObject, spring);
            Enter(b.gameObject, pad);
        }
        AssertNear(new Vector3(-10, 0, -10), ball.rigidbody.velocity);
        AssertNear(new Vector3(-10, 0, -5), grande.rigidbody.velocity);
        AssertNear(new Vector3(-10, 0, -10), encaja.rigidbody.velocity);
        Assert.Equal("muelle", ball.asource.played.Single().name);
    }

    /// <summary>
    /// The untagged ball is moved to (3, 4, 0) and tagged "LOL". While it keeps that tag, a second
    /// enter leaves it where it is, and Exit gives "Untagged" back. BolaChoca passing through ends
    /// up "Grumpy". A "Grumpy" ball leaves the crate's mass at its default of 1, while the plain
    /// ball raises it to 100.
    /// </summary>
    [Fact]
    public void TeleportersMoveAnUntaggedBallAndBolaChocaLeavesGrumpyToLightenACrate()
    {
        Open(3);
        var choca = Scenes.Ball<BolaChoca>(gui);
        var tele = Scenes.Piece("Tele", gui, Vector3.zero);
        tele.AddComponent<Teletransporte>().posicion = new Vector3(3, 4, 0);
        var crate = Scenes.Piece("Caja", gui, new Vector3(5, 0, 0));
        crate.AddComponent<Rigidbody>();
        var sensor = Scenes.Piece("Untagged", gui, new Vector3(5, 0, 0));
        sensor.AddComponent<CajaColl>().caja = crate;
        Play();
        Enter(ball.gameObject, tele);
        AssertNear(new Vector3(3, 4, 0), ball.transform.position);
        Assert.Equal("LOL", ball.tag);
        ball.transform.position = Vector3.zero;
        Enter(ball.gameObject, tele);
        AssertNear(Vector3.zero, ball.transform.position);
        Exit(ball.gameObject, tele);
        Assert.Equal("Untagged", ball.tag);
        Enter(choca.gameObject, tele);
        Exit(choca.gameObject, tele);
        Assert.Equal("Grumpy", choca.tag);
        Enter(choca.gameObject, sensor);
        Assert.Equal(1, crate.rigidbody.mass);
        Enter(ball.gameObject, sensor);
        Assert.Equal(100, crate.rigidbody.mass);
    }

    /// <summary>
    /// Crates on the button count up and down: enter 0 and 1 give 2, exit 0 gives 1, enter 2 gives
    /// 2, and the ball adds nothing. Only the second enter of crate 0 makes 3, which hides the
    /// button, plays both doors and turns the obstacle off.
    /// </summary>
    [Fact]
    public void ThreeCratesOnTheButtonHideItPlayBothDoorsAndRemoveTheObstacle()
    {
        Open(3);
        var boton = Scenes.Piece("Untagged", gui, Vector3.zero).AddComponent<Boton>();
        boton.botonss = boton.gameObject;
        boton.gameObject.AddComponent<Renderer>();
        boton.puerta1 = new GameObject("puerta1");
        boton.puerta1.AddComponent<Animation>();
        boton.puerta2 = new GameObject("puerta2");
        boton.puerta2.AddComponent<Animation>();
        boton.obs = Scenes.Piece("Untagged", gui, Vector3.zero);
        var crates = Enumerable.Range(0, 3).Select(i => Scenes.Piece("Caja", gui, Vector3.zero)).ToArray();
        Play();
        Enter(crates[0], boton.gameObject);
        Enter(crates[1], boton.gameObject);
        Exit(crates[0], boton.gameObject);
        Enter(crates[2], boton.gameObject);
        Enter(ball.gameObject, boton.gameObject);
        Engine.Frame();
        Assert.True(boton.renderer.enabled);
        Assert.True(boton.obs.activeSelf);
        Enter(crates[0], boton.gameObject);
        Engine.Frame();
        Assert.False(boton.renderer.enabled);
        Assert.True(boton.puerta1.animation.isPlaying);
        Assert.True(boton.puerta2.animation.isPlaying);
        Assert.False(boton.obs.activeSelf);
    }

    /// <summary>
    /// After a 0.5 s frame, both walls have moved from (0, 0, 0) to (5, 2, 0), halfway to (10, 4).
    /// After the ball leaves and another 0.5 s frame, BotonRojo's wall is halfway back at (2.5, 1,
    /// 0), while BotonRojoRaro's stays put.
    /// </summary>
    [Fact]
    public void RedButtonsEaseTheWallsToTheirEndAndOnlyBotonRojoEasesThemBack()
    {
        Open(3);
        var rojo = Scenes.Piece("Untagged", gui, Vector3.zero).AddComponent<BotonRojo>();
        rojo.paredes = new GameObject("paredes");
        rojo.posfinx = 10;
        rojo.posfiny = 4;
        var raro = Scenes.Piece("Untagged", gui, Vector3.zero).AddComponent<BotonRojoRaro>();
        raro.paredes = new GameObject("paredes");
        raro.posfinx = 10;
        raro.posfiny = 4;
        Play();
        Enter(ball.gameObject, rojo.gameObject);
        Enter(ball.gameObject, raro.gameObject);
        Engine.Frame(0.5f);
        AssertNear(new Vector3(5, 2, 0), rojo.paredes.transform.position);
        AssertNear(new Vector3(5, 2, 0), raro.paredes.transform.position);
        Exit(ball.gameObject, rojo.gameObject);
        Exit(ball.gameObject, raro.gameObject);
        Engine.Frame(0.5f);
        AssertNear(new Vector3(2.5f, 1, 0), rojo.paredes.transform.position);
        AssertNear(new Vector3(5, 2, 0), raro.paredes.transform.position);
    }

    /// <summary>
    /// With a ball inside, the mouth stays open with its collider enabled past the 1.1 s at which
    /// it would otherwise have closed.
    /// </summary>
    [Fact]
    public void TheMouthOpensAndClosesOnItsPeriodUntilABallIsInIt()
    {
        Open(3);
        var mouth = Mouth();
        Play();
        Engine.Frame(1.1f);
        Assert.Equal("cerrada", mouth.renderer.material.mainTexture.name);
        Assert.False(mouth.collider.enabled);
        Engine.Frame(1);
        Assert.Equal("abierta", mouth.renderer.material.mainTexture.name);
        Assert.True(mouth.collider.enabled);
        Enter(ball.gameObject, mouth);
        Engine.Frame(1.1f);
        Assert.Equal("abierta", mouth.renderer.material.mainTexture.name);
        Assert.True(mouth.collider.enabled);
    }

    /// <summary>
    /// No level is opened here: the two objects are made directly and take their Start in the first
    /// frame. The expected inset matches the 1280×720 screen size.
    /// </summary>
    [Fact]
    public void FondoStretchesTheBackgroundAndTheCameraKeepsTheScreenAwake()
    {
        var background = new GameObject("Fondo");
        var fondo = background.AddComponent<Fondo>();
        fondo.fondo = background.AddComponent<GUITexture>();
        new GameObject("Camara").AddComponent<camara>();
        Engine.Frame();
        Assert.Equal(new Rect(0, 0, 1280, 720), fondo.fondo.pixelInset);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    /// <summary>
    /// The CONTINUE button is three tenths of the screen width in each row (1280 → 384, 700 → 210,
    /// 640 → 192). Fonts and padding step down as the width shrinks, and at 640 the font and timer
    /// font are both 0.
    /// </summary>
    [Theory]
    [InlineData(1280, 720, 30, 25, 50, 384)]
    [InlineData(960, 540, 20, 20, 0, 288)]
    [InlineData(700, 400, 20, 15, 0, 210)]
    [InlineData(640, 360, 0, 0, 0, 192)]
    public void GUIJuegoSizesItsButtonsAndSkinsFromTheScreenWidth(int width, int height, int font, int timerFont, int padding, float buttonWidth)
    {
        Screen.width = width;
        Screen.height = height;
        Open(3);
        Engine.Frame();
        Assert.Equal(font, gui.mySkin.button.fontSize);
        Assert.Equal(timerFont, gui.mySkincrono.button.fontSize);
        Assert.Equal(padding, gui.mySkin.button.padding.left);
        Assert.Equal(buttonWidth, Engine.Drawn.Single(d => d.Name == "CONTINUE").Rect.width);
    }

    /// <summary>
    /// The ad is not yet showing 1.2 s after the loss, although morir is already set. It shows by
    /// 1.7 s, and the tap on CONTINUE hides it.
    /// </summary>
    [Fact]
    public void TheMenuSetsUpTheAdsAndTheLoseScreenShowsOneThatContinueHides()
    {
        Load("Menu");
        Engine.Frame();
        Assert.True(AdvertismentHandler.initialized);
        Open(3);
        var hazard = Scenes.Piece("Agujero", gui, Vector3.zero);
        Play();
        Enter(ball.gameObject, hazard);
        Engine.Run(1.2f);
        Assert.True(gui.morir);
        Assert.False(AdvertismentHandler.showing);
        Engine.Run(0.5f);
        Assert.True(AdvertismentHandler.showing);
        Tap("CONTINUE");
        Assert.False(AdvertismentHandler.showing);
    }
}
