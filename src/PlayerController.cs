using UnityEngine;

public class PlayerController : MonoBehaviour {

	public float speed = 5f;
	Animator animator {
		get {
			return GetComponent<Animator> ();
		}
	}

	// Update is called once per frame
	void Update () {
		float h = Input.GetAxis ("Horizontal");
		transform.position = transform.position + new Vector3 (h * speed * Time.deltaTime, 0f, 0f);
		animator.SetBool ("run", h != 0f);
		animator.SetBool ("stay", h == 0f);
	}

	// Sent when a dress panel opens: the walk stops.
	public void setpause (bool pause) {
		if (pause) {
			animator.SetBool ("run", false);
			animator.SetBool ("stay", true);
		}
	}
}
