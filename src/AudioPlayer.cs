using UnityEngine;

// The in-game music source; PopUpNavigator switches it and the flags with the saved settings.
public class AudioPlayer : MonoBehaviour {

	public AudioSource bgmPlayer;
	public bool enableMusic = true;
	public bool enableSoundFX = true;
}
