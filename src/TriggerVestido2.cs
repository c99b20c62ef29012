using UnityEngine;

public class TriggerVestido2 : MonoBehaviour {
 public GameObject Vestido2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Any collider entering opens Vestido2; SalirVestido2 closes it.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
    {
        Vestido2.SetActive(true);
    }
 public void SalirVestido2(){
        Vestido2.SetActive(false);
}
}
