/*
 * Shows one product in a shop panel, with its name, price, description, sizes, a quantity and
 * picture thumbnails. Awake finds the buttons by fixed child indices and wires their clicks, and
 * Start then finds the toggles, texts and image the same way. Start also checks M and asks the
 * ShopManager on "shopManager" for the product data through getDress(ID, gameObject).
 * instanProduct is the entry point for that data: it shows only the offered sizes and enables the
 * two buy buttons. Each frame Update keeps one size selected and clamps the quantity, and the buy
 * buttons pass the chosen values back to ShopManager.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class dressControl : MonoBehaviour
{
    public string ID;
    Toggle s, m, l;

    Button addCar, comprar;

    Button plus, less, topImg, midImg, botImg;

    Text num, description, nameUi, precioUI;

    string idTalla, idProduct;

    Image camisaIMG;

    /// <summary>
    /// Quantity starts at 1, and Update keeps it between 1 and Max. For example, pressing plus at
    /// 10 makes it 11, and it is shown as 10.
    /// </summary>
    int cantidad = 1, Max = 10;

    string size = "M";
    /// <summary>
    /// Edge flags for ToggleUpdate: a size's flag turns false when its toggle is first seen on and
    /// true again once it is off, so the others are cleared once and not every frame.
    /// </summary>
    bool fs = true, fm = true, fl = true;

    string[] MyDress = new string[4];
    /// <summary>
    /// Size IDs by slot: 0 is S, 1 is M, 2 is L and 3 is XL. A null slot means the product has no
    /// such size.
    /// </summary>
    string[] idt = new string[4];

    void Awake()
    {
        // Child indices are fixed, so the prefab hierarchy must keep this layout. These buttons
        // are found in Awake because Start hides two of them.
        comprar = transform.GetChild(0).GetChild(8).gameObject.GetComponent<Button>();
        addCar = transform.GetChild(0).GetChild(9).gameObject.GetComponent<Button>();

        plus = transform.GetChild(0).GetChild(5).gameObject.GetComponent<Button>();
        less = transform.GetChild(0).GetChild(6).gameObject.GetComponent<Button>();

        topImg = transform.GetChild(1).GetChild(3).gameObject.GetComponent<Button>();
        midImg = transform.GetChild(1).GetChild(4).gameObject.GetComponent<Button>();
        botImg = transform.GetChild(1).GetChild(5).gameObject.GetComponent<Button>();

        comprar.onClick.AddListener(delegate
        {
            functionComprar();
        });

        addCar.onClick.AddListener(delegate
        {
            functionAddCar();
        });

        plus.onClick.AddListener(delegate
        {
            functionPlus();
        });

        less.onClick.AddListener(delegate
        {
            functionLess();
        });

        topImg.onClick.AddListener(delegate
        {
            functiontopImg();
        });

        midImg.onClick.AddListener(delegate
        {
            functionmidImg();
        });

        botImg.onClick.AddListener(delegate
        {
            functionbotImg();
        });
    }

    void Start()
    {
        s = transform.GetChild(0).GetChild(1).gameObject.GetComponent<Toggle>();
        m = transform.GetChild(0).GetChild(2).gameObject.GetComponent<Toggle>();
        l = transform.GetChild(0).GetChild(3).gameObject.GetComponent<Toggle>();

        num = transform.GetChild(0).GetChild(7).gameObject.GetComponent<Text>();

        description = transform.GetChild(0).GetChild(10).gameObject.GetComponent<Text>();
        nameUi = transform.GetChild(0).GetChild(11).gameObject.GetComponent<Text>();
        precioUI = transform.GetChild(1).GetChild(2).gameObject.GetComponent<Text>();

        camisaIMG = transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>();

        m.isOn = true;

        GameObject.Find("shopManager").GetComponent<ShopManager>().getDress(ID, gameObject);

        s.gameObject.SetActive(false);
        m.gameObject.SetActive(false);
        l.gameObject.SetActive(false);

        comprar.gameObject.SetActive(false);
        addCar.gameObject.SetActive(false);

    }

    void Update()
    {

        ToggleUpdate();

        // plus and less change cantidad without bounds, so the clamp happens here before the
        // number is shown.
        if (cantidad > Max)
        {
            cantidad = Max;
        }

        if (cantidad < 1)
        {
            cantidad = 1;
        }

        num.text = cantidad.ToString();
    }

    /// <summary>
    /// Changing the ID asks for the data again; instanProduct then shows only the new product's sizes.
    /// </summary>
    public void UpdateID(string id)
    {
        ID = id;
        GameObject.Find("shopManager").GetComponent<ShopManager>().getDress(ID, gameObject);
    }

    /// <summary>
    /// data layout: 0 is the name, 1 the description, 2 the sizes joined by dots, 3 the matching
    /// size IDs joined by dots, 4 the price and 5 the product ID. sizeIds needs at least as many
    /// entries as sizeNames. For example, with "S.XL" and "7.9" this shows S with idt[0]="7", and
    /// shows L with idt[3]="9".
    /// </summary>
    public void instanProduct(string[] data)
    {

        string nombre = data[0];
        string tallas = data[2];
        string tllID = data[3];
        string desc = data[1];
        string price = data[4];
        idProduct = data[5];

        nameUi.text = nombre;

        string[] sizeNames = tallas.Split('.');
        string[] sizeIds = tllID.Split('.');

        s.gameObject.SetActive(false);
        m.gameObject.SetActive(false);
        l.gameObject.SetActive(false);
        // A fresh array stops a previous product's size IDs from staying selectable.
        idt = new string[4];

        for (int i = 0; i < sizeNames.Length; i++)
        {
            // Names other than S, M, L and XL are skipped and show no toggle.
            if (sizeNames[i] == "S")
            {
                s.gameObject.SetActive(true);
                idt[0] = sizeIds[i];
            }
            if (sizeNames[i] == "M")
            {
                m.gameObject.SetActive(true);
                idt[1] = sizeIds[i];
            }
            if (sizeNames[i] == "L")
            {
                l.gameObject.SetActive(true);
                idt[2] = sizeIds[i];
            }
            // XL shows the L toggle and stores its ID in slot 3; picking L reads slot 3 when the
            // product has no L.
            if (sizeNames[i] == "XL")
            {
                l.gameObject.SetActive(true);
                print("XL");
                idt[3] = sizeIds[i];
            }
        }

        // The size that is on is read again with the new IDs.
        fs = true; fm = true; fl = true;

        precioUI.text = price;
        description.text = desc;

        comprar.gameObject.SetActive(true);
        addCar.gameObject.SetActive(true);
    }

    /// <summary>
    /// Keeps one size on. The most recently checked toggle clears the others and sets size and
    /// idTalla. Of toggles checked on the same frame, the first in S, M, L order wins.
    /// </summary>
    void ToggleUpdate()
    {
        if (s.isOn == true && fs == true)
        {
            m.isOn = false;
            l.isOn = false;
            fs = false;
            fm = true;
            fl = true;
            size = "S";
            idTalla = idt[0];
        }
        else if (s.isOn == false)
        {
            fs = true;
        }

        if (m.isOn == true && fm == true)
        {
            s.isOn = false;
            l.isOn = false;
            fm = false;
            fs = true;
            fl = true;
            size = "M";
            idTalla = idt[1];
        }
        else if (m.isOn == false)
        {
            fm = true;
        }

        if (l.isOn == true && fl == true)
        {
            m.isOn = false;
            s.isOn = false;
            fl = false;
            fm = true;
            fs = true;
            // The label becomes XL only when the product has no L entry.
            size = idt[2] == null ? "XL" : "L";
            idTalla = idt[2] ?? idt[3];
        }
        else if (l.isOn == false)
        {
            fl = true;
        }
    }

    /// <summary>
    /// The slot index is read before addDress is sent. SendMessage runs at once, so Crear fills the
    /// slot that was current at click time even if addDress changes ShopManager.item.
    /// </summary>
    void functionComprar()
    {
        int slot = ShopManager.item;
        GameObject.Find("shopManager").SendMessage("addDress");
        ShopManager.shopCar[slot].Crear(nameUi.text, num.text, precioUI.text, size, idTalla, idProduct);
        GameObject.Find("shopManager").SendMessage("add");
    }

    void functionAddCar()
    {
        // Sends the product ID, the selected size ID and the shown quantity text, in that order.
        string[] myData = {idProduct,idTalla,num.text};
        GameObject.Find("shopManager").SendMessage("payUDirecto", myData);
    }

    IEnumerable agrCarrito()
    {
        print("agregar");
        yield return new WaitForSeconds(1f);
        GameObject.Find("shopManager").SendMessage("agregarCarrito");
    }

    void functionLess()
    {
        cantidad--;
    }

    void functionPlus()
    {
        cantidad++;
    }

    void functionmidImg()
    {
        // Copies the thumbnail's sprite into the main product image. The top and bottom thumbnails
        // below work the same way.
        camisaIMG.sprite = midImg.GetComponent<Image>().sprite;
    }

    void functiontopImg()
    {
        camisaIMG.sprite = topImg.GetComponent<Image>().sprite;
    }

    void functionbotImg()
    {
        camisaIMG.sprite = botImg.GetComponent<Image>().sprite;
    }

}
