using UnityEngine;

public class CameraController : MonoBehaviour {

	public Transform Player;
	private Camera mycam;

	public float m_speed = 0.1f;
    public float cameraX = 0.5f;

	// Use this for initialization
	public void Start () {
		mycam=GetComponent<Camera>();

	}
	
	// Update is called once per frame
	public void Update () {
			if(Player){
			// Each frame closes m_speed of the remaining gap, 10% at 0.1, aiming cameraX above and
			// 12 units behind.
			transform.position = Vector3.Lerp(transform.position,Player.position+ new Vector3(0f,cameraX,-12f),m_speed);
		}

	}
}
