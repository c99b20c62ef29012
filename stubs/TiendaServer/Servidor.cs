// Stand-in for the store's web server (not the real one): the API that the game calls, on
// 127.0.0.1, with users, tokens, carts and errors kept in memory and the catalog read from
// catalogo.json. Its payment page is a billing stand-in: it never reports a payment as made.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace TiendaServer
{
    public class Servidor : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly JsonElement catalogo = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "catalogo.json"))).RootElement;
        // correo -> nombre, correo, direccion, telefono, clave
        readonly Dictionary<string, string[]> usuarios = new Dictionary<string, string[]>();
        // token -> correo
        readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        // correo -> lines of id de talla and cantidad
        readonly Dictionary<string, List<(string talla, int cantidad)>> carritos = new Dictionary<string, List<(string, int)>>();

        public readonly List<string> errores = new List<string>();

        public Servidor()
        {
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(Atender);
        }

        public string Url { get; }

        public void Dispose() { listener.Close(); }

        async Task Atender()
        {
            while (listener.IsListening)
            {
                HttpListenerContext contexto;
                try { contexto = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                // The ".php" that the game appends ends the last path segment or the last query value.
                string pedido = contexto.Request.RawUrl;
                if (pedido.EndsWith(".php")) pedido = pedido.Substring(0, pedido.Length - 4);
                string[] partes = pedido.Split('?');
                string[] ruta = partes[0].Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                Dictionary<string, string> consulta = (partes.Length > 1 ? partes[1] : string.Empty).Split('&')
                    .Select(p => p.Split('=')).Where(p => p.Length == 2)
                    .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]));
                byte[] cuerpo = Encoding.UTF8.GetBytes(Responder(ruta, consulta));
                contexto.Response.ContentType = ruta[0] == "pago" ? "text/html; charset=utf-8" : "application/json; charset=utf-8";
                contexto.Response.OutputStream.Write(cuerpo);
                contexto.Response.Close();
            }
        }

        static string Respuesta(object contenido) { return JsonSerializer.Serialize(new[] { contenido }); }

        string Responder(string[] ruta, Dictionary<string, string> consulta)
        {
            string accion = ruta.Length > 1 && ruta[0] == "api" ? ruta[1] : ruta[0];
            string correo = tokens.GetValueOrDefault(consulta.GetValueOrDefault("token") ?? string.Empty);
            switch (accion)
            {
                case "registro" when ruta.Length == 8:
                    if (usuarios.ContainsKey(ruta[3])) return Respuesta(new { detail = "El correo ya está registrado" });
                    if (ruta[6] != ruta[7]) return Respuesta(new { detail = "Las contraseñas no coinciden" });
                    usuarios[ruta[3]] = ruta.Skip(2).Take(5).ToArray();
                    return Respuesta(new { detail = "Registro exitoso, " + ruta[2] });
                case "ingresar" when ruta.Length == 4:
                    if (!usuarios.TryGetValue(ruta[2], out string[] usuario) || usuario[4] != ruta[3])
                    {
                        return Respuesta(new { detail = "Correo o contraseña incorrectos" });
                    }
                    string token = Guid.NewGuid().ToString("N");
                    tokens[token] = ruta[2];
                    return Respuesta(new { detail = "Bienvenido, " + usuario[0], token });
                case "detalle-producto" when ruta.Length == 3:
                    JsonElement? producto = Producto(ruta[2]);
                    return producto == null ? Respuesta(new { detail = "Producto no encontrado" }) : Respuesta(producto);
                case "stock":
                    return JsonSerializer.Serialize(catalogo.EnumerateArray().SelectMany(p => p.GetProperty("tallas").EnumerateArray().Select(t => new
                    {
                        name = p.GetProperty("nombre").GetString(),
                        cantidad = t.GetProperty("stock").GetInt32(),
                        talla = t.GetProperty("talla").GetString(),
                        prize = t.GetProperty("precio").GetInt32(),
                    })));
                case "errores":
                    errores.Add(consulta.GetValueOrDefault("error"));
                    return Respuesta(new { detail = "Error registrado" });
                case "pago":
                    return "<html><body><h1>Pago de $" + WebUtility.HtmlEncode(consulta.GetValueOrDefault("total")) + "</h1><p>Pago pendiente</p></body></html>";
            }
            if (correo == null) return Respuesta(new { detail = "Token inválido" });
            List<(string talla, int cantidad)> carrito = carritos.TryGetValue(correo, out var lineas) ? lineas : carritos[correo] = new List<(string, int)>();
            switch (accion)
            {
                case "agregar-carrito" when ruta.Length == 5:
                    JsonElement? talla = Talla(Producto(ruta[2]), ruta[3]);
                    if (talla == null || !int.TryParse(ruta[4], out int cantidad) || cantidad < 1)
                    {
                        return Respuesta(new { detail = "Producto, talla o cantidad no válidos" });
                    }
                    carrito.Add((ruta[3], cantidad));
                    return Respuesta(new { detail = "Agregado al carrito" });
                case "eliminar-todos-carrito":
                    carrito.Clear();
                    return Respuesta(new { detail = "Carrito vacío" });
                case "pasarela-pagos":
                    if (carrito.Count == 0) return Respuesta(new { detail = "El carrito está vacío" });
                    int total = carrito.Sum(l => l.cantidad * catalogo.EnumerateArray().Select(p => Talla(p, l.talla)).First(t => t != null).Value.GetProperty("precio").GetInt32());
                    return Respuesta(new { url = Url + "/pago/?total=" + total });
            }
            return Respuesta(new { detail = "Ruta desconocida" });
        }

        JsonElement? Producto(string id)
        {
            return catalogo.EnumerateArray().Where(p => p.GetProperty("id").ToString() == id).Select(p => (JsonElement?)p).FirstOrDefault();
        }

        static JsonElement? Talla(JsonElement? producto, string id)
        {
            if (producto == null) return null;
            return producto.Value.GetProperty("tallas").EnumerateArray().Where(t => t.GetProperty("id").ToString() == id).Select(t => (JsonElement?)t).FirstOrDefault();
        }
    }
}
