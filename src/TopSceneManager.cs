/*
 * Counts down once per second on the label, then activates the web view object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopSceneManager : MonoBehaviour {
    public GameObject webview;

    public Text countDownText;

    private int countDown = 10;

    void Start() {
        InvokeRepeating("Show", 1, 1);
    }

    private void Show() {
        // Decrements before display, so the label starts at 9 and the tenth call, about ten
        // seconds in, reaches 0, shows the web view and stops repeating.
        countDown--;
        countDownText.text = "Show web view in " + countDown + "s";
        if(countDown == 0) {
            webview.SetActive(true);
            CancelInvoke();
        }
    }
}
