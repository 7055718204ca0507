/*
 * A single audio player that persists across menus and the game. Awake keeps it across scene loads
 * and destroys any later copy once one is registered. Start registers it in GlobalValues.sManager
 * and starts the menu music. The PlayMusic methods switch the music clip but play it only when
 * musicEnabled is 1, and the click sound follows soundsEnabled.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	public AudioClip musicMenu;
	public AudioClip musicGame;
	public AudioClip musicGameWon;
	public AudioClip musicGameLost;
	public AudioClip musicIntro;
	public AudioClip musicOutro;

	public AudioSource musicSource;
	public AudioSource soundButtonSource;


	// Use this for initialization
	void Start () 
	{
		PlayMusicMenu ();

		GlobalValues.sManager = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void Awake () 
	{
		DontDestroyOnLoad (this.gameObject);
		// The first instance passes because sManager is still null; later copies find it set and
		// destroy themselves.
		if (GlobalValues.sManager != null && GlobalValues.sManager != this) 
		{
			Destroy (this.gameObject);
		}
		
	}

	public void PlayMusicMenu ()
	{
		// The clip is set even when music is off, so StartMusic later plays the right track.
		musicSource.clip = musicMenu;
		if (GlobalValues.musicEnabled == 1) {
			musicSource.loop = true;
			musicSource.Play ();
		}
	}
	public void PlayMusicGame ()
	{
		musicSource.clip = musicGame;
		if (GlobalValues.musicEnabled == 1) {
			musicSource.loop = true;
			musicSource.Play ();
		}
	}
	public void PlayMusicIntro ()
	{
		musicSource.clip = musicIntro;
		if (GlobalValues.musicEnabled == 1) {
			musicSource.loop = true;
			musicSource.Play ();
		}
	}
	public void PlayMusicOutro ()
	{
		musicSource.clip = musicOutro;
		if (GlobalValues.musicEnabled == 1) {
			musicSource.loop = true;
			musicSource.Play ();
		}
	}
	public void PlayMusicGameWon ()
	{
		musicSource.clip = musicGameWon;
		if (GlobalValues.musicEnabled == 1) {
			// The win and loss jingles play once; the other tracks loop.
			musicSource.loop = false;
			musicSource.Play ();
		}
	}
	public void PlayMusicGameLost ()
	{
		musicSource.clip = musicGameLost;
		if (GlobalValues.musicEnabled == 1) {
			musicSource.loop = false;
			musicSource.Play ();
		}
	}
	
	public void PlaySoundButtonClick ()
	{
		if (GlobalValues.soundsEnabled == 1) {
			soundButtonSource.Play ();
		}
	}
	
	public void StopMusic ()
	{
		musicSource.Stop ();
	}
	public void StartMusic ()
	{
		// Plays the current clip regardless of musicEnabled.
		musicSource.Play ();
	}
}
