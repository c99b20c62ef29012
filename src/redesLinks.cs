/*
 * Opens a social link in a new web view: social clones webViewPref and points its UniWebView at
 * the URL field chosen by i.
 */
using UnityEngine;

public class redesLinks : MonoBehaviour {

    public GameObject webViewPref;

    public string fb, yt, tw, im;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void social(int i)
    {
        GameObject uni = Instantiate(webViewPref, webViewPref.transform.position,webViewPref.transform.rotation);

        // The clone starts inactive, and only the cases 1 to 4 activate it and set url to fb, yt,
        // tw or im.
        uni.SetActive(false);

        // Any other i leaves an inactive clone behind with no URL.
        switch (i)
        {
            case 1:
                uni.SetActive(true);
                uni.GetComponent<UniWebView>().url = fb;
                break;

            case 2:
                uni.SetActive(true);
                uni.GetComponent<UniWebView>().url = yt;
                break;

            case 3:
                uni.SetActive(true);
                uni.GetComponent<UniWebView>().url = tw;
                break;

            case 4:
                uni.SetActive(true);
                uni.GetComponent<UniWebView>().url = im;
                break;
        }

        
    }

}
