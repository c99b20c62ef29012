/*
 * Follows Player and sizes the orthographic view from screen height; 800 pixels gives 800 / 100 /
 * 0.8 = 10.
 */
using UnityEngine;

public class CameraController_m : MonoBehaviour
{

    public Transform Player;
    private Camera mycam;

    public float m_speed = 0.1f;

    // Use this for initialization
    public void Start()
    {
        mycam = GetComponent<Camera>();

    }

    // Update is called once per frame
    public void Update()
    {
        mycam.orthographicSize = Screen.height / 100f / 0.8f;
       
        if (Player)
        {
            // Covers m_speed of the remaining gap each frame, keeping the camera 12 units back on
            // z.
            transform.position = Vector3.Lerp(transform.position, Player.position + new Vector3(0, 0, -12f), m_speed);
         
        }
        

    }
}
