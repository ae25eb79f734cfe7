/*
 * Draws the game's main menu with Unity's immediate-mode OnGUI, where menuindex picks the screen
 * drawn on each call and buttons change it. Animated changes between screens run as coroutines
 * that shift texture offsets (configTam, moreTam, puertaizq, puertader, settingsPos) a little each
 * frame. When a coroutine ends it clears moviendo and sets the next screen, and while moviendo is
 * true the animated buttons ignore clicks. Start loads the saved unlocked level, speed and sound
 * setting, and the settings screen writes the speed and sound setting back.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu : MonoBehaviour
{

	public AudioSource click;
	/// <summary>
	/// Static, so it is shared by every instance. It is loaded from the "VELOCIDAD" preference
	/// (default 10), set by a slider limited to 5–25 and saved on every OnGUI pass while the slider
	/// is shown.
	/// </summary>
	public static float VELOCIDAD;
	public GUISkin mySkin;
	public GUISkin skinPuerta;
	/// <summary>
	/// Starts on the main screen; OnGUI switches on it to decide what to draw.
	/// </summary>
	private MenuIndex menuindex = MenuIndex.principal;
	public float rateTam;
	public float playTam;
	public float configTam;
	public float shareTam;
	public float moreTam;
	public int tiempo;
	public Texture2D tex1;
	public Texture2D tex2;
	public Texture2D tex3;
	public Texture2D tex4;
	public Texture2D tex5;
	public Texture2D tex6;
	public Texture2D texamarres1;
	public Texture2D texamarres2;
	public Texture2D backs;
	public Texture2D fleiz;
	public Texture2D fleder;
	/// <summary>
	/// Set by the Back button in level selection so MenuSeleccion draws the door textures over its
	/// buttons until CerrarPuerta clears it.
	/// </summary>
	public bool back = false;
	/// <summary>
	/// Becomes true only after MostrarOpc finishes, and gates every settings control.
	/// </summary>
	public bool settingsTam = false;
	/// <summary>
	/// X position of the settings panel. MenuPrincipal puts it at Screen.width (just off the right
	/// edge) and MostrarOpc slides it left.
	/// </summary>
	public float settingsPos;
	public float puertaizq;
	public float puertader;
	public float auxsett;
	public bool sonido = true;
	/// <summary>
	/// Guard flag. It is true while a door or panel coroutine runs, so a second animation can't
	/// start on top of it.
	/// </summary>
	public bool moviendo = false;
	/// <summary>
	/// Zero-based page of level selection: page p offers levels 6p+1 to 6p+6.
	/// </summary>
	public int pagina = 0;
	/// <summary>
	/// Highest unlocked level, read from the "NIVEL" preference with default 1.
	/// </summary>
	public int nivelmax;
	public static int numniveles = 40;

    public readonly string AppId = "YOUR_FACEBOOK_APP_ID";
    public readonly string ShareUrl = "http://www.facebook.com/dialog/feed";

    // Use this for initialization
    public void Start()
    {
        //Publish ads
        AdvertismentHandler.Init();

        // Establecer tamaño de letra
        if (Screen.width > 1024) mySkin.button.fontSize = 90;
        else if (Screen.width > 800) mySkin.button.fontSize = 70;
        else if (Screen.width > 640) mySkin.button.fontSize = 50;

        //Control nivel máximo desbloqueado
        nivelmax = PlayerPrefs.GetInt("NIVEL", 1);
        //VEROCIDAD
        VELOCIDAD = PlayerPrefs.GetFloat("VELOCIDAD", 10);
        // Stored as an int; any value other than 1 reads as sound off.
        sonido = PlayerPrefs.GetInt("SONIDO", 1) == 1;
    }

    // Update is called once per frame
    public void Update()
    {

    }

    /// <summary>
    /// Unity may call this several times per frame for layout, repaint and input events, so every
    /// screen is redrawn from the current field values on each call.
    /// </summary>
    public void OnGUI()
    {
        // Reset on every call because MenuSeleccion switches to mySkin.
        GUI.skin = skinPuerta;
        switch (menuindex)
        {
            case MenuIndex.principal:
                this.MenuPrincipal();
                break;
            case MenuIndex.rate:
                // The state goes back to principal in the same pass so the store page opens once,
                // not on every later OnGUI call.
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hungrymonsters");
                menuindex = MenuIndex.principal;
                break;
            case MenuIndex.play:
                this.MenuPlay();
                break;
            case MenuIndex.config:
                this.MenuSettings();
                break;
            case MenuIndex.share:
                //// Share
                this.Share();
                menuindex = MenuIndex.principal;
                break;
            case MenuIndex.more:
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Apps");
                menuindex = MenuIndex.principal;
                break;
            case MenuIndex.selevel:
                this.MenuSeleccion();
                break;
        }
    }

    /// <summary>
    /// Layout example at 1280x720: pad=18, an=160, al=120, anTot=640-534+18=124. Config sits at
    /// x=124, y=480, and after two advances ap=480, so Play sits at x=480, y=240 and is 320x300.
    /// </summary>
    public void MenuPrincipal()
    {
        int pad = Screen.height / 40;				// Padding
        int numImag = 6;							//Número de imágenes en pantalla
        int an = Screen.width / 8;					// Ancho del botón
        int al = Screen.height / 6;					// Alto del botón
        int anTot =	Screen.width / 2 - ((an + pad) * numImag) / 2 + pad;	//Ancho total que cogen los 4 botones
        int ap = anTot;								// Variable auxiliar

        // Reset on every call while on this screen so the doors start closed and the settings
        // panel sits off screen right when MostrarOpc or AbrirPuerta begins.
        moreTam = 0f;
        configTam = 0f;
        settingsPos = Screen.width;
        auxsett = Screen.width;

        //Imagen de fondo
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex1);

        //Puertas sin desplazar
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex2);
		GUI.DrawTexture(new Rect(0, configTam, Screen.width, Screen.height), tex4);
		GUI.DrawTexture(new Rect(0, configTam, Screen.width, Screen.height), tex5);

		//Amarres puertas fijos
		GUI.DrawTexture(new Rect(puertader, 0, Screen.width, Screen.height), texamarres1);
		GUI.DrawTexture (new Rect (puertaizq, 0, Screen.width, Screen.height), texamarres2);

        //Activa el skin de las puertas
        GUI.skin = skinPuerta;


        ////Botones
        ////Config
        if (GUI.Button(new Rect(anTot, Screen.height/1.5f, an * 1.4f, al), string.Empty) && !moviendo)
        {
            	// GUI.Button is evaluated first, so the button is always drawn, but the click does
            	// nothing while moviendo is true.
            	moviendo = true;
				this.menuindex = MenuIndex.config;
            	// The state is already config, so MenuSettings draws the panel sliding in, with no
            	// controls until settingsTam turns true.
            	StartCoroutine(this.MostrarOpc());
                if (sonido)
                    click.PlayOneShot(click.clip);
        }
        // ap only positions Play. Rate, Share and More use fixed screen fractions instead.
        ap += an + pad;

        //Rate
        if (GUI.Button(new Rect(Screen.width / 3.4f, Screen.height / 1.2f, an * 1.6f, al), string.Empty))
        this.menuindex = MenuIndex.rate;
        ap += an + pad;

        // Play
        if (GUI.Button(new Rect(ap, Screen.height/2 - 2*al/2, 2 * an, 2.5f*al), string.Empty) && !moviendo)
        {
        	moviendo = true;
				this.menuindex = MenuIndex.play;
            	// While the state is play, MenuPlay draws the doors that AbrirPuerta moves, and
            	// since it has no buttons, input waits until the animation ends.
            	StartCoroutine(this.AbrirPuerta());
                if (sonido)
                    click.PlayOneShot(click.clip);
        }
        ap += 2 * an + pad;

		//Share
		if (GUI.Button(new Rect(Screen.width / 1.8f, Screen.height/15, an * 2, al), string.Empty))
        this.menuindex = MenuIndex.share;
        ap += an + pad;

		//More
		if (GUI.Button(new Rect(Screen.width / 1.5f, Screen.height/3, an * 2.2f, al), string.Empty))
        this.menuindex = MenuIndex.more;

    }

    /// <summary>
    /// Draws the door textures offset vertically by the values AbrirPuerta changes each frame.
    /// </summary>
    public virtual void MenuPlay()
    {
		//Puertas desplazadas de izda. a drcha.
		GUI.DrawTexture(new Rect(0, puertaizq, Screen.width, Screen.height), tex1);
		GUI.DrawTexture(new Rect(0, puertader, Screen.width, Screen.height), tex2);
		GUI.DrawTexture(new Rect(0, configTam, Screen.width, Screen.height), tex4);
		GUI.DrawTexture(new Rect(0, moreTam, Screen.width, Screen.height), tex5);
		GUI.DrawTexture(new Rect(0, puertader, Screen.width, Screen.height), texamarres1);
		GUI.DrawTexture(new Rect(0, puertaizq, Screen.width, Screen.height), texamarres2);

		}

    /// <summary>
    /// Layout example at 1280x720: pad=85, pada=48, an=320, al=240, anTot=640-480-170+85=75,
    /// aj=360-288+96=168, aj2=168+240+48=456. The columns start at x=75, 480 and 885.
    /// </summary>
    public void MenuSeleccion()
    {
        //Mostrar botones invisibles para ir a los niveles, escalado de tamaños
        int pad = Screen.width / 15;							// Padding horizontal
        int pada = Screen.height / 15;							// Padding vertical
        int nColu = 3;											//Número de columnas que quiero seguidas
        int an = Screen.width / 4;								// Ancho del botón
        int al = Screen.height / 3;								// Alto del botón
        int pec = Screen.width/15;								//Padding horizontal lateral back y forth
        int pei = Screen.width/15;								//Padding vertical lateral back y forth
        int anTot=	Screen.width / 2 - (an * nColu) / 2 - pad * (nColu - 1) + pad;	// Ancho inicial en el que empiezan los botones de arriba
        int aj = Screen.height / 2 - ((al + pada) * 2) / 2 + 2*pada;			// Altura inicial en el que empiezan los botones de arriba
        int an2 = anTot;										//Variable posición horizontal segunda fila
        int aj2 = aj + al + pada;								//Variable Altura en la que comienza la segunda fila de botones

        //LVL seleccion GUI.skin
        GUI.skin = mySkin;
        //Niveles visibles
        if (((pagina * 6) + 1) <= nivelmax)
            if (GUI.Button(new Rect(an2, aj, an, al), ("" + ((pagina * 6) + 1))))
                Application.LoadLevel("Nivel" + ((pagina * 6) + 1));
        if (((pagina * 6) + 2) <= nivelmax)
        {
            // Only shown slots advance an2. Unlocked levels run without gaps, so a hidden slot is
            // never followed by a shown one on the same page.
            an2 += an + pad;
            if (GUI.Button(new Rect(an2, aj, an, al), ("" + ((pagina * 6) + 2))))
                Application.LoadLevel("Nivel" + ((pagina * 6) + 2));

        }
        if (((pagina * 6) + 3) <= nivelmax)
        {

            an2 += an + pad;
            if (GUI.Button(new Rect(an2, aj, an, al), ("" + ((pagina * 6) + 3))))
                Application.LoadLevel("Nivel" + ((pagina * 6) + 3));

        }
        if (((pagina * 6) + 4) <= nivelmax)
        {

            // The second row starts again at the left edge of the first row.
            an2 = anTot;//Vuelve al principio y abajo
            if (GUI.Button(new Rect(an2, aj2, an, al), ("" + ((pagina * 6) + 4))))
                Application.LoadLevel("Nivel" + ((pagina * 6) + 4));

        }
        if (((pagina * 6) + 5) <= nivelmax)
        {

            an2 += an + pad;
            if (GUI.Button(new Rect(an2, aj2, an, al), ("" + ((pagina * 6) + 5))))
                Application.LoadLevel("Nivel" + ((pagina * 6) + 5));

        }
        if (((pagina * 6) + 6) <= nivelmax)
        {

            an2 += an + pad;
            if (GUI.Button(new Rect(an2, aj2, an, al), ("" + ((pagina * 6) + 6))))
                Application.LoadLevel("Nivel" + ((pagina * 6) + 6));

        }
        //Activado botón Back
        pec = Screen.width / 10;
        pei = Screen.width / 10;
        // The square Back button in the top-left corner is 1.2 times a tenth of the screen width;
        // CerrarPuerta then brings the doors back and returns to principal.
        if (GUI.Button(new Rect(0, 0, (pec) * 1.2f, pei * 1.2f), backs) && !moviendo)
        {
        	moviendo = true;
        	back = true;
        if (sonido)
            click.PlayOneShot(click.clip);
            StartCoroutine(this.CerrarPuerta());
            }
            // The next-page arrow shows only when a level beyond this page is unlocked: with
            // nivelmax 7 on page 0, 6<7 shows it, but with nivelmax 6 it stays hidden.
            if (((((pagina + 1) * 6)) < nivelmax) && GUI.Button(new Rect(Screen.width - (pec) * 1.2f, 0, pec * 1.2f, pei * 1.2f), fleder) && !moviendo)
        {
        	pagina++;
        }
        // The previous-page arrow sits three button widths from the right edge and shows only
        // after page 0.
        if (pagina > 0 && GUI.Button(new Rect(Screen.width - 3 * (pec) * 1.2f, 0, pec * 1.2f, pei * 1.2f), fleiz) && !moviendo)
        {
        	pagina--;
        }
        // Drawn after the buttons so the doors cover them while CerrarPuerta runs.
        if (back)
        {
				GUI.DrawTexture(new Rect(0, puertaizq, Screen.width, Screen.height), tex1);
				GUI.DrawTexture(new Rect(0, puertader, Screen.width, Screen.height), tex2);
				GUI.DrawTexture(new Rect(0, puertaizq, Screen.width, Screen.height), tex4);
				GUI.DrawTexture(new Rect(0, puertader, Screen.width, Screen.height), tex5);
				GUI.DrawTexture(new Rect(0, puertader, Screen.width, Screen.height), texamarres1);
				GUI.DrawTexture(new Rect(0, puertaizq, Screen.width, Screen.height), texamarres2);
        }

    }

   /// <summary>
   /// For about 3 seconds of frame time, moves puertaizq up and puertader down toward 0 at 0.4
   /// screen heights per second. Each moves only while still on its side of zero, so it stops at
   /// zero or within one frame's step past it.
   /// </summary>
   public IEnumerator CerrarPuerta()
    {
		float tiempo = 0;
    	while (tiempo < 3)
        {
        	if (puertaizq < 0) puertaizq += Screen.height * 0.4f * Time.deltaTime;
        	if (puertader > 0) puertader -= Screen.height * 0.4f * Time.deltaTime;
        	yield return new WaitForEndOfFrame();
        	// Time is summed from deltaTime, so the length follows real time, not a fixed number
        	// of frames.
        	tiempo += Time.deltaTime;
        }
            back = false;
        	moviendo = false;
			menuindex = MenuIndex.principal;
    }

     /// <summary>
     /// Runs three phases: configTam falls at 0.5 screen heights per second for 1.2 s (about 432 px
     /// at 720 high), then moreTam rises the same amount. Then for 3 s puertaizq falls and
     /// puertader rises at 0.4 heights per second (about 864 px). After that it opens level
     /// selection.
     /// </summary>
     public virtual IEnumerator AbrirPuerta()
    {
		float tiempo = 0;
    	while (tiempo < 1.2f)
        {
        	configTam -= Screen.height * 0.5f * Time.deltaTime;
        	yield return new WaitForEndOfFrame();
        	tiempo += Time.deltaTime;
        }
        tiempo = 0;
        //Espera para desplazar puertas derecha
        while (tiempo < 1.2f)
        {
        	moreTam += Screen.height * 0.5f * Time.deltaTime;
        	yield return new WaitForEndOfFrame();
        	tiempo += Time.deltaTime;
        }
		tiempo = 0;
        while (tiempo < 3)
        {
        	puertaizq -= Screen.height * 0.4f * Time.deltaTime;
        	puertader += Screen.height * 0.4f * Time.deltaTime;
        	yield return new WaitForEndOfFrame();
        	tiempo += Time.deltaTime;
        }
       	moviendo = false;
       	menuindex = MenuIndex.selevel;

    }

    /// <summary>
    /// Draws the doors and a panel texture chosen by sonido at settingsPos. The buttons and slider
    /// exist only once settingsTam is true.
    /// </summary>
    public void MenuSettings()
    {
        int pad = Screen.height / 40;				// Padding
        int an = Screen.width / 8;					// Ancho del botón
        int al = Screen.height / 6;					// Alto del botón

		//SettingsGUI.skin
        GUI.skin = skinPuerta;

        // shareTam is used here as the y of the settings controls, centring a button of height al:
        // at 720 high, 360-60=300.
        shareTam = (Screen.height/2) - al/2;
        //Puertas x2
        GUI.DrawTexture(new Rect(puertaizq, 0, Screen.width, Screen.height), tex1);
        GUI.DrawTexture(new Rect(puertader, 0, Screen.width, Screen.height), tex2);
        GUI.DrawTexture(new Rect(0, puertaizq, Screen.width, Screen.height), tex4);
        GUI.DrawTexture(new Rect(0, puertader, Screen.width, Screen.height), tex5);

		//Amarres puertas fijos
		GUI.DrawTexture(new Rect(0, puertader, Screen.width, Screen.height), texamarres1);
		GUI.DrawTexture (new Rect (0, puertaizq, Screen.width, Screen.height), texamarres2);

        ////Pantalla blanca y creditos:
        if (sonido)
            GUI.DrawTexture(new Rect(settingsPos, Screen.height / 2 - Screen.height / 4, Screen.width, Screen.height / 2), tex3);
        else
            GUI.DrawTexture(new Rect(settingsPos, Screen.height / 2 - Screen.height / 4, Screen.width, Screen.height / 2), tex6);
        if (settingsTam)
        {

            // The first button slides the panel out with OcultarOpc.
            if ((GUI.Button(new Rect(settingsPos + pad, shareTam, 2 * an, al), string.Empty)) && !moviendo)
            {
            	moviendo = true;
                StartCoroutine(this.OcultarOpc());
                if (sonido)
                    click.PlayOneShot(click.clip);
            }
            // X offset of the sound toggle from the panel edge: 9*pad+an, so 162+160=322 at
            // 1280x720. The slider follows at 322+320+72=714.
            auxsett = 3 * pad + an + 6 * pad;
            if ((GUI.Button(new Rect(settingsPos + auxsett, shareTam, 2 * an, al), string.Empty)))
            {
                // The sound state is saved as 1 or 0.
                sonido = !sonido;
                if (sonido)
                    PlayerPrefs.SetInt("SONIDO", 1);
                else
                    PlayerPrefs.SetInt("SONIDO", 0);
            }
            auxsett += 2 * an + 4 * pad;
			// The slider clamps the value to 5–25 and it is saved on every pass, changed or not.
			VELOCIDAD = GUI.HorizontalSlider(new Rect (settingsPos + auxsett, Screen.height/2 - al/6, 2 * an, al/3), VELOCIDAD, 5, 25);
			PlayerPrefs.SetFloat("VELOCIDAD", VELOCIDAD);
        }
    }

    /// <summary>
    /// Moves settingsPos left at 0.45 screen widths per second for 2.22 s, about 0.999 widths, so
    /// the panel ends near x=0.
    /// </summary>
    public IEnumerator MostrarOpc()
    {
    	float tiempo = 0;
    	//Espera a que CONFIG desaparezca
    	while (tiempo < 2.22f)
        {
        	settingsPos -= Screen.width * 0.45f * Time.deltaTime;
        	auxsett -= (Screen.width * 0.45f) * Time.deltaTime;
        	yield return new WaitForEndOfFrame();
        	tiempo += Time.deltaTime;
        }
        moviendo = false;
        settingsTam = true;
    }

    /// <summary>
    /// Slides the panel back right for the same time, then returns to principal, which puts
    /// settingsPos back at Screen.width.
    /// </summary>
    public IEnumerator OcultarOpc()
    {
    	float tiempo = 0;
    	//Espera a que desaparezca SETINGS
    	while (tiempo < 2.222f)
        {
            settingsPos += Screen.width * 0.45f * Time.deltaTime;
            yield return new WaitForEndOfFrame();
        	tiempo += Time.deltaTime;
    	}
       	moviendo = false;
        settingsTam = false;
        menuindex = MenuIndex.principal;
    }

    /// <summary>
    /// Opens the share dialog in the browser. OnGUI calls it once and then returns to the main
    /// screen.
    /// </summary>
    public virtual void Share()
    {
        // Each query value is escaped so that the spaces, "!" and nested addresses go out as text.
        Application.OpenURL(ShareUrl + "?app_id=" + WWW.EscapeURL(AppId) +
						"&link=" + WWW.EscapeURL("https://social.example/ExampleApps") +
						"&picture=" + WWW.EscapeURL("https://images.example/artwork.png") +
						"&name=" + WWW.EscapeURL("Hungry Monster Balls") +
						"&caption=" + WWW.EscapeURL("Example Apps") +
						"&description=" + WWW.EscapeURL("I am playing Hungry Monster Balls and I love it!") +
						"&redirect_uri=" + WWW.EscapeURL("https://social.example/ExampleApps"));
    }
}
[System.Serializable]
public enum MenuIndex {
	
	principal,rate,play,config,share,more,selevel
}
