using UnityEngine;

public class Instantiation : MonoBehaviour {

	public GameObject gameObject;
	void Start () {
		// The field shares its name with the inherited gameObject, so here gameObject means the
		// Cloud clone from Resources.
		gameObject=Instantiate(Resources.Load("Prefabs/Cloud")) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}	



}
