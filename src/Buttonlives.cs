/*
 * Tapping the button plays a sound, bounces the button, closes the arrow options page, refreshes
 * any FBMessageButton in the scene and then reveals a board found by name. Awake shrinks the board
 * to 0.7 and fades it out, so it starts hidden. hideLifepage shrinks it to zero and fades it out
 * again. The static obj holds the last awakened instance so other scripts can call these methods.
 */
using UnityEngine;
public class Buttonlives : MonoBehaviour {
	GameObject getmorelivesobj;
	public static Buttonlives obj;
	GameObject tweenObj;
	void Awake () {
		obj=this;
		getmorelivesobj=GameObject.Find("Get more life Board");
		iTween.ScaleTo(getmorelivesobj,iTween.Hash("x",0.7f,"y",0.7f,"time",0.1f,"easetype",iTween.EaseType.linear));
		iTween.FadeTo(getmorelivesobj,iTween.Hash("alpha",0,"time",0.1,"easetype","easeincubic"));
	}
	void Start () {
	
	}
	
	void OnMouseDown () {
		RPlayer.obj.PlaySource5Clip(0,1000);
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",0.5f,"y",0.5f,"time",0.1,"delay",0,"easetype","linear"));
		// The 0.11 delay starts this elastic bounce just after the 0.1 second press shrink ends.
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",0.7f,"y",0.7f,"time",2,"delay",0.11,"easetype",iTween.EaseType.easeOutElastic));
		  callShowLIfePage();
	}
	public void callShowLIfePage(){
		print("call showlife page");
		arrowOptionsPage.obj.arrowCloseEvent();
		FBMessageButton fbBtn= (FBMessageButton)FindObjectOfType(typeof(FBMessageButton));
		if (fbBtn != null) {
			fbBtn.GotMessages();
			
		}
		ShowLifepage ();
	}
	public void  ShowLifepage(){
		TargetBoard.obj.ShowBlackImage();
		iTween.ScaleTo(getmorelivesobj,iTween.Hash("x",0.8f,"y",0.8f,"time",0.1f,"easetype",iTween.EaseType.linear));
         tweenObj=getmorelivesobj.transform.parent.gameObject;
         // The board's parent is moved to y -0.4 before the tweens, so the board always appears at
         // that height.
         tweenObj.transform.position=new Vector3(tweenObj.transform.position.x,-0.4f,tweenObj.transform.position.z);
		// The board snaps to 0.8, then after 0.3 seconds springs to full size while fading in.
		iTween.ScaleTo(getmorelivesobj,iTween.Hash("x",1,"y",1,"time",1.5f,"delay",0.3,"easetype",iTween.EaseType.easeOutElastic));
		iTween.FadeTo(getmorelivesobj,iTween.Hash("alpha",1,"time",0.2,"delay",0.2,"easetype","easeincubic"));
		GetMoreLifeAnim.obj.ShowLifePage();
	}
	public void hideLifepage(){
		iTween.ScaleTo(getmorelivesobj,iTween.Hash("x",0.0f,"y",0.0f,"time",0.5,"delay",0.1f,"easetype",iTween.EaseType.easeInBack));
		iTween.FadeTo(getmorelivesobj,iTween.Hash("alpha",0,"time",0.2,"delay",0.2f,"easetype","easeincubic"));

	}
}
