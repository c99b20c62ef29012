/*
 * Plays the assigned clip each time the Button on the same object is clicked. The AudioSource must
 * already be on the object; the attribute only requires the Button.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(UnityEngine.UI.Button))]
public class BotonSimpleSound : MonoBehaviour 
{
	public AudioClip sound;
	private Button button
	{
		get { return GetComponent<Button>(); }
	}
	private AudioSource audioSource
	{
		get { return GetComponent<AudioSource>(); }
	}

	void Start()
	{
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
