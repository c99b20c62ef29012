using UnityEngine;
using UnityEngine.SceneManagement;

public class PuertaVolverMenu : MonoBehaviour {
    public GameObject PanelVolver;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collider entering opens the panel; VolverMenu loads Tienda1, SalirPanelPuerta closes it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        PanelVolver.SetActive(true);
    }


    public void VolverMenu(){
        SceneManager.LoadScene("Tienda1");

 }
    public void SalirPanelPuerta(){
         PanelVolver.SetActive(false);
}
}
