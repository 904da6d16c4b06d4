/*
 * Pulses the object's scale forever. After startTimeDelay, scaleIn and scaleOut take turns, each
 * tweening for time seconds and then scheduling the other.
 */
using UnityEngine;

public class scaleAnim : MonoBehaviour {
	public float defaultScaleValueX;
	public float defaultScaleValueY;
	public float scaleDiff;
	public float time;
	public float startTimeDelay = 0;
	// Use this for initialization
	void Start () {
		Invoke ("scaleIn",startTimeDelay);
	}
	void scaleIn(){
		// Example: defaults 1 and 1 with scaleDiff 0.2 swing the scale between 1.2 and 0.8.
		iTween.ScaleTo(gameObject, iTween.Hash("x", defaultScaleValueX+scaleDiff ,"y", defaultScaleValueY+scaleDiff ,"time", time,"easetype", iTween.EaseType.linear));
		Invoke("scaleOut", time);
	}	
	void scaleOut(){
		iTween.ScaleTo(gameObject, iTween.Hash("x", defaultScaleValueX-scaleDiff ,"y", defaultScaleValueY -scaleDiff,"time", time,"easetype", iTween.EaseType.linear));
		Invoke("scaleIn", time);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
