/*
 * Clicking an object named Right_Arrow or Left_Arrow slides AllBoosterPannel to local x -17.4 or
 * 5.7 over half a second.
 */
using UnityEngine;

public class BosterPannelMove : MonoBehaviour {
	
	
	
	public GameObject AllBoosterPannel;
	// Use this for initialization
	void Start () {
		
		
	}
	

	void OnMouseDown()
	{
		
		if(name=="Right_Arrow")
		{
			
			iTween.MoveTo(AllBoosterPannel,iTween.Hash("x",-17.4,"time",0.5,"islocal",true));
			
			
			
		}
		
		if(name=="Left_Arrow")
		{
			
			iTween.MoveTo(AllBoosterPannel,iTween.Hash("x",5.7,"time",0.5,"islocal",true));
			
		}
		
		
	}
	
}
