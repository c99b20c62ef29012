using UnityEngine;

public class TriggersVestidos1 : MonoBehaviour {
    
    public GameObject Vestido2;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Any collider entering opens the panel; the collider is not checked.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider){

		Vestido2.SetActive (true);
	}
	public void SalirVestido2(){
		Vestido2.SetActive (false);
	}
}
