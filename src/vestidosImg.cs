using UnityEngine;
using UnityEngine.UI;

public class vestidosImg : MonoBehaviour {

    //vestidos from the store
    public GameObject[] vestidos;

    //panel of shop car
    public GameObject panelCarrito;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Sets each cart panel entry's own Image to the picture of the store card with the same ID.
    /// With several matches, the last one in vestidos wins.
    /// </summary>
    public void updateCarritoImage()
    {
        for (int i = 0; i < panelCarrito.transform.childCount; i++)
        {
            for (int j = 0; j < vestidos.Length; j++)
            {
                if (panelCarrito.transform.GetChild(i).GetComponent<ProductControl>().ID == vestidos[j].GetComponent<dressControl>().ID)
                {
                    panelCarrito.transform.GetChild(i).GetComponent<Image>().sprite = vestidos[j].transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite;
                }
            }
        }
    }
}
