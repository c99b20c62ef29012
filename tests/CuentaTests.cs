/*
 * Exercises the account screens: sign-up feedback, sign-in and the token it stores, the start
 * menu's panels, logout, scene changes and the keeping of ShopManager across scenes. Inputs go
 * into the managers' field arrays and the methods are called directly, with a frame advanced so
 * the server's reply is handled before the feedback text is read. The token and the first-visit
 * flag are static on ShopManager and mirrored in PlayerPrefs, which the tests read both ways.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Sign up, sign in, start menu and the session, against the server stand-in.</summary>
public class CuentaTests : Prueba
{
    /// <summary>
    /// Fields in getInfo order: name, mail, address, phone, password, confirmation. After the
    /// mismatch is fixed the sign-up succeeds, and sending the same mail again gets the
    /// already-registered message.
    /// </summary>
    [Fact]
    public void RegistroMuestraLaRespuestaYRechazaElMismoCorreo()
    {
        Tienda tienda = Tienda.Construir(servidor.Url);
        Host.Frame();
        string[] registro = { "Lucia", "lucia@x.co", "Calle 2", "301", "clave", "otra" };
        for (int i = 0; i < registro.Length; i++) tienda.links.getInfo[i].text = registro[i];

        tienda.links.Enviar();
        Host.Frame();
        Assert.True(tienda.links.respuesta.activeSelf);
        Assert.Equal("Las contraseñas no coinciden", tienda.links.fellback.text);

        tienda.links.getInfo[5].text = "clave";
        tienda.links.Enviar();
        Host.Frame();
        Assert.Equal("Registro exitoso, Lucia", tienda.links.fellback.text);

        tienda.links.Enviar();
        Host.Frame();
        Assert.Equal("El correo ya está registrado", tienda.links.fellback.text);
    }

    [Fact]
    public void IngresoGuardaElTokenYRechazaCamposVaciosYClaveErrada()
    {
        Tienda tienda = TiendaConSesion("mario@x.co");
        LinksManager links = tienda.links;
        GameObject respuesta = links.respuesta;

        // With an empty password the message appears without waiting a frame, and the token from
        // the session setup is left in place.
        links.logInfo[0].text = " mario@x.co ";
        links.logInfo[1].text = string.Empty;
        links.SingIn();
        Assert.Equal("Ingresa Correo y/o Contraseña", links.fellback.text);
        Assert.NotEqual(string.Empty, ShopManager.token);

        // The padded mail is still accepted; success yields a 32-character token saved under
        // "Token", and the response panel shows child 1 rather than child 2.
        links.logInfo[1].text = "clave";
        links.SingIn();
        Host.Frame();
        Assert.Equal("Bienvenido, Ana", links.fellback.text);
        Assert.Equal(32, ShopManager.token.Length);
        Assert.Equal(ShopManager.token, PlayerPrefs.GetString("Token"));
        Assert.True(respuesta.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(respuesta.transform.GetChild(2).gameObject.activeSelf);

        // A wrong password sets the token to null, not to empty, and swaps which child of the
        // response panel shows.
        links.logInfo[1].text = "otra";
        links.SingIn();
        Host.Frame();
        Assert.Null(ShopManager.token);
        Assert.False(respuesta.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(respuesta.transform.GetChild(2).gameObject.activeSelf);
    }

    [Fact]
    public void MenuDeInicioCambiaPanelesCierraSesionYEntraALaTienda()
    {
        CambioEscenas Menu()
        {
            CambioEscenas menu = Objeto<CambioEscenas>("Menu");
            menu.PanelRegistro = Panel("PanelRegistro");
            menu.PantallaCarga = Panel("PantallaCarga");
            menu.login = Panel("Login");
            menu.respuesta = Panel("Respuesta", true);
            menu.respuestaLogout = Panel("RespuestaLogout");
            menu.AmbieteADesactivar = menu.gameObject.AddComponent<AudioSource>();
            menu.fellback = Objeto<Text>("Mensaje");
            menu.soundCerrar = new AudioClip();
            menu.button = Objeto<Button>("Cerrar");
            Host.Frame();
            return menu;
        }
        CambioEscenas menu = Menu();

        menu.ActivarRegistro();
        Assert.True(menu.PanelRegistro.activeSelf);
        Assert.False(menu.login.activeSelf);
        menu.ActivarLogin();
        Assert.True(menu.login.activeSelf);
        Assert.False(menu.PanelRegistro.activeSelf);
        menu.DesactivarRegistro();
        Assert.False(menu.login.activeSelf || menu.respuesta.activeSelf);

        // Logout sets the token to empty rather than null, and the close button plays the menu's
        // audio source.
        ShopManager.token = "abc";
        menu.borrarToken();
        Assert.Equal(string.Empty, ShopManager.token);
        Assert.True(menu.respuestaLogout.activeSelf);
        Assert.Equal("Acabas de cerrar sesion", menu.fellback.text);
        menu.button.onClick.Invoke();
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);

        // With a token set, ActivarLogin skips the login panel, mutes the ambient source, shows
        // the loading screen, and changes scene between 95 and 105 frames later, 1.9 to 2.1 s at
        // 0.02 s a frame.
        ShopManager.token = "abc";
        menu.ActivarLogin();
        Assert.False(menu.login.activeSelf);
        Assert.False(menu.AmbieteADesactivar.enabled);
        Assert.True(menu.PantallaCarga.activeSelf);
        Host.Frames(95);
        Assert.NotEqual("Tutorial", SceneManager.GetActiveScene().name);
        Host.Frames(10);
        Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);

        // With FirstTime at 1 the store entry lands on Tienda1 within the same 105 frames.
        ShopManager.FirstTime = 1;
        Menu().CambioATienda();
        Host.Frames(105);
        Assert.Equal("Tienda1", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// ShopManager reads the saved token on start with FirstTime still 0. After a scene load the
    /// first manager survives and a second one built there is removed, leaving one; the Tutorial
    /// scene sets FirstTime to 1 and saves it without touching the token.
    /// </summary>
    [Fact]
    public void LaSesionPasaDeEscenaYElTutorialLaMarcaVista()
    {
        PlayerPrefs.SetString("Token", "t1");
        ShopManager primero = Objeto<ShopManager>("shopManager");
        Host.Frame();
        Assert.Equal("t1", ShopManager.token);
        Assert.Equal(0, ShopManager.FirstTime);

        SceneManager.LoadScene("Tutorial");
        Host.Frame();
        Assert.Same(primero.gameObject, GameObject.Find("shopManager"));
        Objeto<ShopManager>("shopManager");
        Host.Frame();
        Assert.Single(Object.FindObjectsOfType(typeof(ShopManager)));
        Assert.True(primero);
        Assert.Equal(1, ShopManager.FirstTime);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        Assert.Equal("t1", PlayerPrefs.GetString("Token"));
    }
}
