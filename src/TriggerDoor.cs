using UnityEngine;
using UnityEngine.SceneManagement;

public class TriggerDoor : MonoBehaviour {
    public GameObject PanelSalir;
    

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collider entering opens the panel; SalirCalle loads Inicio, QuedarseTienda closes it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        PanelSalir.SetActive(true);
    }

    

 public void SalirCalle(){
       Application.LoadLevel ("Inicio");
 }

 public void QuedarseTienda(){
      PanelSalir.SetActive(false);
}
}
