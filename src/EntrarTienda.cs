/*
 * When any 2D collider enters this trigger, shows the entry panel, waits two seconds in a
 * coroutine logging the time before and after, then loads the Tienda scene.
 */
using UnityEngine;
using System.Collections;

public class EntrarTienda : MonoBehaviour {


    public GameObject PanelTiendaEntrar;    
    
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D col)
    {       
		PanelTiendaEntrar.SetActive (true);
		StartCoroutine(CargarTienda());
     
           
    }
	IEnumerator CargarTienda() {
		print(Time.time);
		yield return new WaitForSeconds(2);
		print(Time.time);
		Application.LoadLevel ("Tienda");
	}
}
