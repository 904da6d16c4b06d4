/*
 * Plays effect, narration and button clips through three separate audio sources and controls a
 * fourth source for music. One instance survives scene loads and reads the saved sound and music
 * settings on wake. The sound switch only gates clip playback, while music is started or paused
 * directly.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour {

	public static RPlayer obj;

	public AudioSource effectSource;
	public AudioSource narrationSource;
	public AudioSource buttonSource;
	public AudioSource musicSource;

	public AudioClip[] effectClips = new AudioClip[1];
	// The story's eight narration lines.
	public AudioClip[] narrationClips = new AudioClip[8];
	public AudioClip[] buttonClips = new AudioClip[1];

	bool soundOn = true;

	void Awake ()
	{
		obj = this;
		DontDestroyOnLoad (gameObject);
		// Both saved flags must be loaded before soundOn and the music state are read from
		// SETTINGUTILS.
		SETTINGUTILS.GetSaved_SoundStatus ();
		SETTINGUTILS.GetSaved_MusicStatus ();
		soundOn = SETTINGUTILS.sound;
		if (SETTINGUTILS.music) {
			EnableMusic ();
		} else {
			DisableMusic ();
		}
	}

	public void PlayClip (int index)
	{
		PlayClip (index, 1000);
	}

	// value is the volume in thousandths (1000 = full).
	public void PlayClip (int index, int value)
	{
		Play (effectSource, effectClips, index, value);
	}

	public void PlaySource3Clip (int index, int value)
	{
		Play (narrationSource, narrationClips, index, value);
	}

	public void PlaySource5Clip (int index, int value)
	{
		Play (buttonSource, buttonClips, index, value);
	}

	void Play (AudioSource source, AudioClip[] clips, int index, int value)
	{
		// With sounds off the call returns before the clip or volume is touched.
		if (!soundOn)
			return;
		// The index must be within the given clip array, or the array access throws.
		source.clip = clips [index];
		// For example, a value of 500 gives volume 0.5.
		source.volume = value / 1000f;
		source.Play ();
	}

	public void EnableSounds ()
	{
		soundOn = true;
	}

	public void DisableSounds ()
	{
		soundOn = false;
	}

	public void EnableMusic ()
	{
		musicSource.Play ();
	}

	public void DisableMusic ()
	{
		musicSource.Pause ();
	}
}
