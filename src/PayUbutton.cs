using UnityEngine;

public class PayUbutton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Asks the object named exactly shopManager to run agregarCarrito.
	/// </summary>
	public void OnClick () {
		GameObject.Find ("shopManager").SendMessage ("agregarCarrito");
	}
}
