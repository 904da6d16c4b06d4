/*
 * Plays iTween show and hide animations for a "get more lives" panel. Start collapses each piece
 * to zero alpha and scale, so ShowLifePage can pop them in later, and HideLifePage shrinks them
 * back right away. Awake stores the instance in the static obj so other scripts can call these
 * methods.
 */
using UnityEngine;

public class GetMoreLifeAnim : MonoBehaviour {

	
	public GameObject GetmorelifeBT;
	public GameObject GetmoreLifeTimeBox;
	
	
	public GameObject FbBtn;
	public GameObject CloseBt;
	
	
	public TextMesh displayTime;
	static public GetMoreLifeAnim obj;

	public GameObject getMoreLifesHeartImg;
	public Sprite[] heartTypes;
	// Use this for initialization
	void Start () {
	
		// The close button only scales to 0.7 here instead of zero, but the zero alpha still keeps
		// it invisible until the show animation runs.
		iTween.FadeTo(CloseBt,iTween.Hash("alpha",0));
		iTween.ScaleTo(CloseBt,iTween.Hash("x",0.7f,"y",0.7f,"time",0.1f,"delay",0,"easetype","easeOutBack"));
		
		iTween.FadeTo(FbBtn,iTween.Hash("alpha",0));
		iTween.ScaleTo(FbBtn,iTween.Hash("x",0,"y",0,"z",0));
		
		
		iTween.FadeTo(GetmorelifeBT,iTween.Hash("alpha",0));
		iTween.ScaleTo(GetmorelifeBT,iTween.Hash("x",0,"y",0,"z",0));
		
		
		iTween.FadeTo(GetmoreLifeTimeBox,iTween.Hash("alpha",0));
		iTween.ScaleTo(GetmoreLifeTimeBox,iTween.Hash("x",0,"y",0,"z",0));
		
		iTween.FadeTo(displayTime.gameObject,iTween.Hash("alpha",0));

	}
	
	
	
	void Awake()
	{
		obj = this;
	}

	public void ShowLifePage(){
		// Invoke finds the method by its name string, so renaming LifeShowAnim quietly stops the
		// panel from opening. The call runs half a second later.
		Invoke("LifeShowAnim",0.5f);
	}

	public void HideLifePage(){
	
		LifeHideAnim();
	}

	
	
	private void LifeShowAnim(){

		// Five or more lives picks heartTypes[1] and fewer picks heartTypes[0], so the inspector
		// array needs at least two sprites.
		if(StoreManager.NoOfLives>=5){
			getMoreLifesHeartImg.GetComponent<SpriteRenderer>().sprite=heartTypes[1];
		}
		else{

				getMoreLifesHeartImg.GetComponent<SpriteRenderer>().sprite=heartTypes[0];
		}

		
		// The delays stagger the entrance: the time box starts at 0.2 s, the button and the text
		// at 0.4 s, the Facebook button at 0.5 s and the close button last at 0.7 s. Each scale
		// overshoots with easeOutBack.
		iTween.FadeTo(displayTime.gameObject,iTween.Hash("alpha",1,"time",0.4,"delay",0.4f));
		
		iTween.FadeTo(GetmoreLifeTimeBox,iTween.Hash("alpha",1,"time",0.3,"delay",0.2f));
		iTween.ScaleTo(GetmoreLifeTimeBox,iTween.Hash("x",1,"y",1,"z",1,"time",0.4,"delay",0.2f,"easetype","easeOutBack","islocal",true));
		
		iTween.FadeTo(GetmorelifeBT,iTween.Hash("alpha",1,"time",0.3,"delay",0.4f));
		iTween.ScaleTo(GetmorelifeBT,iTween.Hash("x",1,"y",1,"z",1,"time",0.4,"delay",0.4f,"easetype","easeOutBack","islocal",true));
		
		iTween.FadeTo(FbBtn,iTween.Hash("alpha",1,"time",0.3,"delay",0.5f));
		iTween.ScaleTo(FbBtn,iTween.Hash("x",1,"y",1,"z",1,"time",0.4,"delay",0.5f,"easetype","easeOutBack","islocal",true));
	
		iTween.FadeTo(CloseBt,iTween.Hash("alpha",1,"time",0.3,"delay",0.7f));
		iTween.ScaleTo(CloseBt,iTween.Hash("x",1,"y",1,"z",1,"time",0.4,"delay",0.7f,"easetype","easeOutBack","islocal",true));
		
	
	}
	
	private void LifeHideAnim(){

		// Every hide tween starts with no delay and uses easeInBack, so the pieces leave together
		// instead of one after another.
		iTween.FadeTo(displayTime.gameObject,iTween.Hash("alpha",0,"time",0.4,"delay",0f));
		
		
		iTween.FadeTo(GetmoreLifeTimeBox,iTween.Hash("alpha",0,"time",0.2,"delay",0));
		iTween.ScaleTo(GetmoreLifeTimeBox,iTween.Hash("x",0,"y",0,"z",0,"time",0.2,"delay",0,"easetype","easeInBack","islocal",true));
	
		
		iTween.FadeTo(GetmorelifeBT,iTween.Hash("alpha",0,"time",0.4,"delay",0));
		iTween.ScaleTo(GetmorelifeBT,iTween.Hash("x",0,"y",0,"z",0,"time",0.4,"delay",0,"easetype","easeInBack","islocal",true));
		
		iTween.FadeTo(FbBtn,iTween.Hash("alpha",0,"time",0.4,"delay",0));
		iTween.ScaleTo(FbBtn,iTween.Hash("x",0,"y",0,"z",0,"time",0.4,"delay",0,"easetype","easeInBack","islocal",true));

	}
	
	

}
