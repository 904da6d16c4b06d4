/*
 * Animates the store page buttons with iTween and keeps a static reference to itself in obj. Start
 * records each buy button's local position, shrinks the buttons to zero and hides the close
 * button. ShowButtonAnim grows the buttons one after another and then shows the close button;
 * HideButtonAnim shrinks them in reverse order and fades the close button out.
 */
using UnityEngine;

public class StorePageAnim : MonoBehaviour {
	
	public GameObject[] BuyBtns = new GameObject[6];
	public GameObject CloseBt;
	public static StorePageAnim obj;
	/// <summary>
	/// Filled in Start by index from BuyBtns, so it must be at least as long as BuyBtns.
	/// </summary>
	public Vector3[] Buyposi = new Vector3[6];
	
	void Awake()
	{
		obj = this;
	}
	void Start () {
		iTween.FadeTo(CloseBt, iTween.Hash("alpha",0));
		iTween.ScaleTo(CloseBt, iTween.Hash("x", 0.7f, "y", 0.7f,"time",0.1f, "delay", 0, "easetype", "easeOutBack"));
		for(int i=0;i<BuyBtns.Length;i++)
		{
			Buyposi[i] = BuyBtns[i].transform.localPosition;
			iTween.ScaleTo(BuyBtns[i], iTween.Hash("x", 0.0f, "y", 0.0f,"z",0)); 
		}
	}
	
	public void ShowButtonAnim()
	{
		Invoke ("BuyAnim", 0.2f);
	}
	public void HideButtonAnim()
	{
		Invoke ("BackAnim", 0.1f);
		Invoke ("HideClose", 0.5f);
	}
	void BackAnim()
	{
		for(int i=BuyBtns.Length-1;i>=0;i--)
		{
			print ("BackAnim::"+i);
			// The delay is 0.5 − i × 0.1, so with six buttons the last one (i = 5) starts at once
			// and the first one starts last, at 0.5 s.
			iTween.ScaleTo(BuyBtns[i], iTween.Hash("x", 0.0f, "y", 0.0f,"time",0.4,"delay",0.5f-(i*0.1f),"easetype",iTween.EaseType.easeInBack)); 

		}
	}
	void BuyAnim()
	{
		print ("show anim....");
		for(int i=0;i<BuyBtns.Length;i++)
		{
			iTween.ScaleTo(BuyBtns[i], iTween.Hash("x", 1.0f, "y", 1.0f,"z", 1,"time",1.5f,"delay",i*0.1f,"easetype",iTween.EaseType.easeOutElastic));
		}
			Invoke ("showclose", 0.4f);
	}
	void showclose()
	{
		iTween.ScaleTo(CloseBt, iTween.Hash("x", 1.0f, "y", 1f,"time",2,"delay",0.5,"easetype",iTween.EaseType.easeOutElastic));
		iTween.FadeTo(CloseBt, iTween.Hash("alpha",1,"time",0.2,"delay",0.5,"easetype","easeincubic"));
	}
	void HideClose()
	{
		// Stops any close button tweens still running from showclose before the fade out starts.
		iTween.Stop(CloseBt);
		iTween.FadeTo(CloseBt, iTween.Hash("alpha",0,"time",0.5));
	}
}
