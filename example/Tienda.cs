// The engine's part for the store scene "Tienda1": scenes are not written, so this builds the
// objects that the scene holds for the scripts. Art is blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Tienda
{
    /// <summary>
    /// Each id keys tarjetas and percheros and ends the names Vestido&lt;id&gt;, Marco&lt;id&gt;
    /// and Percha&lt;id&gt;.
    /// </summary>
    public static readonly string[] productos = { "1", "2", "3" };

    public ShopManager shopManager;
    public LinksManager links;
    public CambioEscenasTienda menus;
    public vestidosImg vestidosCarrito;
    public GameObject furry, grid;
    public Button payU;
    public readonly Dictionary<string, dressControl> tarjetas = new Dictionary<string, dressControl>();
    public readonly Dictionary<string, TriggersVestidos> percheros = new Dictionary<string, TriggersVestidos>();

    /// <summary>Loads "Tienda1" and builds it, with the scripts' server at servidor.</summary>
    public static Tienda Construir(string servidor)
    {
        // A scene load is applied at the end of a frame, and it destroys every object that is not
        // kept. Running the frame first keeps the objects built below from being cleared.
        SceneManager.LoadScene("Tienda1");
        Host.Frame();
        Tienda tienda = new Tienda();
        // The view is registered as a prefab before its component is added. As an asset it is not
        // active in the hierarchy, so its UniWebView is not awoken and FindObjectsOfType skips it.
        // VistaAbierta therefore sees only the copies the scripts make.
        GameObject webView = new GameObject("UniWebView");
        Host.RegisterPrefab("UniWebView", webView);
        webView.AddComponent<UniWebView>();
        Fila();

        tienda.shopManager = new GameObject("shopManager").AddComponent<ShopManager>();
        tienda.shopManager.baseURL = servidor;
        tienda.furry = new GameObject("Furry");
        tienda.furry.AddComponent<Animator>();
        // This collider is what Program passes to the rack's OnTriggerEnter2D. The Animator is
        // needed because PlayerController fetches it on every Update.
        tienda.furry.AddComponent<Collider2D>();
        tienda.furry.AddComponent<PlayerController>();

        GameObject canvas = new GameObject("Canvas");
        GameObject gui = Hijo(canvas, "GUI");
        // Panels made by Panel start inactive, so components later added under them wait for
        // SetActive(true) before their Awake runs.
        tienda.menus = canvas.AddComponent<CambioEscenasTienda>();
        tienda.menus.soundCerrar = new AudioClip();
        tienda.menus.Opciones = Panel(canvas, "Opciones");
        Toggle[] sonidos = { Hijo<Toggle>(tienda.menus.Opciones, "Musica"), Hijo<Toggle>(tienda.menus.Opciones, "Efectos") };
        // Both sound toggles start on. The same array goes to TiendaManager.sonidos below.
        sonidos[0].isOn = sonidos[1].isOn = true;
        tienda.menus.Creditos = Panel(canvas, "Creditos");
        tienda.menus.RedesSociales = Panel(canvas, "RedesSociales");
        tienda.menus.FichaProducto = Panel(canvas, "FichaProducto");
        tienda.menus.CarritoCompra = Panel(canvas, "CarritoCompra");
        tienda.grid = Hijo(tienda.menus.CarritoCompra, "GridWithObjects");
        tienda.payU = Hijo<Button>(tienda.menus.CarritoCompra, "PayU");
        // With no inspector, PayUbutton.OnClick is wired here by hand, so invoking the button's
        // onClick reaches it.
        tienda.payU.onClick.AddListener(tienda.payU.gameObject.AddComponent<PayUbutton>().OnClick);
        tienda.vestidosCarrito = tienda.menus.CarritoCompra.AddComponent<vestidosImg>();
        // Cart rows are placed in the grid, which marcoVestido, newMarco and TiendaManager also
        // receive as their cart or parent.
        tienda.vestidosCarrito.panelCarrito = tienda.grid;

        GameObject formulario = Hijo(canvas, "Formulario");
        tienda.links = formulario.AddComponent<LinksManager>();
        tienda.links.baseURL = servidor;
        // The array order fixes the indices 0 to 5 that Program fills in.
        tienda.links.getInfo = new[] { "Nombre", "Correo", "Direccion", "Telefono", "Clave", "ConfirmarClave" }.Select(n => Hijo<InputField>(formulario, n)).ToArray();
        tienda.links.logInfo = new[] { "CorreoIngreso", "ClaveIngreso" }.Select(n => Hijo<InputField>(formulario, n)).ToArray();
        // Respuesta starts hidden. Entrar and Reintentar are bare children that exist only by
        // name.
        tienda.links.respuesta = Panel(formulario, "Respuesta");
        tienda.links.fellback = Hijo<Text>(tienda.links.respuesta, "Mensaje");
        Hijo(tienda.links.respuesta, "Entrar");
        Hijo(tienda.links.respuesta, "Reintentar");

        GameObject marcoVestidos = new GameObject("marcoVestidos");
        // marcoVestidos is the parent of the product cards below.
        marcoVestidos.AddComponent<marcoVestido>().carrito = tienda.grid;
        GameObject marcos = new GameObject("Marcos");
        for (int i = 0; i < productos.Length; i++)
        {
            dressControl tarjeta = Tarjeta(marcoVestidos, productos[i]);
            tienda.tarjetas[productos[i]] = tarjeta;
            // Racks are nested as Marcos / Marco<id> / Percha<id>.
            GameObject percha = Hijo(Hijo(marcos, "Marco" + productos[i]), "Percha" + productos[i]);
            // For i = 0, 1 and 2 this gives x = 2, 4 and 6, the points Program walks Furry to.
            percha.transform.position = new Vector3(2f * (i + 1), 0f, 0f);
            Hijo<SpriteRenderer>(Hijo(percha, "Gancho"), "Foto").sprite = new Sprite { name = "marco" + productos[i] };
            percha.AddComponent<Collider2D>();
            TriggersVestidos perchero = percha.AddComponent<TriggersVestidos>();
            // Vestido1 is the card that the rack opens for this product.
            perchero.Vestido1 = tarjeta.gameObject;
            perchero.gui = gui;
            perchero.ID = productos[i];
            tienda.percheros[productos[i]] = perchero;
        }
        // One card object per product, taken from tarjetas.
        tienda.vestidosCarrito.vestidos = tienda.tarjetas.Values.Select(t => t.gameObject).ToArray();
        marcos.AddComponent<newMarco>().carrito = tienda.grid;

        GameObject camara = new GameObject("Main Camera");
        camara.AddComponent<Camera>();
        camara.AddComponent<CameraController>().Player = tienda.furry.transform;
        // The manager sits on the camera. Its webViewPref is the registered prefab, and efectos is
        // empty, so there are no effect sources.
        TiendaManager tiendaManager = camara.AddComponent<TiendaManager>();
        tiendaManager.sonidos = sonidos;
        tiendaManager.sonido = camara.AddComponent<AudioSource>();
        tiendaManager.efectos = new AudioSource[0];
        tiendaManager.ctlTienda = canvas;
        tiendaManager.father = tienda.grid;
        tiendaManager.webViewPref = webView;
        return tienda;
    }

    /// <summary>The shown web view that opened last, or null.</summary>
    public static UniWebView VistaAbierta()
    {
        // Only objects active in the hierarchy are searched, which leaves out the prefab. Objects
        // are listed in creation order, so LastOrDefault picks the newest view with a shown page.
        return Object.FindObjectsOfType(typeof(UniWebView)).Cast<UniWebView>().LastOrDefault(v => v.shown != null);
    }

    /// <summary>The cart-row prefab: 0 Image, 1 name, 2 plus, 3 less, 4 quantity, 5 size, 6 price, 7 delete.</summary>
    static void Fila()
    {
        GameObject fila = new GameObject("PoductoAAgregar");
        // The row is registered before its components are added, so none of them is awoken on the
        // prefab. Instantiate awakes the copies instead.
        Host.RegisterPrefab("PoductoAAgregar", fila);
        fila.AddComponent<Image>();
        Hijo<Image>(fila, "Imagen");
        Hijo<Text>(fila, "Nombre");
        Hijo<Button>(fila, "Mas");
        Hijo<Button>(fila, "Menos");
        // A new row starts with a quantity of one.
        Hijo<Text>(fila, "Cantidad").text = "1";
        Hijo<Text>(fila, "Talla");
        Hijo<Text>(fila, "Precio");
        Hijo<Button>(fila, "Eliminar");
        fila.AddComponent<ProductControl>();
    }

    /// <summary>
    /// A product card, shut. Child 0: 1-3 S/M/L, 5 plus, 6 less, 7 quantity, 8 comprar, 9 addCar,
    /// 10 description, 11 name; child 1: 0 picture, 1 frame, 2 price, 3-5 thumbnails.
    /// </summary>
    static dressControl Tarjeta(GameObject padre, string id)
    {
        GameObject tarjeta = Panel(padre, "Vestido" + id);
        GameObject datos = Hijo(tarjeta, "Datos");
        Hijo<Text>(datos, "Titulo");
        Hijo<Toggle>(datos, "S");
        Hijo<Toggle>(datos, "M");
        Hijo<Toggle>(datos, "L");
        Hijo<Text>(datos, "Unidades");
        Hijo<Button>(datos, "Mas");
        Hijo<Button>(datos, "Menos");
        Hijo<Text>(datos, "Cantidad");
        Hijo<Button>(datos, "Comprar");
        Hijo<Button>(datos, "AddCar");
        Hijo<Text>(datos, "Descripcion");
        Hijo<Text>(datos, "Nombre");
        GameObject fotos = Hijo(tarjeta, "Fotos");
        Hijo<Image>(fotos, "Foto").sprite = new Sprite { name = "vestido" + id };
        Hijo<Image>(fotos, "Marco");
        Hijo<Text>(fotos, "Precio");
        for (int i = 1; i <= 3; i++)
        {
            // Each thumbnail button also carries an Image whose sprite is named vestido<id>-1, -2
            // or -3.
            Hijo<Button>(fotos, "Miniatura" + i).gameObject.AddComponent<Image>().sprite = new Sprite { name = "vestido" + id + "-" + i };
        }
        // dressControl is added last while the card is still inactive. Its Awake therefore waits
        // until the card is shown, when all the children above exist.
        dressControl control = tarjeta.AddComponent<dressControl>();
        control.ID = id;
        return control;
    }

    static GameObject Hijo(GameObject padre, string nombre)
    {
        GameObject hijo = new GameObject(nombre);
        hijo.transform.SetParent(padre.transform, false);
        return hijo;
    }

    static T Hijo<T>(GameObject padre, string nombre) where T : Component
    {
        // On an active parent the new component is awoken at once. Under a Panel it waits.
        return Hijo(padre, nombre).AddComponent<T>();
    }

    static GameObject Panel(GameObject padre, string nombre)
    {
        GameObject panel = Hijo(padre, nombre);
        // The panel is inactive before anything is added to it, so nothing under it is awoken
        // until it is shown.
        panel.SetActive(false);
        return panel;
    }
}
