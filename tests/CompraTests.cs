/*
 * Drives the store's purchase flow through public fields, messages and button callbacks, advancing
 * frames with Host between steps so that per-frame updates and coroutines settle before each
 * assertion. Each test builds the store with Tienda.Construir against the server URL, then reads
 * results from the child order of cards and cart rows and from the static ShopManager.shopCar list
 * and item count. The helpers address children by index, so the tests rely on that layout: a
 * card's first child holds the product data and its second the photos. Payment tests read the
 * address the opened web view was given.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The shopping path in the example's store scene: triggers, card, cart, payment.</summary>
public class CompraTests : Prueba
{
    /// <summary>
    /// Returns the data panel, whose children the tests read as size toggles (1 to 3), quantity
    /// buttons (5, 6), quantity text (7), add to cart (8), buy now (9), description (10) and name
    /// (11).
    /// </summary>
    static Transform Datos(dressControl tarjeta) { return tarjeta.transform.GetChild(0); }

    static string Texto(Transform t, int hijo) { return t.GetChild(hijo).GetComponent<Text>().text; }

    /// <summary>
    /// Fires the button's onClick listeners directly, as a press would.
    /// </summary>
    static void Clic(Transform t, int hijo) { t.GetChild(hijo).GetComponent<Button>().onClick.Invoke(); }

    /// <summary>
    /// The three frames let what the card runs on activation finish before its children are read.
    /// </summary>
    static dressControl AbrirTarjeta(Tienda tienda, string id)
    {
        tienda.tarjetas[id].gameObject.SetActive(true);
        Host.Frames(3);
        return tienda.tarjetas[id];
    }

    /// <summary>
    /// The card that fills is the rack's own, keyed "2", while its content follows the rack's ID:
    /// ID "1" shows the product named in the assertion, and ID "3" shows only the third size toggle
    /// in that same card.
    /// </summary>
    [Fact]
    public void PercheroAbreLaTarjetaYDetieneAlJugador()
    {
        Tienda tienda = Tienda.Construir(servidor.Url);
        Host.Frame();
        TriggersVestidos perchero = tienda.percheros["2"];
        perchero.ID = "1";
        // SendMessage calls the handler by name with the player's collider, as a physics contact
        // would.
        perchero.SendMessage("OnTriggerEnter2D", tienda.furry.GetComponent<Collider2D>());
        Host.Frames(2);
        PlayerController jugador = tienda.furry.GetComponent<PlayerController>();
        Assert.True(perchero.Vestido1.activeSelf);
        Assert.False(perchero.gui.activeSelf);
        Assert.False(jugador.enabled);
        Assert.True(tienda.furry.GetComponent<Animator>().GetBool("stay"));
        Assert.Equal("Vestido Amapola", Texto(Datos(tienda.tarjetas["2"]), 11));

        perchero.SalirVestido1();
        Assert.False(perchero.Vestido1.activeSelf);
        Assert.True(perchero.gui.activeSelf);
        Assert.True(jugador.enabled);

        perchero.ID = "3";
        perchero.SendMessage("OnTriggerEnter2D", tienda.furry.GetComponent<Collider2D>());
        Host.Frames(2);
        Assert.Equal(new[] { false, false, true }, new[] { 1, 2, 3 }.Select(i => Datos(tienda.tarjetas["2"]).GetChild(i).gameObject.activeSelf));

        // The other two rack types get fresh objects and their own panels, and are checked to show
        // on entry and hide through their exit methods.
        TriggersVestidos1 uno = Objeto<TriggersVestidos1>("Percha");
        uno.Vestido2 = Panel("Vestido2");
        TriggerVestido2 dos = Objeto<TriggerVestido2>("Percha2");
        dos.Vestido2 = Panel("Vestido3");
        uno.SendMessage("OnTriggerEnter2D", tienda.furry.GetComponent<Collider2D>());
        dos.SendMessage("OnTriggerEnter2D", tienda.furry.GetComponent<Collider2D>());
        Assert.True(uno.Vestido2.activeSelf && dos.Vestido2.activeSelf);
        uno.SalirVestido2();
        dos.SalirVestido2();
        Assert.False(uno.Vestido2.activeSelf || dos.Vestido2.activeSelf);
    }

    /// <summary>
    /// Card contents come per product id: name in child 11, description in 10, price in the photo
    /// panel's child 2, and which size toggles from 1 to 3 are shown.
    /// </summary>
    [Fact]
    public void TarjetaMuestraElProductoSusTallasCantidadYFotos()
    {
        Tienda tienda = Tienda.Construir(servidor.Url);
        Host.Frame();
        Transform datos = Datos(AbrirTarjeta(tienda, "3"));
        Assert.Equal("Vestido Coral", Texto(datos, 11));
        Assert.Equal(new[] { false, false, true }, new[] { 1, 2, 3 }.Select(i => datos.GetChild(i).gameObject.activeSelf));
        // Choosing the only offered size first makes the cart line carry that size label and its
        // size id.
        datos.GetChild(3).GetComponent<Toggle>().isOn = true;
        Host.Frame();
        Clic(datos, 8);
        Assert.Equal(new[] { "XL", "31" }, new[] { ShopManager.shopCar[0].talla, ShopManager.shopCar[0].idTalla });

        dressControl tarjeta = AbrirTarjeta(tienda, "2");
        datos = Datos(tarjeta);
        Transform fotos = tarjeta.transform.GetChild(1);
        Assert.Equal("Vestido largo de lino", Texto(datos, 10));
        Assert.Equal("129900", Texto(fotos, 2));
        Assert.True(new[] { 1, 2, 3, 8, 9 }.All(i => datos.GetChild(i).gameObject.activeSelf));

        // Size toggles are exclusive: turning on 1 leaves 2 off, then turning on 2 turns 1 off.
        datos.GetChild(1).GetComponent<Toggle>().isOn = true;
        Host.Frames(2);
        Assert.False(datos.GetChild(2).GetComponent<Toggle>().isOn);
        datos.GetChild(2).GetComponent<Toggle>().isOn = true;
        Host.Frame();
        Assert.False(datos.GetChild(1).GetComponent<Toggle>().isOn);
        Assert.True(datos.GetChild(2).GetComponent<Toggle>().isOn);
        datos.GetChild(1).GetComponent<Toggle>().isOn = true;
        Host.Frame();
        // After child 6 the quantity reads "1"; twelve presses of child 5 stop at "10" instead of
        // reaching 13, so the count is capped at 10.
        Clic(datos, 6);
        Host.Frame();
        Assert.Equal("1", Texto(datos, 7));
        for (int i = 0; i < 12; i++) Clic(datos, 5);
        Host.Frame();
        Assert.Equal("10", Texto(datos, 7));
        Clic(datos, 8);
        // Cart lines hold every field as a string: quantity, size label, size id and product id.
        Assert.Equal(new[] { "10", "S", "21", "2" }, new[] { ShopManager.shopCar[1].cantidad, ShopManager.shopCar[1].talla, ShopManager.shopCar[1].idTalla, ShopManager.shopCar[1].idProduct });

        // Pressing a thumbnail puts the same sprite object into the main image, child 0.
        Clic(fotos, 4);
        Assert.Same(fotos.GetChild(4).GetComponent<Image>().sprite, fotos.GetChild(0).GetComponent<Image>().sprite);
    }

    /// <summary>
    /// In purchase mode each row's buttons keep its quantity between 1 and 10 and its delete button
    /// removes the line, shifting later lines down.
    /// </summary>
    [Fact]
    public void ComprarLlenaElCarritoYSusFilasCambianCantidadOSeBorran()
    {
        Tienda tienda = Tienda.Construir(servidor.Url);
        Host.Frame();
        Transform datos = Datos(AbrirTarjeta(tienda, "1"));
        Clic(datos, 8);
        // The argument order, as read back: name, quantity, price, size, size id, product id, then
        // the grid that receives the row.
        tienda.shopManager.addTo("Vestido Brisa", "2", "129900", "L", "23", "2", tienda.grid);
        Host.Frame();
        Dress brisa = ShopManager.shopCar[1];
        // The card's add button adds quantity 1 with the product's default size M and size id 12.
        Assert.Equal(new[] { "Vestido Amapola", "1", "M", "89900", "1", "12" }, new[] { ShopManager.shopCar[0].name, ShopManager.shopCar[0].cantidad, ShopManager.shopCar[0].talla, ShopManager.shopCar[0].price, ShopManager.shopCar[0].idProduct, ShopManager.shopCar[0].idTalla });
        Assert.Equal(new[] { "2", "23" }, new[] { brisa.idProduct, brisa.idTalla });
        Assert.Equal(2, tienda.grid.transform.childCount);
        // Row children as read here: 1 name, 2 plus, 3 minus, 4 quantity, 5 size, 6 price, 7
        // delete.
        Transform fila = tienda.grid.transform.GetChild(1);
        Assert.Equal(new[] { "Vestido Brisa", "2", "L", "129900" }, new[] { 1, 4, 5, 6 }.Select(i => Texto(fila, i)));

        tienda.menus.ActivarCompra();
        Host.Frame();
        // Trace: 2 plus one press is 3; four minus presses stop at 1 rather than -1; twelve plus
        // presses stop at 10. Row text and cart line change together.
        Clic(fila, 2);
        Assert.Equal("3", ShopManager.shopCar[1].cantidad);
        for (int i = 0; i < 4; i++) Clic(fila, 3);
        Assert.Equal("1", Texto(fila, 4));
        Assert.Equal("1", ShopManager.shopCar[1].cantidad);
        for (int i = 0; i < 12; i++) Clic(fila, 2);
        Assert.Equal("10", Texto(fila, 4));

        // Deleting row 0 drops the item count to 1 and moves the same Dress object to index 0,
        // with its row now first in the grid.
        Clic(tienda.grid.transform.GetChild(0), 7);
        Host.Frame();
        Assert.Equal(1, ShopManager.item);
        Assert.Same(brisa, ShopManager.shopCar[0]);
        Assert.Equal("Vestido Brisa", Texto(tienda.grid.transform.GetChild(0), 1));
    }

    /// <summary>
    /// The payment page receives the cart total in its query: 2 × 129900 + 1 × 89900 = 349700. The
    /// second payment sees the same total, so the first left the cart as it was.
    /// </summary>
    [Fact]
    public void PagarElCarritoAbreLaPasarelaConSuTotal()
    {
        Tienda tienda = TiendaConSesion("pago@x.co");
        tienda.shopManager.addTo("Vestido Brisa", "2", "129900", "L", "23", "2", tienda.grid);
        tienda.shopManager.addTo("Vestido Amapola", "1", "89900", "S", "11", "1", tienda.grid);
        Host.Frame();
        tienda.payU.onClick.Invoke();
        // Twenty frames are 0.4 s, time for the request and the view to complete before the
        // address is read.
        Host.Frames(20);
        Assert.Equal(servidor.Url + "/pago/?total=349700", Tienda.VistaAbierta().shown);

        // Destroying the first view means the view found afterwards is the one the second payment
        // opened.
        Object.Destroy(Tienda.VistaAbierta().gameObject);
        tienda.shopManager.PayU();
        Host.Frames(20);
        Assert.Equal(servidor.Url + "/pago/?total=349700", Tienda.VistaAbierta().shown);
    }

    /// <summary>
    /// Buy now pays one unit at the product's price, 89900 for product 1; an empty size id makes
    /// the server record the no-size error.
    /// </summary>
    [Fact]
    public void ComprarYaPagaUnaLineaOReportaQueNoHayTalla()
    {
        Tienda tienda = TiendaConSesion("directo@x.co");
        Clic(Datos(AbrirTarjeta(tienda, "1")), 9);
        Host.Frames(20);
        Assert.Equal(servidor.Url + "/pago/?total=89900", Tienda.VistaAbierta().shown);

        // The middle string of the message's array is the size id, left empty here.
        tienda.shopManager.SendMessage("payUDirecto", new[] { "1", string.Empty, "1" });
        Assert.Equal("No hay tallas disponibles", servidor.errores.Last());
    }
}
