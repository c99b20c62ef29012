using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Store menus, cart pictures and stock, in the example's store scene.</summary>
public class TiendaTests : Prueba
{
    /// <summary>
    /// Follows the card's second child, then that child's first child, to its Image; callers
    /// compare the result by reference.
    /// </summary>
    static Sprite FotoDeTarjeta(Tienda tienda, string id)
    {
        return tienda.tarjetas[id].transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite;
    }

    /// <summary>
    /// Rows sit in grid order, so row 0 is the first item added.
    /// </summary>
    static Sprite FotoDeFila(Tienda tienda, int fila)
    {
        return tienda.grid.transform.GetChild(fila).GetChild(0).GetComponent<Image>().sprite;
    }

    [Fact]
    public void MenusAbrenYCierranSusPanelesYElCarritoTomaLasFotos()
    {
        Tienda tienda = Tienda.Construir(servidor.Url);
        Host.Frame();
        CambioEscenasTienda menus = tienda.menus;
        menus.ActivarOpciones();
        menus.ActivarCreditos();
        Assert.True(menus.Creditos.activeSelf);
        Assert.False(menus.Opciones.activeSelf);
        menus.ActivarYdESACTIVARCreditos();
        Assert.True(menus.Opciones.activeSelf);
        Assert.False(menus.Creditos.activeSelf);
        menus.ActivarRedes();
        Assert.True(menus.RedesSociales.activeSelf);
        Assert.False(menus.Opciones.activeSelf);
        menus.ActivarYdESACTIVARRedes();
        Assert.False(menus.RedesSociales.activeSelf);
        menus.DesactivarOpciones();
        menus.ActivarCreditos();
        menus.DesactivarCreditos();
        menus.ActivarRedes();
        menus.DesactivarRedes();
        menus.ActivarFicha();
        Assert.True(menus.FichaProducto.activeSelf);
        menus.DesactivarFicha();
        Assert.False(menus.Opciones.activeSelf || menus.Creditos.activeSelf || menus.RedesSociales.activeSelf || menus.FichaProducto.activeSelf);

        // The sixth argument, "2", is the ID whose card picture the new row should share.
        tienda.shopManager.addTo("Vestido Brisa", "1", "129900", "M", "22", "2", tienda.grid);
        menus.ActivarCompra();
        Assert.True(menus.CarritoCompra.activeSelf);
        // Assert.Same needs the very same Sprite object, not an equal copy.
        Assert.Same(FotoDeTarjeta(tienda, "2"), FotoDeFila(tienda, 0));
        menus.DesactivarCompra();
        Assert.False(menus.CarritoCompra.activeSelf);
    }

    [Fact]
    public void FotosDelCarritoVienenDePercherosYTarjetasDelMismoID()
    {
        Tienda tienda = Tienda.Construir(servidor.Url);
        Host.Frame();
        tienda.shopManager.addTo("Vestido Amapola", "1", "89900", "S", "11", "1", tienda.grid);
        tienda.shopManager.addTo("Vestido Brisa", "1", "129900", "M", "22", "2", tienda.grid);
        Host.Frame();
        SpriteRenderer marco = tienda.percheros["2"].transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
        // Row 1 comes from the second addTo, ID "2", so it matches hanger "2" and not row 0, which
        // has ID "1".
        Assert.Same(marco.sprite, FotoDeFila(tienda, 1));
        Assert.NotSame(marco.sprite, FotoDeFila(tienda, 0));

        tienda.vestidosCarrito.updateCarritoImage();
        // After updateCarritoImage, the Image on the grid's first child itself shows card "1".
        Assert.Same(FotoDeTarjeta(tienda, "1"), tienda.grid.transform.GetChild(0).GetComponent<Image>().sprite);

        tienda.percheros["2"].updatePhoto();
        Assert.Same(FotoDeTarjeta(tienda, "2"), marco.sprite);
    }

    [Fact]
    public void InventarioLlenaLaRanuraConElStockDelServidor()
    {
        Tienda tienda = Tienda.Construir(servidor.Url);
        Host.Frame();
        tienda.shopManager.addDress();
        // Slot 0 is the one addDress just made; the frame after this runs before the slot is read.
        tienda.shopManager.inventario(0);
        Host.Frame();
        Dress ranura = ShopManager.shopCar[0];
        // Compared in the order name, quantity, size, price.
        Assert.Equal(new[] { "Vestido Amapola", "4", "S", "89900" }, new[] { ranura.name, ranura.cantidad, ranura.talla, ranura.price });
    }
}
