/*
 * Any 2D trigger entry opens the Vestido1 dress panel: the GUI is hidden, the "Furry" player
 * controller disabled and paused, and the panel given this trigger's ID. SalirVestido1 restores
 * the visibility and re-enables the controller.
 */
using UnityEngine;

public class TriggersVestidos : MonoBehaviour {
	public GameObject Vestido1;
	public GameObject gui;
    public PlayerController Player;
    public string ID;

	// Use this for initialization

	void Start () {
		Player = GameObject.Find("Furry").GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter2D(Collider2D collider){

		gui.SetActive (false);
        Player.enabled = false;
		Vestido1.SetActive (true);
        Vestido1.GetComponent<dressControl>().SendMessage("UpdateID", ID);
        Player.SendMessage("setpause", true);
	}
	public void SalirVestido1(){
		Vestido1.SetActive (false);
		gui.SetActive (true);
        Player.enabled = true;
	}
	public void updatePhoto(){
		// Copies the sprite of the panel image at child 1, then 0, into this object's
		// SpriteRenderer at child 0, then 0.
		gameObject.transform.GetChild (0).GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = Vestido1.transform.GetChild(1).GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image> ().sprite;
	}
}
