/*
 * Keeps a shared ten-slot shopping cart, the session token and a first-run flag in static fields,
 * mirrors the cart into rows of a UI panel, and talks to the store server through WWW coroutines
 * that parse replies with SimpleJSON. updateCarrito must run first, because it sets parent, which
 * add, newCantidad, deleteItem and agregarCarrito read. Checkout clears the server cart, adds each
 * row, then asks for a payment URL that PayUPay hands to a LinIn method on "Main Camera". The
 * token and flag are read from PlayerPrefs at Start and written back when the object is destroyed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using SimpleJSON;



/// <summary>
/// One cart entry; every field, quantity and price included, is kept as the string shown in the UI
/// or sent to the server.
/// </summary>
public class Dress
{
    public string name { get; set; }
    public string talla { get; set; }
    public string cantidad { get; set; }
    public string price { get; set; }
    public string idProduct { get; set; }
    public string idTalla { get; set; }
    /// <summary>
    /// The fifth argument (idT) is stored in idTalla and the sixth (idP) in idProduct, as Crear does.
    /// </summary>
    public Dress(string Name, string Cantidad, string Precio, string Talla, string idT, string idP)
    {
        this.name = Name;
        this.cantidad = Cantidad;
        this.price = Precio;
        this.talla = Talla;
        this.idProduct = idP;
        this.idTalla = idT;
    }
    /// <summary>
    /// Overwrites every field with the same argument mapping as the constructor.
    /// </summary>
    public void Crear(string Name, string Cantidad, string Precio, string Talla, string idT, string idP)
    {
        //Nombre/Cantidad/Precio/Talla
        this.name = Name;
        this.cantidad = Cantidad;
        this.price = Precio;
        this.talla = Talla;
        this.idProduct = idP;
        this.idTalla = idT;

    }

}

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the cart survives scene changes and is shared by every ShopManager.
    /// </summary>
    public static Dress[] shopCar = new Dress[10];
    // Shopping Car
    public static string token = string.Empty;
    //Token of the session
    public static string userName;
    public static string pass;
    public static bool islog;
    //Personal Info
    public static int item = 0;
    //Number of objects in the car 0 by default, can add 10 objects
    GameObject prefab;
    GameObject parent;
    //In order to Instatiate a object on the UI Panel
    public static int FirstTime;

    public string[] urls;
    //Test for links to share

    string postURL;
    //post
    public string baseURL = "https://store.example";
    //Base for targete server like bdd or Paid
    string basePayU = "https://sandbox.gateway.payulatam.com/ppp-web-gateway/";


    /// <summary>
    /// Keeps the first ShopManager across scenes; a later copy finds more than one instance and
    /// destroys itself, which also runs its OnDestroy and saves the shared static token.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(this); // Doesn't destroy this object even when loading a new scene.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {

        prefab = Resources.Load("PoductoAAgregar") as GameObject;
        // PlayerPrefs yields an empty string and 0 for missing keys, so a first launch starts with
        // no token and FirstTime 0.
        token = PlayerPrefs.GetString("Token");
        FirstTime = PlayerPrefs.GetInt("FirstTime");
        // Opening the Tutorial scene forces FirstTime to 1, which saveToken later persists.
        if (SceneManager.GetActiveScene().name == "Tutorial")
        {
            FirstTime = 1;
        }

    }

    // Update is called once per frame

    void Update()
    {

        // Clamps the counter to the cart's ten slots.
        if (item >= 10)
        {
            item = 10;
        }
    }
    void OnDestroy()
    {
        saveToken();
    }
    //Save the token on memory

    public void saveToken()
    {
        PlayerPrefs.SetString("Token", token);
        PlayerPrefs.SetInt("FirstTime", FirstTime);
    }

    public void PayU()
    {
        // Starts only the payment request, without clearing or filling the server cart first.
        StartCoroutine("PayUPay");
    }
    //SHOPPING FUNCTIONS 
    public void addTo(string Name, string Cantidad, string Precio, string Talla, string Tallaid, string pid, GameObject father)
    {
        // Stores the entry at the next free slot, then rebuilds the rows under father, which also
        // makes father the panel the other cart methods use.
        shopCar[item] = new Dress(Name, Cantidad, Precio, Talla, Tallaid, pid);
        item++;
        updateCarrito(father);
    }
    public void addDress()
    {
        // Adds a placeholder with quantity "1" and no other data, without redrawing; inventario
        // can later fill the slot from the server.
        shopCar[item] = new Dress(string.Empty, "1", string.Empty, string.Empty, string.Empty, string.Empty);
        item++;
    }
    public void updateCarrito(GameObject father)
    {
        // Remembered so add, newCantidad, deleteItem and agregarCarrito work on the same panel.
        parent = father;
        //Search child
        if (father.transform.childCount != 0)
        {
            for (int i = 0; i < father.transform.childCount; i++)
            {
                // Destroy takes effect at the end of the frame, so the old rows still count as
                // children until then.
                Destroy(father.transform.GetChild(i).gameObject);
            }
        }
        for (int i = 0; i < item; i++)
        {
            //register on the prefab from resources the name of the item
            GameObject inv = Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
            // Each row receives its product id through a newID message before being parented.
            inv.SendMessage("newID", shopCar[i].idProduct);
            // false keeps the prefab's local layout under the panel instead of its world position.
            inv.transform.SetParent(father.transform, false);
            // Text children 1, 4, 5 and 6 of a row hold name, quantity, size and price;
            // newCantidad and Comprar read children 4 and 6 back by the same indexes.
            inv.transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Text>().text = shopCar[i].name;
            inv.transform.GetChild(4).gameObject.GetComponent<UnityEngine.UI.Text>().text = shopCar[i].cantidad;
            inv.transform.GetChild(5).gameObject.GetComponent<UnityEngine.UI.Text>().text = shopCar[i].talla;
            inv.transform.GetChild(6).gameObject.GetComponent<UnityEngine.UI.Text>().text = shopCar[i].price;
        }
        //ACTUALIZAR IMAGEN
        if (GameObject.Find("Marcos"))
        {
            // Lets a "Marcos" object, when present, refresh its image after the cart changes.
            GameObject.Find("Marcos").SendMessage("updateImagen");
        }
    }
    public void add()
    {
        // Redraws the cart into the panel from the last updateCarrito call.
        updateCarrito(parent);
    }
    /// <summary>
    /// The clear, each add and the pay request wait, in that order, for the one before. Row i is
    /// taken to match slot i.
    /// </summary>
    public IEnumerator agregarCarrito()//In order to send to server Shopping Car
    {
        yield return StartCoroutine("vaciarCarrito");
        if (parent.transform.childCount != 0)
        {
            // Loops over the panel's rows rather than item, so one add request is sent per row.
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                yield return StartCoroutine(PayUadd(shopCar[i].idProduct, shopCar[i].idTalla, shopCar[i].cantidad));
                print("It: " + i + "IdProduct: " + shopCar[i].idProduct + "/ idTalla: " + shopCar[i].idTalla + "/cantidad: " + shopCar[i].cantidad);
            }
        }
        yield return StartCoroutine(PayUPay());
    }
    /// <summary>
    /// data is {product id, size id, quantity}. An empty size id reports an error instead of
    /// buying. The pay request waits for the add.
    /// </summary>
    public IEnumerator payUDirecto(string[] data)
    {
        string idP = data[0];
        string idT = data[1];
        string cant = data[2];
        print(idP + "/" + idT + "/" + cant);
        if (idT != string.Empty)
        {
            yield return StartCoroutine(PayUadd(idP, idT, cant));
            yield return StartCoroutine(PayUPay());
        }
        else
        {
            StartCoroutine("SendError", "No hay tallas disponibles");
        }

    }
    
    public void newCantidad()
    {
        //Search child
        if (parent.transform.childCount != 0)
        {
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                // Copies each row's quantity text back into slot i, so edits made in the row reach
                // the cart before checkout.
                shopCar[i].cantidad = parent.transform.GetChild(i).gameObject.transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().text;

            }
        }
    }
    /// <summary>
    /// Moves the chosen entry toward the end by swapping it forward one slot per row, then lowers
    /// item so it drops out of the filled range. Example: rows A, B, C in slots 0 to 2 and it 1:
    /// i=1 swaps slots 1 and 2, i=2 swaps 2 and 3, leaving A, C, old slot 3, B, and item 2 keeps A
    /// and C. The panel is not redrawn here; add or updateCarrito does that.
    /// </summary>
    public void deleteItem(int it)//Delete selected Item from the Shopping Car
    {
        //Search child
        if (parent.transform.childCount != 0)
        {


            for (int i = 0; i < parent.transform.childCount; i++)
            {
                // The length check stops a swap from reaching past the last slot.
                if (i >= it && i + 1 < shopCar.Length)
                {
                    Dress key = shopCar[i];
                    shopCar[i] = shopCar[i + 1];
                    shopCar[i + 1] = key;
                }

            }
        }
        item--;
    }
    /// <summary>
    /// Builds a string of each row's price text followed by '/' from the GridWithObjects panel,
    /// e.g. "10/25/" for two rows.
    /// </summary>
    public void Comprar()
    {
        //Search GridWithObjects 
        GameObject father = GameObject.Find("GridWithObjects");
        string Objetos = string.Empty;
        //Search child
        for (int i = 0; i < father.transform.childCount; i++)
        {
            Objetos = Objetos + father.transform.GetChild(i).gameObject.transform.GetChild(6).gameObject.GetComponent<UnityEngine.UI.Text>().text + "/";

        }
    }
    public void inventario(int pos)
    {
        // Started by name with pos as its single argument; slot pos must already hold a Dress,
        // such as one from addDress.
        StartCoroutine("inventarioServer", pos);
    }
    IEnumerator inventarioServer(int pos)
    {
        string stockURL = baseURL + "/stock.php";
        WWW getURL = new WWW(stockURL);
        yield return getURL;
        var N = JSON.Parse(getURL.text);
        // Fills the slot from the first element of the stock reply; the price is read from the key
        // "prize".
        shopCar[pos].name = N[0]["name"];
        shopCar[pos].cantidad = N[0]["cantidad"];
        shopCar[pos].talla = N[0]["talla"];
        shopCar[pos].price = N[0]["prize"];
    }

    public void getDress(string id, GameObject nameObj)
    {
        StartCoroutine(getDressServer(id, nameObj));
    }
    IEnumerator getDressServer(string id, GameObject nameObj)
    {
        string stockURL = baseURL + "/api/detalle-producto/" + id + ".php";
        WWW getURL = new WWW(stockURL);
        yield return getURL;
        var N = JSON.Parse(getURL.text);
        var T = N[0]["tallas"];
        string[] data = new string[6];
        data[0] = N[0]["nombre"];
        data[1] = N[0]["descripcion"];
        // Joins the first four sizes with dots, e.g. S, M, L, XL become "S.M.L.XL"; size ids are
        // joined the same way so position k in both strings matches.
        data[2] = T[0]["talla"] + "." + T[1]["talla"] + "." + T[2]["talla"] + "." + T[3]["talla"];
        data[3] = T[0]["id"] + "." + T[1]["id"] + "." + T[2]["id"] + "." + T[3]["id"];
        // The price comes from the first size only.
        data[4] = T[0]["precio"];
        data[5] = N[0]["id"];
        ImgServer(id);
        // The six-field array is delivered to an instanProduct method on nameObj.
        nameObj.SendMessage("instanProduct", data);
    }

    IEnumerator PayUadd(string idProducto, string idTalla, string cantidad)
    {
        // Product, size and quantity go as path segments and the session token as a query
        // parameter; the reply is only printed.
        string stockURL = baseURL + "/api/agregar-carrito/" + idProducto + "/" + idTalla + "/" + cantidad + "/?token=" + token + ".php";
        WWW getURL = new WWW(stockURL);
        yield return getURL;
        var N = JSON.Parse(getURL.text);
        print(N);
    }
    IEnumerator vaciarCarrito()
    {
        // Asks the server to empty the token's cart; agregarCarrito waits for this before adding
        // rows.
        string stockURL = baseURL + "/api/eliminar-todos-carrito/?token=" + token + ".php";
        WWW getURL = new WWW(stockURL);
        yield return getURL;
        var N = JSON.Parse(getURL.text);
        print(N);
    }
    IEnumerator PayUPay()
    {
        string stockURL = baseURL + "/api/pasarela-pagos/?token=" + token + ".php";
        // The same address without the ".php" suffix, opened as the fallback page.
        string URLWV = baseURL + "/api/pasarela-pagos/?token=" + token;
        WWW getURL = new WWW(stockURL);
        yield return getURL;
        var N = JSON.Parse(getURL.text);
        print(N[0]["url"]);
        // When the url lookup on the first element compares equal to null, the fallback address is
        // opened, otherwise the returned url; either goes to a LinIn method on "Main Camera", such
        // as TiendaManager's, which shows it in a web view.
        if (N[0]["url"] == null)
        {
            GameObject.Find("Main Camera").SendMessage("LinIn", URLWV);
        }
        else
        {
            GameObject.Find("Main Camera").SendMessage("LinIn", (string)N[0]["url"]);
        }

        print(URLWV);
    }
    public void getAllDress()
    {
        StartCoroutine(getAllDressServer());
    }
    IEnumerator getAllDressServer()
    {
        // Always requests product 3 and collects name, description, joined sizes and first price
        // into data.
        string stockURL = baseURL + "/api/detalle-producto/3.php";
        WWW getURL = new WWW(stockURL);
        yield return getURL;
        var N = JSON.Parse(getURL.text);
        var T = N[0]["tallas"];
        string[] data = new string[4];
        data[0] = N[0]["nombre"];
        data[1] = N[0]["descripcion"];
        data[2] = T[0]["talla"] + "." + T[1]["talla"] + "." + T[2]["talla"] + "." + T[3]["talla"];
        data[3] = T[0]["precio"];

    }
    public void ImgServer(string id)
    {
    }
    IEnumerator GetImgServer(string idProduct)
    {
        string stockURL = baseURL + "/api/detalle-producto/" + idProduct + "/";
        WWW getURL = new WWW(stockURL);
        yield return getURL;
        var N = JSON.Parse(getURL.text);
        // The url node's string form carries surrounding quotes, so splitting on '"' and taking
        // parts[1] yields the bare path, e.g. "\"a.jpg\"" gives a.jpg, placed under /media/.
        var T = N[0]["imagenes"][0]["url"];
        string[] parts = T.ToString().Split('"');
        string imgURL = baseURL + "/media/" + parts[1];


    }

    public IEnumerator SendError(string error)
    {
        // Sends the error text as a query parameter to the errores endpoint and reads the first
        // element of the reply.
        string stockURL = baseURL + "/errores/?error=" + error + ".php";
        WWW getURL = new WWW(stockURL);
        yield return getURL;
        var N = JSON.Parse(getURL.text);
        var T = N[0];
        string cc = T.ToString();

    }


}
