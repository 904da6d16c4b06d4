/*
 * Plays level-completion sound effects on this object's single AudioSource, with one public method
 * per clip, reached through the static mee.
 */
using UnityEngine;

public class levelCompStars : MonoBehaviour
{

		public AudioClip star1Sound, star2Sound, star3Sound, boxRotateSound, boxOpenSound, collectCoinsSound;
		/// <summary>
		/// Assigned in Start, not Awake, so this component does not set it until its Start runs.
		/// </summary>
		public static levelCompStars mee;

		void Start ()
		{
				mee = this;
		}


		public void playStar1Sound ()
		{
				// Swapping the clip and calling Play stops whatever this source was playing, so a
				// new sound cuts off the previous one.
				this.audio.clip = star1Sound;
				this.audio.Play ();
				print ("you playes star Sound.....BBBBBBBBBBBB.........");
		}

		public void playStar2Sound ()
		{
				this.audio.clip = star2Sound;
				this.audio.Play ();
				print ("you playes star Sound.....BBBBBBBBBBBB.........");
		}

		public void playStar3Sound ()
		{
				this.audio.clip = star3Sound;
				this.audio.Play ();
				print ("you playes star Sound.....BBBBBBBBBBBB.........");
		}

		public void playBoxRotateSound ()
		{
				this.audio.clip = boxRotateSound;
				this.audio.Play ();
				print ("you playes star Sound.....BBBBBBBBBBBB.........");
		}

		public void playBoxOpenSound ()
		{
				this.audio.clip = boxOpenSound;
				this.audio.Play ();
				print ("you playes star Sound.....BBBBBBBBBBBB.........");
		}

		public void playCollectCoinsSound ()
		{
				this.audio.clip = collectCoinsSound;
				this.audio.Play ();
				print ("you playes star Sound.....ccccccccccccccccccc.........");
		}

		void Update ()
		{

		}
}
