using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class GUIJuego : MonoBehaviour
{
    /// <summary>
    /// The four skins are swapped in OnGUI for each element, and AjustarSkins changes font size and
    /// padding on these assets at start, depending on screen width.
    /// </summary>
    public GUISkin mySkin;
    public GUISkin mySkin2;
    public GUISkin mySkin3;
    public GUISkin mySkincrono;
    public bool mostrar;
    public float  x;
    public float  y;
    public float  tamx;
    public float  tamy;
    /// <summary>
    /// OnGUI treats the level as won as soon as bolasdentro equals bolasnivel, while Espera
    /// confirms with a greater-or-equal check a second later.
    /// </summary>
    public int  bolasdentro;
    public int  bolasnivel;
    public float  butx;
    public float  buttamx;
    public float  buttamy;
    public float  buty;
    public bool  sonido = true;
    public Texture2D tex1;
    public Texture2D texmorir;
    public Texture2D texganar;
    public Texture2D texcasa;
    public GameObject todo;
    public bool  mensajeinicio = true;
    public Texture2D ima;
    public String  mensaje;
    public bool  morir;
    /// <summary>
    /// Elapsed seconds, shown as mm:ss, for example 125.7 floors to 125, giving 125 / 60 = 2 and
    /// 125 % 60 = 5, so "02:05".
    /// </summary>
    public float  tiempo;
    /// <summary>
    /// Set by any of the three buttons on the win prompt, which switches the win screen from the
    /// share prompt to the CONTINUE screen.
    /// </summary>
    public bool  facesi;
    /// <summary>
    /// Vertical position of the CONTINUE button on the lose and final win screens, moved up by
    /// MostrarAds.
    /// </summary>
    public float  butpubli;
    public Texture2D face;
    public Texture2D twit;
    public Texture2D nop;
    public int  nivel;
    /// <summary>
    /// Makes sure the lose screen starts MostrarAds only once, since OnGUI runs several times per
    /// frame.
    /// </summary>
    public bool  flag;
    /// <summary>
    /// espera2 marks that the Espera check has been started, and espera marks that it confirmed the
    /// win.
    /// </summary>
    public bool  espera;
    public bool  espera2;
    public readonly String AppId = "YOUR_FACEBOOK_APP_ID";
    public readonly String ShareUrl = "http://www.facebook.com/dialog/feed";
    public virtual void  Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The products and divisions use ints before the result is stored as float, so for
        // 1280x720 tamx = 768, tamy = 600, x = 256 and y = 60.
        tamx = Screen.width * 3 / 5;
        tamy = Screen.height * 5 / 6;
        x = Screen.width / 2 - tamx / 2;
        y = Screen.height / 2 - tamy / 2;
        AjustarSkins();
        // Buttons are half the panel wide and an eighth of it high; with 1280x720 that gives
        // buttamx = 384, buttamy = 75, butx = 448 and buty = 135.
        buttamx = tamx / 2;
        buttamy = tamy / 8;
        butx = Screen.width / 2 - buttamx / 2;
        buty = y + buttamy;
        // Gameplay objects stay hidden behind the intro and are reactivated by its CONTINUE
        // button, or right away when there is no intro.
        todo.SetActive(false);
        // Defaults to 1, so sound is on when nothing has been stored yet.
        sonido = PlayerPrefs.GetInt("SONIDO", 1) == 1;
        // Starts one button height above the bottom edge, 645 for a 720-pixel screen.
        butpubli = Screen.height - buttamy;
        if (!mensajeinicio)
            todo.SetActive(true);
    }

    public virtual void  Update()
    {
        // The timer runs only during play: not paused, not yet won, and with the intro dismissed.
        if (!mostrar && bolasdentro != bolasnivel && !mensajeinicio)
            tiempo += Time.deltaTime;
    }

    public virtual void  OnGUI()
    {
        // OnGUI is called for several GUI events per frame, but GUI.Button returns true only on
        // the click, so each state change below happens once per press.
        GUI.skin = mySkin;
        if (mensajeinicio)
        {
            MostrarMensaje(mensaje, ima, 1);
        }
        else if (!morir)
        {
            if (bolasdentro != bolasnivel)
            {
                if (mostrar)
                {
                    // Deactivated on every call while paused, so gameplay stays hidden until
                    // RETURN TO GAME sets it active again.
                    todo.SetActive(false);
                    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex1);
                    if (GUI.Button(new Rect(butx, buty, buttamx * 1.2f, buttamy), "RETURN TO GAME"))
                    {
                        mostrar = !mostrar;
                        todo.SetActive(true);
                    }
                    if (sonido)
                    {
                        // Each following button is offset by one button height plus a gap of tamy
                        // / 20. The label shows the current state, and pressing it stores the new
                        // state as 0 or 1, which is the value Start reads back.
                        if (GUI.Button(new Rect(butx, buty + buttamy + tamy / 20, buttamx * 1.2f, buttamy), "SOUND ON"))
                        {
                            sonido = !sonido;
                            PlayerPrefs.SetInt("SONIDO", 0);
                        }
                    }
                    else
                    {
                        if (GUI.Button(new Rect(butx, buty + buttamy + tamy / 20, buttamx * 1.2f, buttamy), "SOUND OFF"))
                        {
                            sonido = !sonido;
                            PlayerPrefs.SetInt("SONIDO", 1);
                        }
                    }
                    if (GUI.Button(new Rect(butx, buty + 2 * (buttamy + tamy / 20), buttamx * 1.2f, buttamy), "RESTART"))
                        Application.LoadLevel(Application.loadedLevel);
                    if (GUI.Button(new Rect(butx, buty + 3 * (buttamy + tamy / 20), buttamx * 1.2f, buttamy), "GO TO MENU"))
                        Application.LoadLevel(0);
                }
                else
                {
                    GUI.skin = mySkincrono;
                    // Square HUD buttons, a tenth of the screen width in size, on the right edge:
                    // the home button above the vertical center and the clock below it, whose
                    // click result is ignored.
                    if (GUI.Button(new Rect(Screen.width - Screen.width / 9.9f, Screen.height / 2 - Screen.width / 10, Screen.width / 10, Screen.width / 10), texcasa))
                        mostrar = !mostrar;
                    GUI.Button(new Rect(Screen.width - Screen.width / 9.9f, Screen.height / 2 + Screen.width / 10, Screen.width / 10, Screen.width / 10), (Mathf.FloorToInt(tiempo) / 60).ToString("00") + ":" + (Mathf.FloorToInt(tiempo) % 60).ToString("00"));
                }
            }
            else
            {
                // On the first frame of a win, Espera starts only once. If Espera finds the count
                // has dropped, it clears espera2 so the check can start again.
                if (!espera2)
                {
                    espera2 = true;
                    StartCoroutine(Espera());
                }
                else if (espera)
                {
                    todo.SetActive(false);
                    if (!facesi && espera)
                    {
                        // Finishing the last level gets the completion message, and other levels
                        // show the mm:ss time.
                        if (nivel == Menu.numniveles)
                            MostrarMensaje("CONGRATULATIONS YOU COMPLETE THE GAME!! PLEASE IF YOU LIKE IT SHARE IT WITH YOUR FRIENDS AND RATE THE APP", texganar, 3);
                        else
                            MostrarMensaje("Congratulations! You pass this level with a fantastic time of " + (Mathf.FloorToInt(tiempo) / 60).ToString("00") + ":" + (Mathf.FloorToInt(tiempo) % 60).ToString("00") + ". Do you wanna share this result on facebook?", texganar, 3);
                    }
                    else
                    {
                        // Shown after a share or skip choice; CONTINUE loads the scene named
                        // "Nivel" followed by the next number, or scene 0 after the last level.
                        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex1);
                        GUI.skin = mySkin2;
                        GUI.DrawTexture(new Rect(Screen.width / 2 + Screen.height / 8, Screen.height / 4, Screen.height / 2, Screen.height / 2), texganar);
                        GUI.skin = mySkin;
                        if (GUI.Button(new Rect(Screen.width * 3 / 4 - buttamx / 2, butpubli, buttamx, buttamy), "CONTINUE"))
                        {
                            AdvertismentHandler.HideAds();
                            if (nivel == Menu.numniveles)
                                Application.LoadLevel(0);
                            else
                                Application.LoadLevel("Nivel" + (nivel + 1));
                        }
                    }
                }
            }
        }
        else
        {
            // Starts the ad coroutine once, then draws the lose message on every call.
            if (!flag)
            {
                StartCoroutine(MostrarAds());
                flag = true;
            }
            MostrarMensaje("SORRY, YOU LOSE, TRY IT AGAIN", texmorir, 2);
        }
    }
    /// <summary>
    /// tipo 1 is the intro, 2 the lose screen and 3 the win share prompt; any other value draws
    /// nothing. The message text is drawn as a button whose click is ignored.
    /// </summary>
    public virtual void  MostrarMensaje(String s, Texture2D im, int tipo)
    {
        switch (tipo)
        {
            case 1:
                GUI.skin = mySkin;
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex1);
                GUI.Button(new Rect(Screen.height / 8, Screen.height / 4, Screen.height / 1.2f, Screen.height / 2), s);
                GUI.skin = mySkin2;
                GUI.DrawTexture(new Rect(Screen.width / 2 + Screen.height / 8, Screen.height / 4, Screen.height / 2, Screen.height / 2), im);
                GUI.skin = mySkin;
                if (GUI.Button(new Rect(butx, Screen.height - 2 * buttamy, buttamx, buttamy), "CONTINUE"))
                {
                    mensajeinicio = false;
                    todo.SetActive(true);
                }
                break;

            case 2:
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex1);
                GUI.Button(new Rect(Screen.height / 8, Screen.height / 4, Screen.height / 1.2f, Screen.height / 2), s);
                GUI.skin = mySkin2;
                GUI.DrawTexture(new Rect(Screen.width / 2 + Screen.height / 8, Screen.height / 4, Screen.height / 2, Screen.height / 2), im);
                GUI.skin = mySkin;
                // Placed a quarter of the screen width to the right of butx (448 + 320 = 768 for
                // 1280 wide), and reloads the current scene.
                if (GUI.Button(new Rect(butx + Screen.width / 4, butpubli, buttamx, buttamy), "CONTINUE"))
                {
                    AdvertismentHandler.HideAds();
                    Application.LoadLevel(Application.loadedLevel);
                }
                break;
            case 3:
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex1);
                GUI.Button(new Rect(Screen.height / 8, Screen.height / 4, Screen.height / 1.2f, Screen.height / 2), s);
                GUI.skin = mySkin2;
                GUI.DrawTexture(new Rect(Screen.width / 2 + Screen.height / 8, Screen.height / 4, Screen.height / 2, Screen.height / 2), im);
                // Three half-width buttons sit side by side around the screen center; with buttamx
                // = 384 and width 1280 they start at x 352, 544 and 736.
                if (GUI.Button(new Rect(Screen.width / 2 - buttamx / 4 - 2 * buttamx / 4, Screen.height - 2 * buttamy, buttamx / 2, buttamy), face))
                {
                    // Each choice sets facesi, so the next OnGUI call shows the CONTINUE screen,
                    // and starts the ad coroutine.
                    facesi = true;
                    Share();
                    StartCoroutine(MostrarAds());
                }
                if (GUI.Button(new Rect(Screen.width / 2 - buttamx / 4, Screen.height - 2 * buttamy, buttamx / 2, buttamy), twit))
                {
                    facesi = true;
                    ShareT();
                    StartCoroutine(MostrarAds());
                }
                GUI.skin = mySkin;
                if (GUI.Button(new Rect(Screen.width / 2 - buttamx / 4 + 2 * buttamx / 4, Screen.height - 2 * buttamy, buttamx / 2, buttamy), nop))
                {
                    facesi = true;
                    StartCoroutine(MostrarAds());
                }
                break;
        }
    }
    /// <summary>
    /// Shows ads after 0.65 s, then raises butpubli by three button heights (645 - 225 = 420 in the
    /// example). This shift repeats on every run.
    /// </summary>
    public virtual IEnumerator MostrarAds()
    {
        yield return new WaitForSeconds(0.65f);
        AdvertismentHandler.ShowAds();
        butpubli -= 3 * buttamy;
    }
    public virtual void  AjustarSkins()
    {
        // Screens wider than 1024 get larger fonts and padding, 801–1024 and 641–800 get only font
        // sizes, and 640 or less leaves the skins unchanged.
        if (Screen.width > 1024)
        {
            mySkin.button.fontSize = 30;
            mySkin.button.padding.left = 50;
            mySkin.button.padding.right = 50;
            mySkin2.button.padding.left = 5;
            mySkin2.button.padding.right = 5;
            mySkincrono.button.padding.left = 6;
            mySkincrono.button.padding.right = 6;
            mySkincrono.button.fontSize = 25;
        }
        else if (Screen.width > 800)
        {
            mySkin.button.fontSize = 20;
            mySkincrono.button.fontSize = 20;
        }
        else if (Screen.width > 640)
        {
            mySkin.button.fontSize = 20;
            mySkincrono.button.fontSize = 15;
        }
    }

    public virtual void  Share()
    {
        Application.OpenURL(ShareUrl + "?app_id="
            + WWW.EscapeURL(AppId)
            + "&link="
            + WWW.EscapeURL("https://twitter.com/JaltaRio")
            + "&picture="
        + WWW.EscapeURL("http://images.example/artwork.png")
            + "&name=" + WWW.EscapeURL("Hungry Monster Balls")
            + "&caption=" + WWW.EscapeURL("Playing Hungry Monster Balls")
            + "&description=" + WWW.EscapeURL("I have completed level " + nivel + " in " + (Mathf.FloorToInt(tiempo) / 60).ToString("00") + ":" + (Mathf.FloorToInt(tiempo) % 60).ToString("00") + ". Try to beat my score.")
            + "&redirect_uri=" + WWW.EscapeURL("https://twitter.com/JaltaRio"));
    }

    public virtual void  ShareT()
    {
        // Builds a Twitter tweet-intent link with the same level-and-time text as Share.
        Application.OpenURL("http://twitter.com/intent/tweet"
            + "?text=" + WWW.EscapeURL("I have completed level " + nivel + " in " + (Mathf.FloorToInt(tiempo) / 60).ToString("00") + ":" + (Mathf.FloorToInt(tiempo) % 60).ToString("00") + ". Try to beat my score.")
            + "&url=" + WWW.EscapeURL("http://jaltarioen.blogspot.com.es/")
            + "&related=" + WWW.EscapeURL("JaltaRio")
            + "&lang=" + WWW.EscapeURL("en")
        );
    }

    /// <summary>
    /// Waits one second and checks the win again, so a count that drops in that second does not end
    /// the level. It raises the stored NIVEL only when the level just finished is at least the
    /// highest unlocked and not the last one: with NIVEL 3, finishing level 3 of 10 stores 4, while
    /// replaying level 2 leaves 3.
    /// </summary>
    public virtual IEnumerator Espera()
    {
        yield return new WaitForSeconds(1);
        if (bolasdentro >= bolasnivel)
        {
            espera = true;
            int nivelmax = PlayerPrefs.GetInt("NIVEL", 1);
            if (nivel >= nivelmax && nivel < Menu.numniveles)
                PlayerPrefs.SetInt("NIVEL", nivel + 1);
        }
        else
            espera2 = false;
    }
}
