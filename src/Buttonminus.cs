/*
 * Tapping subtracts Spinit.betIncrement from Spinit.betAmount, but only while raisemoney is true
 * and spincount is nonzero.
 */
using UnityEngine;

public class Buttonminus : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown ()
    {
        if (Spinit.raisemoney==true && Spinit.spincount != 0.0)
        {
            Spinit.betAmount -=Spinit.betIncrement;
        }

	
	}
}
