using UnityEngine;

public class DestroyCloud : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object 0.8 seconds after Start. Invoke finds DestroyIt by name, so renaming
		// it stops the removal.
		Invoke ("DestroyIt", 0.8f);
		
	}
	void DestroyIt () {
		Destroy (gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
