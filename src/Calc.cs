/*
 * Picks the reference point with the smallest bearing around centerpoint, measured from the
 * target's bearing, and returns the refValues entry at the same index. Start must run first, since
 * it sets the offset that makes the target read as zero.
 */
using UnityEngine;

public class Calc : MonoBehaviour {
	public Transform[] refpoints;
	public float[] refValues;
	public Transform centerpoint;
	public Transform Targetpoint;
	float adoffset;
	public static Calc obj;


	// Use this for initialization
	void Start () {
		obj = this;
		// Example: a target bearing of 90 gives an offset of 270, so a point at bearing 100 reads
		// (100+270)%360 = 10 in getFAngle.
		adoffset = 360 - getAngle(Targetpoint.transform);

	}
	float getDiff(int indx){
		return getFAngle (refpoints [indx]);
	}
	float getAngle(Transform trans){
		float angle =Mathf.Atan2 (centerpoint.transform.position.y - trans.transform.position.y, centerpoint.transform.position.x - trans.transform.position.x);
		angle *= Mathf.Rad2Deg; 
		if (trans.position.y > centerpoint.transform.position.y) 
			angle += 360;
		return angle;
	}
	float getFAngle(Transform trans){
		float angle =Mathf.Atan2 (centerpoint.transform.position.y - trans.transform.position.y, centerpoint.transform.position.x - trans.transform.position.x);
		angle *= Mathf.Rad2Deg; 
		if (trans.position.y > centerpoint.transform.position.y) 
			angle += 360;

		angle += adoffset;
		angle %= 360;

		return angle;
	}
	int getLeftIndex(){
		int indx = 0;
		for (int i = 0; i < refpoints.Length; i++) {
			// With >=, a tie moves the pick to the later index.
			if (getFAngle(refpoints[indx]) >= getFAngle(refpoints[i])){

				indx = i;
			}
		}
		return indx;
	}

	public float getvalues(){
		return refValues [getLeftIndex ()];
	}
}
