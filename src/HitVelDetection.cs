using UnityEngine;

public class HitVelDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter2D(Collision2D collision2D) {
		// Only impacts faster than 35 units per second relative speed destroy this object.
		if (collision2D.relativeVelocity.magnitude > 35) {
			Destroy(gameObject);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
