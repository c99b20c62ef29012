// The start: plays the host for the store scene. It starts the server stand-in, builds "Tienda1",
// runs frames and sends the user's input, printing what the scripts show on the way.
using System;
using System.Linq;
using TiendaServer;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        // Exit code 2 follows a usage line when there are not exactly three arguments or when the
        // third is not one of Tienda.productos.
        if (args.Length != 3 || !Tienda.productos.Contains(args[2]))
        {
            Console.WriteLine("Uso: dotnet run --project example -- <correo> <clave> <id de producto: " + string.Join(", ", Tienda.productos) + ">");
            return 2;
        }
        using Servidor servidor = new Servidor();
        Tienda tienda = Tienda.Construir(servidor.Url);
        // Scripts awoken during Construir get Start on this frame, before the form is filled in.
        Host.Frame();

        // The order matches getInfo: name, e-mail, address, phone, password, confirmation. The
        // password goes in twice so that the two fields agree.
        string[] registro = { "Cliente", args[0], "Calle 10 # 20-30", "3001234567", args[1], args[1] };
        for (int i = 0; i < registro.Length; i++) tienda.links.getInfo[i].text = registro[i];
        tienda.links.Enviar();
        Host.Frame();
        Console.WriteLine("Registro: " + tienda.links.fellback.text);
        tienda.links.logInfo[0].text = args[0];
        tienda.links.logInfo[1].text = args[1];
        tienda.links.SingIn();
        Host.Frame();
        Console.WriteLine("Ingreso: " + tienda.links.fellback.text);

        TriggersVestidos perchero = tienda.percheros[args[2]];
        // PlayerController moves Furry by h * speed * Time.deltaTime on each Update. The loop ends
        // once Furry's x passes the rack, which stands at x = 2, 4 or 6 for product 1, 2 or 3.
        Host.SetAxis("Horizontal", 1f);
        while (tienda.furry.transform.position.x < perchero.transform.position.x) Host.Frame();
        Host.SetAxis("Horizontal", 0f);
        // No collision is simulated, so the rack's trigger is sent by hand, with Furry's collider
        // as the argument.
        perchero.SendMessage("OnTriggerEnter2D", tienda.furry.GetComponent<Collider2D>());
        Host.Frames(3);
        Transform datos = tienda.tarjetas[args[2]].transform.GetChild(0);
        Transform fotos = tienda.tarjetas[args[2]].transform.GetChild(1);
        // Children 1 to 3 of the card data are the S, M and L toggles, and only the active ones
        // are offered. tallas[0] below needs at least one of them.
        Toggle[] tallas = Enumerable.Range(1, 3).Select(i => datos.GetChild(i).GetComponent<Toggle>()).Where(t => t.gameObject.activeSelf).ToArray();
        Console.WriteLine("Vestido: " + datos.GetChild(11).GetComponent<Text>().text + ", $" + fotos.GetChild(2).GetComponent<Text>().text
            + ", tallas " + string.Join(" ", tallas.Select(t => t.gameObject.name)));

        tallas[0].isOn = true;
        Host.Frame();
        // Child 5 is the plus button and child 8 is Comprar, following the layout in
        // Tienda.Tarjeta.
        datos.GetChild(5).GetComponent<Button>().onClick.Invoke();
        Host.Frame();
        datos.GetChild(8).GetComponent<Button>().onClick.Invoke();
        Host.Frame();
        foreach (Transform fila in Enumerable.Range(0, tienda.grid.transform.childCount).Select(tienda.grid.transform.GetChild))
        {
            // In a cart row, children 1, 4, 5 and 6 are the name, quantity, size and price texts.
            Console.WriteLine("Carrito: " + string.Join(" | ", new[] { 1, 4, 5, 6 }.Select(i => fila.GetChild(i).GetComponent<Text>().text)));
        }

        tienda.payU.onClick.Invoke();
        Host.Frames(20);
        // If no web view has shown anything, ?. gives null and only "Pago: " is printed.
        Console.WriteLine("Pago: " + Tienda.VistaAbierta()?.shown);
        return 0;
    }
}
