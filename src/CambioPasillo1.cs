using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioPasillo1 : MonoBehaviour {
   
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {


	}
	/// <summary>
	/// Any 2D collider entering loads Pasillo1; the collider is not checked.
	/// </summary>
	void OnTriggerEnter2D (Collider2D collider)
	{
         SceneManager.LoadScene("Pasillo1");
	}
}
