/*
 * Adds an AudioSource at Start and plays the assigned clip once each time the Button on the same
 * object is clicked.
 */
using UnityEngine;

public class BtnRedes : MonoBehaviour 
{
	public AudioClip sound;
	private UnityEngine.UI.Button button
	{
		get { return GetComponent<UnityEngine.UI.Button>(); }
	}
	private AudioSource audioSource
	{
		get { return GetComponent<AudioSource>(); }
	}

	void Start()
	{
		// GetComponent returns the first AudioSource, so if one already existed, that one is
		// configured rather than the one added here.
		gameObject.AddComponent<AudioSource>();
		audioSource.clip = sound;
		audioSource.playOnAwake = false;
		button.onClick.AddListener(() => { PlaySound(); });
	}

	void Update()
	{
		
	}

	public void PlaySound()
	{
		audioSource.PlayOneShot(sound);
	}
}
