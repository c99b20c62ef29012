using UnityEngine;
using System.Collections;

public class InicioTienda : MonoBehaviour {
	public GameObject PanelHover;
	// Use this for initialization
	void Start () {
		PanelHover.SetActive (true);
		StartCoroutine(Espera());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only logs the time before and after three seconds; the hover panel stays active.
	/// </summary>
	IEnumerator Espera() {
		print(Time.time);
		yield return new WaitForSeconds(3);
		print(Time.time);
	}
}
