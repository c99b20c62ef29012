/*
 * Gives cart entries the picture of their product. Each child of carrito is matched, by its
 * ProductControl ID, against the dressControl ID of each child of this object. On a match, the
 * entry's first-child Image takes the sprite at child(1).child(0) of that panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class marcoVestido : MonoBehaviour {

    Sprite[] marcos;
    Sprite[] vestidosCarrito;

    public GameObject carrito;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void updateImagen()
    {
        marcos = new Sprite[transform.childCount];
        vestidosCarrito = new Sprite[carrito.transform.childCount];

        for (int i = 0; i < vestidosCarrito.Length; i++)
        {
            vestidosCarrito[i] = carrito.transform.GetChild(i).GetChild(0).GetComponent<Image>().sprite;
        }

        for (int i = 0; i < marcos.Length; i++)
        {
            marcos[i] = transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<Image>().sprite;
        }

        for (int i = 0; i < vestidosCarrito.Length; i++)
        {
            // j counts down, so when several panels share an ID the lowest index is written last
            // and wins. For example, with panels 5 and 2 both matching, panel 2's sprite stays.
            for(int j= marcos.Length-1; j >= 0; j--)
            {
                if(carrito.transform.GetChild(i).GetComponent<ProductControl>().ID == transform.GetChild(j).GetComponent<dressControl>().ID)
                {
                    carrito.transform.GetChild(i).GetChild(0).GetComponent<Image>().sprite = transform.GetChild(j).GetChild(1).GetChild(0).GetComponent<Image>().sprite;

                }
            }
        }
    }
}
