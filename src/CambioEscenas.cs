/*
 * Drives the opening menu's login and registration panels and the move into the game. A login
 * request shows the login panel only when ShopManager.token is null or empty. Otherwise it
 * silences the ambient audio, shows a loading screen, and after a two-second coroutine loads the
 * shop or the tutorial depending on ShopManager.FirstTime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CambioEscenas : MonoBehaviour {

	public GameObject PanelRegistro;
	public GameObject PantallaCarga;
	public GameObject login;
	public GameObject respuesta;
	public GameObject respuestaLogout;
	public AudioSource AmbieteADesactivar;
	public Text fellback;
	/// <summary>
	/// Looks the component up on every access, so it finds the AudioSource added in Start.
	/// </summary>
	AudioSource audioSource {
		get {
			return GetComponent<AudioSource> ();
		}
	}
	public AudioClip soundCerrar;
	public Button button;
	void Start () {
		gameObject.AddComponent<AudioSource> ();
		audioSource.clip = soundCerrar;
		audioSource.playOnAwake = false;
		// Hooked in code, so the close sound plays on every click of this button.
		button.onClick.AddListener (() => {
			PlaySoundCerrar ();
		});
	}

	void Update () {

	}
	public void PlaySoundCerrar(){
		audioSource.PlayOneShot(soundCerrar);
	}
	IEnumerator PantallaCargado(){

		yield return new WaitForSeconds(2);
		// FirstTime equal to 1 goes straight to Tienda1; any other value, including 0, sends the
		// player through Tutorial.
		if (ShopManager.FirstTime == 1) {
			SceneManager.LoadScene("Tienda1");
		} else {
			SceneManager.LoadScene("Tutorial");
		}
	}
	public void CargarPantallaCargado(){

	}
	public void ActivarRegistro(){
		login.SetActive (false);
		PanelRegistro.SetActive (true);

	}

	public void ActivarLogin(){
		if (ShopManager.token == string.Empty || ShopManager.token == null) {
			login.SetActive (true);
			PanelRegistro.SetActive (false);
		} else {
			CambioATienda ();
		}
	}

	public void DesactivarRegistro(){
		PanelRegistro.SetActive (false);
		login.SetActive (false);
		respuesta.SetActive (false);
		respuestaLogout.SetActive (false);
	}

	public void CambioATienda(){
		AmbieteADesactivar.enabled = false;
		PantallaCarga.SetActive (true);
		StartCoroutine (PantallaCargado());
	}

	public void borrarToken(){

		// With the token emptied, the next ActivarLogin shows the login panel instead of skipping
		// to the shop.
		ShopManager.token = string.Empty;
		respuestaLogout.SetActive (true);
		fellback.text = "Acabas de cerrar sesion";
	}
}
