/*
 * Drives the store scene: at Start it asks the persistent "shopManager" object to draw the cart
 * into father, every frame it applies the two sound toggles, and LinIn opens a URL in a fresh web
 * view. Toggle 0 switches the music source; toggle 1 switches the effect sources plus every
 * AudioSource on ctlTienda.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TiendaManager : MonoBehaviour {
	
	public Toggle[] sonidos;
	public AudioSource[] efectos;
	public AudioSource sonido;
	public GameObject ctlTienda;
	public GameObject father;
	public GameObject webViewPref;
	// Use this for initialization
	void Start () {

		// SendMessage reaches ShopManager.updateCarrito, which also sets the panel the cart
		// methods use later.
		GameObject.Find ("shopManager").SendMessage("updateCarrito",father);
	}
	
	// Update is called once per frame
	void Update () {
		checkSounds ();
	}
	public void checkSounds()
	{
		AudioSource[] child = ctlTienda.GetComponents<AudioSource> ();
		if (sonidos [0].isOn) 
		{
			sonido.enabled = true;
		} 
		else
		{
			sonido.enabled = false;
		}
		if (sonidos [1].isOn) 
		{
		
			for(int i=0;i<efectos.Length;i++)
			{
				
				efectos[i].enabled = true;
			}
			for(int i=0;i<child.Length;i++)
			{
				
				child[i].enabled = true;
			}
		} 
		else
		{
			for(int i=0;i<efectos.Length;i++)
			{
				
				efectos[i].enabled = false;
			}
			for(int i=0;i<child.Length;i++)
			{
				
				child[i].enabled = false;
			}
		}
	}
	/// <summary>
	/// Only prints the entry; ShopManager's cart is not touched.
	/// </summary>
	public void addToCar(string Name,string Cantidad,string Precio,string Talla)
	{
		print (Name + " " + Cantidad + " " + Precio + " " + Talla);
	}
	public void LinIn(string url)
	{
		StartCoroutine("nextLinkin",url);
	}
	IEnumerator nextLinkin(string url)
	{
		// Each call instantiates a new web view from the prefab; earlier copies are not removed
		// here.
		GameObject webView = Instantiate (webViewPref, webViewPref.transform.position, webViewPref.transform.rotation);
		webView.SetActive (false);
		// The copy stays inactive for 0.1 seconds and is reactivated before its url is set.
		yield return new WaitForSeconds (0.1f);
		webView.SetActive (true);
		webView.GetComponent<UniWebView>().url = url;
	}

}
