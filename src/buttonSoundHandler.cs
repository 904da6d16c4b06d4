/*
 * Plays a normal or power button click through this object's single AudioSource, so each click
 * replaces the last; other scripts reach it through mee once Start has run.
 */
using UnityEngine;

public class buttonSoundHandler : MonoBehaviour {
	public AudioClip buttonSound;
	public AudioClip powerButtonSound;
	public static buttonSoundHandler mee;

	// Use this for initialization
	void Start () {
		mee = this;
	}

	public void playButtonSound(){
		audio.clip=buttonSound;
		audio.Play ();
		print ("you playes star Sound.....BBBBBBBBBBBB.........");
	}
	public void playPowerButtonSound(){
		audio.clip=powerButtonSound;
		audio.Play ();
		print ("you playes star Sound.....BBBBBBBBBBBB.........");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
