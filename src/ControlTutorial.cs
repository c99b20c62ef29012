/*
 * Runs the tutorial as numbered steps, each showing or hiding a message panel and pointer signals.
 * Update advances steps 0 and 1 by watching the scene: first for any change in the player's x
 * since Start, then for the dress frame becoming active. Later steps run only through direct calls
 * to the public Paso, and each toggles: a first call shows its message, a second hides it and
 * moves on. The joystick is hidden whenever the dress frame is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlTutorial : MonoBehaviour {
    public GameObject player;
    public GameObject marcoVestido;
    public GameObject joystick;
    public GameObject mensaje1;
    public GameObject mensaje2;
    public GameObject mensaje3;
    public GameObject mensaje4;
    public GameObject mensaje5;
    public GameObject mensaje6;
    public GameObject mensaje7;
    public GameObject mensaje8;
    /// <summary>
    /// Player x recorded in Start; step 0 completes on any difference, however small.
    /// </summary>
    float playerPos;
    /// <summary>
    /// Current step for Update; once it reaches 2, Update no longer calls Paso.
    /// </summary>
    int i;

    bool pasoTres;
    bool pasoCuatro;

    /// <summary>
    /// Set when messages 5 and 6 are dismissed; step 7 needs both before closing the frame and
    /// pointing at the basket.
    /// </summary>
    bool flatSalirC;
    bool flatSalirA;
        

    public GameObject senalCompra;
    public GameObject senalCarrito;
    public GameObject senalCanasta;
    public GameObject senalMarco;
    public GameObject senalPago;



    private void Start() {
        mensaje1.SetActive(true);
        playerPos = player.transform.position.x;
        senalMarco.SetActive(true);
    }

    private void Update() {
        // Each call re-checks the step's condition and increments i once it holds.
        if(i<2) {
            Paso(i);
        }
        if(marcoVestido.activeSelf) {
            joystick.SetActive(false);
        }
        else {
            joystick.SetActive(true);
        }
    }

    public void Paso(int op) {
        switch(op) {
            case 0:
                if(playerPos != player.transform.position.x) {
                    mensaje1.SetActive(false);
                    mensaje2.SetActive(true);
                    i++;
                }
                break;
            case 1:
                if(marcoVestido.activeSelf) {
                    mensaje2.SetActive(false);
                    i++;
                    mensaje3.SetActive(true);
                    senalMarco.SetActive(false);
                }
                break;
            case 2:
                if(mensaje3.activeSelf) {
                    mensaje3.SetActive(false);
                    senalCompra.SetActive(true);
                    senalCarrito.SetActive(true);
                }
                else {
                    mensaje3.SetActive(true);
                }
                break;
            case 3:
                if(mensaje4.activeSelf) {
                    mensaje4.SetActive(false);
                }
                else {
                    mensaje4.SetActive(true);
                    senalCompra.SetActive(false);
                }
                break;
            case 4:
                if(mensaje5.activeSelf) {
                    mensaje5.SetActive(false);
                    flatSalirC = true;
                }
                else {
                    mensaje5.SetActive(true);
                    senalCarrito.SetActive(false);
                }
                break;
            case 5:
                if(mensaje6.activeSelf) {
                    mensaje6.SetActive(false);
                    flatSalirA = true;
                }
                else {
                    mensaje6.SetActive(true);
                    senalCompra.SetActive(false);
                }
                break;
            case 6:
                if(mensaje7.activeSelf) {
                    mensaje7.SetActive(false);
                    // Dismissing message 7 ends the tutorial by loading the shop scene.
                    SceneManager.LoadScene("Tienda1");
                }
                else {
                    mensaje7.SetActive(true);
                }
                break;
            case 7:
                if(mensaje8.activeSelf) {
                    mensaje8.SetActive(false);
                }else if(flatSalirC && flatSalirA) {
                    marcoVestido.SetActive(false);
                    senalCanasta.SetActive(true);
                }else {
                    mensaje8.SetActive(true);
                }
                break;
            default:
                // Any op outside 0 to 7 resets the counter, so Update restarts from step 0.
                i = 0;
                break;
        }

    }

}
