/*
 * Gives cart entries the picture of their dress, as scene objects rather than UI panels. Each cart
 * child's ProductControl ID is matched against the TriggersVestidos ID on each child's first
 * child. On a match, the entry takes that object's SpriteRenderer sprite three levels down.
 */
using UnityEngine;
using UnityEngine.UI;

public class newMarco : MonoBehaviour {

    Sprite[] marcos;
    Sprite[] vestidosCarrito;

    public GameObject carrito;

	// Use this for initialization
	void Start () {
        // Runs once at start, so carrito must be assigned before this object starts.
        updateImagen();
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
            marcos[i] = transform.GetChild(i).GetChild(0).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite;
        }

        for (int i = 0; i < vestidosCarrito.Length; i++)
        {
            // Counting down means the lowest-indexed matching object writes last, and its sprite
            // is the one kept.
            for (int j = marcos.Length - 1; j >= 0; j--)
            {
                if (carrito.transform.GetChild(i).GetComponent<ProductControl>().ID == transform.GetChild(j).GetChild(0).GetComponent<TriggersVestidos>().ID)
                {
                    carrito.transform.GetChild(i).GetChild(0).GetComponent<Image>().sprite = transform.GetChild(j).GetChild(0).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite;

                }
            }
        }
    }
}
