/*
 * Loops the scale between the small and big values, tweening 0.4 s each way. Start begins both
 * calls, and each one reschedules the other, so two alternating chains run: one at 0, 0.4, 0.8 s
 * and one at 0.5, 0.9 s.
 */
using UnityEngine;

public class zoomMe : MonoBehaviour {
	
	
	public float bigXval;
	public float bigYval;
	public float smallXval;
	public float smallYval;
	void Start () {
		Invoke ("scaleIn",0);
		Invoke ("scaleOut",0.5f);
	}
	void Update () {
	}
	void scaleIn(){
		Invoke ("scaleOut",0.4f);
		iTween.ScaleTo(gameObject, iTween.Hash("x", smallXval ,"y", smallYval ,"time", 0.4f,"easetype", "linear"));
	}	
	void scaleOut(){
		Invoke ("scaleIn",0.4f);
		iTween.ScaleTo(gameObject, iTween.Hash("x", bigXval ,"y", bigYval ,"time", 0.4f,"easetype", "linear"));
	}
}
