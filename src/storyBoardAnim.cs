/*
 * Plays a timed intro story and then loads the loading scene. startStory moves the camera through
 * AllTransforms and types one story line per stop, while ManageSound plays voice clips on a
 * matching 8-second rhythm. At the end a character and a spinning image appear, Update rotates the
 * image, and after 13 seconds the next scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class storyBoardAnim : MonoBehaviour {
	public GameObject[] boards;
	public GameObject storyBoardSkipBtn;
	public GameObject rotateImg;
	int boardIndex = 0;
	public GameObject bgForeGround;
	public Transform[] AllTransforms;
	public GameObject StoryCamera,CharacterAdamas;
	bool startRotate = false;
	[Range(0f,1f)]
	public float Speed = 0f;
	public string[] StoryLines;
	public TextMesh StoryText;
	void Awake(){
		// The story starts after 2 s, the same delay the skip button's elastic scale-in waits.
		StartCoroutine(startStory(2f));
		iTween.ScaleTo(storyBoardSkipBtn,iTween.Hash("x",1f,"y",1f,"time",1f,"delay",2,"easetype",iTween.EaseType.easeOutElastic));
	}
	IEnumerator Start()
	{
		// Clip 0 plays at 2.5 s; ManageSound then schedules clips 1 to 7.
		yield return new WaitForSeconds(2.5f);
		
		RPlayer.obj.PlaySource3Clip(0,1000);
		StartCoroutine(ManageSound());
	}
	IEnumerator startStory(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		int i=0;
		// Only stops 0 to 6 show a line and wait 8 s. Any later stops have their tweens issued
		// with no wait between them.
		while(i<AllTransforms.Length)
		{
			iTween.MoveTo(StoryCamera,iTween.Hash("position",AllTransforms[i].position,"time",1f));
			iTween.RotateTo(StoryCamera,iTween.Hash("rotation",AllTransforms[i].rotation.eulerAngles,"time",1f));
			if(i<7)
			{
				StartCoroutine(showText(i,1f));
				yield return new WaitForSeconds(8.0f);
			}
			// Typing starts 1 s into the 8 s wait at 0.065 s per character, so lines up to about
			// 107 characters finish before this clears them.
			StoryText.text = string.Empty;
			i++;
		}
		// MoveFrom starts the character at y -34.1 and tweens it back to its placed position.
		iTween.MoveFrom(CharacterAdamas,iTween.Hash("y",-34.1f,"time",1f));
		CharacterAdamas.SetActive(true);
		iTween.MoveFrom(rotateImg,iTween.Hash("y",-28.1f,"time",1f));
		rotateImg.SetActive(true);
		// Fades the image out right away, then back in one second later at 580.
		iTween.FadeTo(rotateImg,iTween.Hash("alpha",0,"time",0.5f));
		Vector3 pos = StoryText.gameObject.transform.localPosition;
		pos.y = -16.5f;
		StoryText.gameObject.transform.localPosition = pos;
		// Uses index 7, so StoryLines needs at least eight entries.
		StartCoroutine(showText(7,1f));
		yield return new WaitForSeconds(1.0f);
		iTween.FadeTo(rotateImg,iTween.Hash("alpha",1,"time",0.5f));
		rotateImg.SetActive(true);
		startRotate = true;
		// After 13 s the loading scene opens with "newmenu" set as the level to load next.
		yield return new WaitForSeconds(13);
		Loading.levelName = "newmenu";
		Application.LoadLevel("AdamasLoading");
		
	}
	/// <summary>
	/// i runs up to Length inclusive, so the last step shows the whole line: "Hi" shows "", "H",
	/// then "Hi".
	/// </summary>
	IEnumerator showText(int lineNo,float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		string message = StoryLines[lineNo];
		int i = 0;
		while(i <= message.Length)
		{
			StoryText.text = message.Substring(0,i);
			yield return new WaitForSeconds(0.065f);
			i++;
			
		}
		
	}
	// Update is called once per frame
	void Update () {
		if(startRotate)
		{
			// Speed, limited to 0 to 1, is the number of degrees turned about z each frame.
			rotateImg.transform.Rotate(Vector3.forward*Speed);
		}
	}
	
	
	/// <summary>
	/// Each pair of waits adds up to 8 s (8.5 s before the last clip), so clips 1 to 7 follow clip
	/// 0 at 8-second steps.
	/// </summary>
	IEnumerator ManageSound()
	{
		yield return new WaitForSeconds(3.5f);
		
		yield return new WaitForSeconds(4.5f);
		
		RPlayer.obj.PlaySource3Clip(1,1000);
		
		yield return new WaitForSeconds(4.5f);
		
		yield return new WaitForSeconds(3.5f);
		
		RPlayer.obj.PlaySource3Clip(2,1000);
		
		yield return new WaitForSeconds(5.5f);
		
		yield return new WaitForSeconds(2.5f);
		RPlayer.obj.PlaySource3Clip(3,1000);
		
		yield return new WaitForSeconds(4.5f);
		
		yield return new WaitForSeconds(3.5f);
		
		RPlayer.obj.PlaySource3Clip(4,1000);
		
		yield return new WaitForSeconds(7.5f);
		
		yield return new WaitForSeconds(0.5f);
		
		RPlayer.obj.PlaySource3Clip(5,1000);
		
		yield return new WaitForSeconds(7.5f);
		
		yield return new WaitForSeconds(0.5f);
		
		RPlayer.obj.PlaySource3Clip(6,1000);
		
		yield return new WaitForSeconds(6.5f);
		
		yield return new WaitForSeconds(2f);
		
		RPlayer.obj.PlaySource3Clip(7,1000);
	}
}
