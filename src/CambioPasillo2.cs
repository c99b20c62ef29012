using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CambioPasillo2 : MonoBehaviour {
	public GameObject respuesta;
	public Text fellback;
   
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Any collider entering shows a coming-soon message instead of changing scene.
	/// </summary>
	void OnTriggerEnter2D (Collider2D collider)
	{
		respuesta.SetActive(true);
		fellback.text =("Proximamente");
	}
	/// <summary>
	/// Hides the message shown on trigger entry.
	/// </summary>
	public void off(){
		respuesta.SetActive(false);
	}
}
