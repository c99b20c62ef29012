using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LinksManager : MonoBehaviour {

	public GameObject webViewPref;
	public GameObject respuesta;
	public string[] urls;
	public string[] redes;

	public string fb;
	public string yt;
	public string tw;
	public string im;


	public InputField[] getInfo;
	public InputField[] logInfo;
	public Text fellback;

	string val;

	public string baseURL = "https://shop.example";
	string postURL = string.Empty;
	string postSignIn = string.Empty;
	string postDir = string.Empty;
	string postMail = string.Empty;
	string postTel = string.Empty;


	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}

	public void social(int i){
		// Deactivating and reactivating the new copy leaves it active with its OnEnable handlers
		// run.
		GameObject newWeb = Instantiate (webViewPref, webViewPref.transform.position, webViewPref.transform.rotation);
		newWeb.SetActive (false);
		newWeb.SetActive (true);
		// 1 to 4 pick fb, yt, tw and im; any other value leaves the prefab's own url.
		switch (i) {
			case 1:
			newWeb.GetComponent<UniWebView>().url = fb;
			break;
			case 2:
			newWeb.GetComponent<UniWebView>().url = yt;
			break;
			case 3:
			newWeb.GetComponent<UniWebView>().url = tw;
			break;
			case 4:
			newWeb.GetComponent<UniWebView>().url = im;
			break;
			default:
			break;
		}
	}

	public void Enviar(){
		StartCoroutine ("enviarRegistro");
	}

	public void SingIn(){
		StartCoroutine ("enviarSignIn");
	}

	/// <summary>
	/// Escapes one path segment, so "a b/c" becomes "a%20b%2Fc"; null becomes an empty segment.
	/// </summary>
	private static string segmento(string valor){
		return System.Uri.EscapeDataString (valor ?? string.Empty);
	}

	public IEnumerator enviarRegistro(){
		// Needs at least six getInfo fields, in order, each becoming one segment before ".php".
		postURL = baseURL + "/api/registro/" + segmento(getInfo[0].text) +"/"+ segmento(getInfo[1].text) +"/"+ segmento(getInfo[2].text)+"/"+ segmento(getInfo[3].text)+"/"+ segmento(getInfo[4].text)+"/" + segmento(getInfo[5].text) +".php";
		WWW getURL = new WWW (postURL);
		yield return getURL;
		respuesta.SetActive (true);
		SimpleJSON.JSONNode N = SimpleJSON.JSON.Parse (getURL.text);
		fellback.text =(N[0] ["detail"]);
		print (N[0]);
	}

	public IEnumerator enviarSignIn (){
		#region variables
		print (logInfo.Length);
		print (logInfo[0].text == string.Empty);
		print (logInfo[1].text == " ");
		string mail = string.Empty;
		string pass = string.Empty;
		#endregion
		#region funcionBorrarEspacios
		char delimiter = ' ';
		// Splitting on spaces and concatenating removes every space, so " a b " becomes "ab";
		// other whitespace stays.
		string[] substrings = logInfo[0].text.Split(delimiter);
		foreach (var substring in substrings){
			mail += substring;
		}
		string[] substrings2 = logInfo[1].text.Split(delimiter);
		foreach (var substring in substrings2){
			pass += substring;
		}
		#endregion
		if (mail == string.Empty || pass == string.Empty) {
			respuesta.SetActive (true);
			fellback.text="Ingresa Correo y/o Contraseña";
		} else {
			postSignIn = baseURL + "/api/ingresar/" + segmento(mail) +"/"+ segmento(pass) +".php";
			WWW getURL = new WWW (postSignIn);
			yield return getURL;
			respuesta.SetActive (true);
			SimpleJSON.JSONNode N = SimpleJSON.JSON.Parse (getURL.text);
			fellback.text=(N[0] ["detail"]);
			ShopManager.token = N[0]["token"];
		
			// A non-null token turns respuesta's child 1 on and child 2 off and asks the
			// shopManager object to run saveToken. respuesta needs at least three children.
			if (ShopManager.token != null) {
				respuesta.transform.GetChild(1).gameObject.SetActive(true);
				respuesta.transform.GetChild(2).gameObject.SetActive(false);
				GameObject.Find("shopManager").SendMessage("saveToken");
			}else {
				respuesta.transform.GetChild(1).gameObject.SetActive(false);
				respuesta.transform.GetChild(2).gameObject.SetActive(true);
			}
		}
	}
}
