/*
 * Shows and hides the shop scene's options, credits, social-media, cart and product-detail panels,
 * one public method per button, and plays a close sound on request. Opening credits or social
 * media hides the options panel, and the matching ActivarYdESACTIVAR method swaps back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class CambioEscenasTienda : MonoBehaviour {

	public AudioClip soundCerrar;
	
	AudioSource audioSource {
		get {
			return GetComponent<AudioSource> ();
		}
	}
	Button button{
		get{
			return GetComponent<Button>();
		}
	}
	public GameObject Opciones;
	public GameObject Creditos;
	public GameObject RedesSociales;
	public GameObject CarritoCompra;
	public GameObject FichaProducto;
	
	/// <summary>
	/// Adds an AudioSource at start so PlaySoundCerrar has a source; playOnAwake is off so nothing
	/// sounds until asked.
	/// </summary>
	void Start () {
		gameObject.AddComponent<AudioSource> ();
		audioSource.clip = soundCerrar;
		audioSource.playOnAwake = false;
	}


	void Update () {
		
	}
	
	public void PlaySoundCerrar(){
		audioSource.PlayOneShot(soundCerrar);
	}
	
	public void ActivarOpciones(){
		Opciones.SetActive (true);
	}
	
	public void DesactivarOpciones(){
		
		Opciones.SetActive (false);
		
	}


	public void ActivarCreditos(){
		Creditos.SetActive (true);
		Opciones.SetActive (false);
	}

	public void DesactivarCreditos(){
		Creditos.SetActive (false);
	}


	public void ActivarRedes(){
		RedesSociales.SetActive (true);
		Opciones.SetActive (false);
	}
	public void DesactivarRedes(){
		RedesSociales.SetActive (false);
	}
	public void ActivarCompra(){
		CarritoCompra.SetActive (true);
		// GameObject.Find only sees active objects, so the frame image is refreshed only while
		// marcoVestidos is active. SendMessage with default options reports an error if nothing on
		// it has updateImagen.
		if (GameObject.Find("marcoVestidos")) {
			GameObject.Find("marcoVestidos").SendMessage("updateImagen");
		}
	}
	public void DesactivarCompra(){
		CarritoCompra.SetActive (false);
	}
	public void ActivarFicha(){
		FichaProducto.SetActive (true);
	}
	public void DesactivarFicha(){
		FichaProducto.SetActive (false);
	}

	/// <summary>
	/// Return path from credits: shows the options panel again and closes credits.
	/// </summary>
	public void ActivarYdESACTIVARCreditos(){
		Opciones.SetActive (true);
		Creditos.SetActive (false);
	}
	public void ActivarYdESACTIVARRedes(){
		Opciones.SetActive (true);
		RedesSociales.SetActive (false);
	}
}
