/*
 * One second after start, turns Ch_Joint's local z rotation to -10 over 0.5 s, then waits one
 * second and turns it back to 60.
 */
using UnityEngine;

public class ComboCharAnim : MonoBehaviour
{
		
	public GameObject Ch_Joint;
	Quaternion posi1 = new Quaternion(0,0,60,0);
	Quaternion posi2 = new Quaternion (0, 0,-10,0);
	// Use this for initialization
	void Start ()
	{
		Invoke ("AngleOne",1);
	}
	
	void AngleOne ()
	{
		iTween.RotateTo (Ch_Joint,iTween.Hash("z",-10,"time",0.5,"islocal",true,"onComplete","AngleTwo","onCompleteTarget",gameObject));
	}

	void AngleTwo(){
		iTween.RotateTo (Ch_Joint,iTween.Hash ("z",60,"time",0.5f,"delay",1,"islocal",true));
	}

	
}
