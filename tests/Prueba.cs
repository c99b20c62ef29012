using TiendaServer;
using UnityEngine;
using Xunit;

// The engine stand-in and ShopManager keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine and cart; the server stand-in is shared.</summary>
public abstract class Prueba
{
    protected static readonly Servidor servidor = new Servidor();

    protected Prueba()
    {
        Host.Reset();
        ShopManager.shopCar = new Dress[10];
        ShopManager.item = 0;
        ShopManager.token = string.Empty;
        ShopManager.FirstTime = 0;
    }

    protected static T Objeto<T>(string nombre) where T : Component
    {
        return new GameObject(nombre).AddComponent<T>();
    }

    protected static GameObject Panel(string nombre, bool activo = false)
    {
        GameObject panel = new GameObject(nombre);
        panel.SetActive(activo);
        return panel;
    }

    /// <summary>The store scene, started, with a user signed up and signed in as correo.</summary>
    protected static Tienda TiendaConSesion(string correo)
    {
        Tienda tienda = Tienda.Construir(servidor.Url);
        Host.Frame();
        string[] registro = { "Ana", correo, "Calle 1", "300", "clave", "clave" };
        for (int i = 0; i < registro.Length; i++) tienda.links.getInfo[i].text = registro[i];
        tienda.links.Enviar();
        tienda.links.logInfo[0].text = correo;
        tienda.links.logInfo[1].text = "clave";
        tienda.links.SingIn();
        Host.Frame();
        return tienda;
    }
}
