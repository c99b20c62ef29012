/*
 * Covers the scripts outside the shopping path, each test building only the objects and fields a
 * script needs and driving it with messages, method calls, axis values and counted frames. Since
 * every frame lasts 0.02 s, frame counts stand for times: 50 frames are one second. A scene load
 * requested by a script is read after a frame, since it takes effect at the frame's end. Web pages
 * are checked through the shown value of web view objects cloned from a prefab registered with
 * Host.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Walking, tutorial, doors, sounds, web pages and clouds, each with only the objects it uses.</summary>
public class MundoTests : Prueba
{
    /// <summary>
    /// Sends the trigger message with the collider on an object named Furry, as the player
    /// entering.
    /// </summary>
    static void Entrar(Component disparador)
    {
        disparador.SendMessage("OnTriggerEnter2D", Objeto<Collider2D>("Furry"));
    }

    /// <summary>
    /// Advances one frame so that a requested load takes effect, then returns the active scene's
    /// name.
    /// </summary>
    static string Escena()
    {
        Host.Frame();
        return SceneManager.GetActiveScene().name;
    }

    /// <summary>
    /// Registering under "UniWebView" lets the scripts that load that resource path get this object
    /// with its view component.
    /// </summary>
    static GameObject WebView()
    {
        GameObject prefab = new GameObject("UniWebView");
        Host.RegisterPrefab("UniWebView", prefab);
        prefab.AddComponent<UniWebView>();
        return prefab;
    }

    /// <summary>
    /// Collects what each web view in the scene shows, in the order they are found.
    /// </summary>
    static string[] Mostradas()
    {
        return Object.FindObjectsOfType(typeof(UniWebView)).Cast<UniWebView>().Select(v => v.shown).ToArray();
    }

    /// <summary>
    /// With the horizontal axis at 1 for 50 frames, one second, the player ends at x = 5, so it
    /// moves 5 units a second; both cameras trail it between x = 2 and 5. The mobile camera's size
    /// is screen height / 80, 720 / 80 = 9.
    /// </summary>
    [Fact]
    public void ElJugadorCaminaLaCamaraLoSigueYRestarLoDejaQuieto()
    {
        Animator animator = Objeto<Animator>("Furry");
        PlayerController jugador = animator.gameObject.AddComponent<PlayerController>();
        GameObject camara = new GameObject("Main Camera");
        Camera lente = camara.AddComponent<Camera>();
        camara.AddComponent<CameraController>().Player = jugador.transform;
        GameObject camaraMovil = new GameObject("Camara movil");
        camaraMovil.AddComponent<Camera>();
        camaraMovil.AddComponent<CameraController_m>().Player = jugador.transform;

        Host.SetAxis("Horizontal", 1f);
        Host.Frames(50);
        Assert.Equal(5f, jugador.transform.position.x, 2);
        Assert.True(animator.GetBool("run"));
        Assert.False(animator.GetBool("stay"));
        Assert.InRange(camara.transform.position.x, 2f, 5f);
        Assert.InRange(camaraMovil.transform.position.x, 2f, 5f);
        Assert.Equal(Screen.height / 80f, camaraMovil.GetComponent<Camera>().orthographicSize, 3);

        animator.SetBool("jump", true);
        // The state behaviour is called directly with default state info and layer 0; leaving the
        // state clears jump and run and sets stay.
        new restar().OnStateExit(animator, default, 0);
        Assert.True(animator.GetBool("stay"));
        Assert.False(animator.GetBool("jump") || animator.GetBool("run"));
    }

    /// <summary>
    /// The tutorial shows message 1 and the frame sign after two frames, moves to message 2 once
    /// the player leaves the origin, and to message 3 when the dress frame opens, hiding that sign
    /// and the joystick. Paso(6) twice shows message 7 and then loads Tienda1.
    /// </summary>
    [Fact]
    public void TutorialGuiaPasoAPaso()
    {
        ControlTutorial tutorial = Objeto<ControlTutorial>("Tutorial");
        tutorial.player = new GameObject("Furry");
        tutorial.marcoVestido = Panel("MarcoVestido");
        tutorial.joystick = Panel("Joystick", true);
        GameObject[] mensajes = Enumerable.Range(1, 8).Select(i => Panel("Mensaje" + i)).ToArray();
        GameObject[] senales = Enumerable.Range(1, 5).Select(i => Panel("Senal" + i)).ToArray();
        (tutorial.mensaje1, tutorial.mensaje2, tutorial.mensaje3, tutorial.mensaje4) = (mensajes[0], mensajes[1], mensajes[2], mensajes[3]);
        (tutorial.mensaje5, tutorial.mensaje6, tutorial.mensaje7, tutorial.mensaje8) = (mensajes[4], mensajes[5], mensajes[6], mensajes[7]);
        (tutorial.senalCompra, tutorial.senalCarrito, tutorial.senalCanasta, tutorial.senalMarco, tutorial.senalPago) = (senales[0], senales[1], senales[2], senales[3], senales[4]);
        Host.Frames(2);
        Assert.True(mensajes[0].activeSelf && tutorial.senalMarco.activeSelf);
        Assert.False(mensajes[1].activeSelf);

        tutorial.player.transform.position = new Vector3(1f, 0f, 0f);
        Host.Frame();
        Assert.True(mensajes[1].activeSelf);
        Assert.False(mensajes[0].activeSelf);
        tutorial.marcoVestido.SetActive(true);
        Host.Frame();
        Assert.True(mensajes[2].activeSelf);
        Assert.False(mensajes[1].activeSelf || tutorial.senalMarco.activeSelf || tutorial.joystick.activeSelf);

        // Step 2 closes message 3 and shows the buy and cart signs.
        tutorial.Paso(2);
        Assert.False(mensajes[2].activeSelf);
        Assert.True(tutorial.senalCompra.activeSelf && tutorial.senalCarrito.activeSelf);
        // The dress frame stays open through the first three Paso(7) calls and is closed by the
        // fifth, made after steps 3, 4 and 5 were each called twice; the joystick returns one
        // frame after that.
        tutorial.Paso(7);
        Assert.True(mensajes[7].activeSelf);
        tutorial.Paso(7);
        tutorial.Paso(7);
        Assert.True(tutorial.marcoVestido.activeSelf);
        Assert.False(tutorial.senalCanasta.activeSelf);
        tutorial.Paso(7);
        foreach (int paso in new[] { 3, 3, 4, 4, 5, 5 }) tutorial.Paso(paso);
        Assert.False(tutorial.senalCompra.activeSelf || tutorial.senalCarrito.activeSelf || mensajes[4].activeSelf || mensajes[5].activeSelf);
        tutorial.Paso(7);
        Assert.False(tutorial.marcoVestido.activeSelf);
        Assert.True(tutorial.senalCanasta.activeSelf);
        Host.Frame();
        Assert.True(tutorial.joystick.activeSelf);

        tutorial.Paso(6);
        Assert.True(mensajes[6].activeSelf);
        tutorial.Paso(6);
        Assert.Equal("Tienda1", Escena());
    }

    /// <summary>
    /// TriggerDoor's exit goes to Inicio and PuertaVolverMenu's to Tienda1; CambioPasillo1 loads
    /// Pasillo1 on entry, while CambioPasillo2 only shows its notice panel until off() closes it.
    /// </summary>
    [Fact]
    public void PuertasYPasillosCambianDeEscena()
    {
        TriggerDoor puerta = Objeto<TriggerDoor>("Puerta");
        puerta.PanelSalir = Panel("PanelSalir");
        Entrar(puerta);
        Assert.True(puerta.PanelSalir.activeSelf);
        puerta.QuedarseTienda();
        Assert.False(puerta.PanelSalir.activeSelf);
        puerta.SalirCalle();
        Assert.Equal("Inicio", Escena());

        PuertaVolverMenu volver = Objeto<PuertaVolverMenu>("Puerta");
        volver.PanelVolver = Panel("PanelVolver");
        Entrar(volver);
        Assert.True(volver.PanelVolver.activeSelf);
        volver.SalirPanelPuerta();
        Assert.False(volver.PanelVolver.activeSelf);
        volver.VolverMenu();
        Assert.Equal("Tienda1", Escena());

        Entrar(Objeto<CambioPasillo1>("Pasillo"));
        Assert.Equal("Pasillo1", Escena());

        CambioPasillo2 pasillo2 = Objeto<CambioPasillo2>("Pasillo");
        pasillo2.respuesta = Panel("Respuesta");
        pasillo2.fellback = Objeto<Text>("Mensaje");
        Entrar(pasillo2);
        Assert.True(pasillo2.respuesta.activeSelf);
        Assert.Equal("Proximamente", pasillo2.fellback.text);
        pasillo2.off();
        Assert.False(pasillo2.respuesta.activeSelf);

        EntrarTienda entrada = Objeto<EntrarTienda>("Entrada");
        entrada.PanelTiendaEntrar = Panel("PanelTiendaEntrar");
        Entrar(entrada);
        Assert.True(entrada.PanelTiendaEntrar.activeSelf);
        // The load lands between 96 and 102 frames after entry, counting the frame Escena adds,
        // that is close to 2 s.
        Host.Frames(95);
        Assert.Equal("Pasillo1", Escena());
        Host.Frames(5);
        Assert.Equal("Tienda", Escena());

        InicioTienda inicio = Objeto<InicioTienda>("Inicio");
        inicio.PanelHover = Panel("PanelHover");
        Host.Frame();
        Assert.True(inicio.PanelHover.activeSelf);

        // Loading by index sets only buildIndex and no name, so the index is what is compared.
        Objeto<Navigator>("Navegador").NavigateTo(3);
        Host.Frame();
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// The first toggle controls the music source, the second the effect sources and the menus'
    /// source; with effects off PlaySoundCerrar plays nothing, and the two buttons play their clips
    /// on click.
    /// </summary>
    [Fact]
    public void SonidosSeApaganConSusTogglesYSuenanAlPulsar()
    {
        Objeto<ShopManager>("shopManager");
        TiendaManager tienda = Objeto<TiendaManager>("Main Camera");
        tienda.father = new GameObject("GridWithObjects");
        tienda.sonidos = new[] { Objeto<Toggle>("Musica"), Objeto<Toggle>("Efectos") };
        // Both toggles start on, so the changes made after the first frame are the ones the
        // manager reacts to.
        tienda.sonidos[0].isOn = tienda.sonidos[1].isOn = true;
        tienda.sonido = tienda.gameObject.AddComponent<AudioSource>();
        tienda.efectos = new[] { Objeto<AudioSource>("Efecto") };
        CambioEscenasTienda menus = Objeto<CambioEscenasTienda>("Canvas");
        menus.soundCerrar = new AudioClip();
        tienda.ctlTienda = menus.gameObject;
        Button simple = Objeto<Button>("Boton");
        simple.gameObject.AddComponent<AudioSource>();
        simple.gameObject.AddComponent<BotonSimpleSound>().sound = new AudioClip();
        Button redes = Objeto<Button>("Redes");
        redes.gameObject.AddComponent<BtnRedes>().sound = new AudioClip();
        Host.Frame();

        tienda.sonidos[0].isOn = false;
        Host.Frame();
        Assert.False(tienda.sonido.enabled);
        Assert.True(tienda.efectos[0].enabled && menus.GetComponent<AudioSource>().enabled);
        tienda.sonidos[0].isOn = true;
        tienda.sonidos[1].isOn = false;
        Host.Frame();
        Assert.True(tienda.sonido.enabled);
        Assert.False(tienda.efectos[0].enabled || menus.GetComponent<AudioSource>().enabled);
        menus.PlaySoundCerrar();
        Assert.False(menus.GetComponent<AudioSource>().isPlaying);
        tienda.sonidos[1].isOn = true;
        Host.Frame();
        menus.PlaySoundCerrar();
        Assert.True(menus.GetComponent<AudioSource>().isPlaying);

        simple.onClick.Invoke();
        redes.onClick.Invoke();
        Assert.True(simple.GetComponent<AudioSource>().isPlaying && redes.GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// Three social calls leave two views, showing the yt link and the im link in that order.
    /// </summary>
    [Fact]
    public void PaginasWebSeAbrenEnVistasDelPlugin()
    {
        redesLinks redes = Objeto<redesLinks>("Redes");
        LinksManager links = Objeto<LinksManager>("Links");
        redes.webViewPref = links.webViewPref = WebView();
        (redes.fb, redes.yt, redes.tw, redes.im) = ("https://fb.example/tienda", "https://yt.example/tienda", "https://tw.example/tienda", "https://im.example/tienda");
        (links.fb, links.yt, links.tw, links.im) = (redes.fb, redes.yt, redes.tw, redes.im);
        redes.social(2);
        redes.social(5);
        links.social(4);
        Host.Frame();
        Assert.Equal(new[] { redes.yt, links.im }, Mostradas());

        // LoadFromFile shows the file as a file URI under StreamingAssets in the current
        // directory; LoadFromText replaces it, leaving one view on the WebView object, which shows
        // the raw HTML.
        LocalHTMLSceneManager local = Objeto<LocalHTMLSceneManager>("Local");
        local.fileName = "paginas/ayuda.html";
        local.htmlText = "<p>Hola</p>";
        local.LoadFromFile();
        Assert.Equal(new System.Uri(Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets", "paginas", "ayuda.html")).AbsoluteUri, GameObject.Find("WebView").GetComponent<UniWebView>().shown);
        local.LoadFromText();
        Assert.Equal("<p>Hola</p>", Assert.Single(GameObject.Find("WebView").GetComponents<UniWebView>()).shown);

        // At 455 frames, 9.1 s, the countdown reads 1s with the view hidden; at 555 frames, 11.1
        // s, it reads 0s and the view is shown.
        TopSceneManager top = Objeto<TopSceneManager>("Top");
        top.webview = Panel("WebView");
        top.countDownText = Objeto<Text>("Cuenta");
        Host.Frames(455);
        Assert.Equal("Show web view in 1s", top.countDownText.text);
        Assert.False(top.webview.activeSelf);
        Host.Frames(100);
        Assert.Equal("Show web view in 0s", top.countDownText.text);
        Assert.True(top.webview.activeSelf);
    }

    /// <summary>
    /// The sky object clones the prefab registered under "Prefabs/Cloud"; the mobile cloud is gone
    /// within 26 frames, 0.52 s, while the sky object outlasts it and is gone by 43 frames, 0.86 s.
    /// </summary>
    [Fact]
    public void NubesSeCreanYSeDeshacenYLosGolpesFuertesRompen()
    {
        GameObject nube = new GameObject("Cloud");
        Host.RegisterPrefab("Prefabs/Cloud", nube);
        nube.AddComponent<DestroyCloud>();
        Instantiation cielo = Objeto<Instantiation>("Cielo");
        DestroyCloud_m nubeMovil = Objeto<DestroyCloud_m>("Nube movil");
        Host.Frame();
        Assert.True(cielo.gameObject);
        Host.Frames(25);
        Assert.False(nubeMovil);
        Assert.True(cielo.gameObject);
        Host.Frames(17);
        Assert.False(cielo.gameObject);

        // A hit with relative speed 30 leaves the box whole, while (30, 30), magnitude about 42.4,
        // destroys it, so the breaking speed lies from 30 up to about 42.4.
        HitVelDetection caja = Objeto<HitVelDetection>("Caja");
        caja.SendMessage("OnCollisionEnter2D", new Collision2D { relativeVelocity = new Vector2(30f, 0f) });
        Host.Frame();
        Assert.True(caja);
        caja.SendMessage("OnCollisionEnter2D", new Collision2D { relativeVelocity = new Vector2(30f, 30f) });
        Host.Frame();
        Assert.False(caja);
    }
}
