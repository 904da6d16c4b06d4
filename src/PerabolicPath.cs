/*
 * Moves a GameObject toward a target position with iTween, either in a straight line or along a
 * curved waypoint path built by Path. The first FollowTarget overload ignores the caller's time on
 * curved paths and derives it from distance. It also schedules a scale to 1 over the final 0.3
 * seconds of travel. The overload taking noNeedScale keeps the given time and never scales.
 */
using UnityEngine;
using System.Collections.Generic;



public class PerabolicPath
{
		
public static  void FollowTarget(GameObject obj, MovePath customPath, Vector3 TargetPosition, float TimeToTravel,GameObject Target = null)
	{
		switch (customPath) 
		{		
		case MovePath.Linear :	

			iTween.MoveTo(obj,iTween.Hash("position",TargetPosition,"time",TimeToTravel));
			
			break;	
		
		case MovePath.Perabolic:
			
			// Travel time grows with distance at 0.05 seconds per unit, so a 20-unit trip takes 1
			// second.
			TimeToTravel=Vector3.Distance(obj.transform.position,TargetPosition)*0.05f;
			// The delay makes the 0.3-second scale finish exactly when the move ends.
			iTween.ScaleTo(obj,iTween.Hash("delay",TimeToTravel - 0.3f,"x",1,"y",1,"time",0.3f));			
			iTween.MoveTo(obj,iTween.Hash("path",Path(obj.transform.position, TargetPosition),"time",TimeToTravel,"easetype",iTween.EaseType.linear,"movetopath",false));
				if(Target)
				{

					// Only when a Target is given, the bar effect is run with the same duration as
					// the flight.
					Object.FindObjectOfType<bar>().showScaleEffect(TimeToTravel, Target);

			}
	
			break;
			
		case MovePath.PerabolicTopToBottom:
			
			// This path is slower, at 0.075 seconds per unit, so 20 units take 1.5 seconds.
			TimeToTravel=Vector3.Distance(obj.transform.position,TargetPosition)*0.075f;
			iTween.ScaleTo(obj,iTween.Hash("delay",TimeToTravel - 0.3f,"x",1,"y",1,"time",0.3f));		
			iTween.MoveTo(obj,iTween.Hash("path",Path(obj.transform.position, TargetPosition,true),"time",TimeToTravel,"easetype",iTween.EaseType.linear,"movetopath",false));

			break;
		}
		
	}
	

public static  void FollowTarget(GameObject obj, MovePath customPath, Vector3 TargetPosition, float TimeToTravel,bool noNeedScale)
{
	switch (customPath) 
	{		
	case MovePath.Linear :	
		
		iTween.MoveTo(obj,iTween.Hash("position",TargetPosition,"time",TimeToTravel));
		
		break;	
		
	case MovePath.Perabolic:
		
		// Passing false keeps both points' own z values instead of flattening them to -30.
		iTween.MoveTo(obj,iTween.Hash("path",Path(obj.transform.position, TargetPosition, false, false),"time",TimeToTravel,"easetype",iTween.EaseType.linear,"movetopath",false));
		
		break;
		
	case MovePath.PerabolicTopToBottom:
		
		iTween.MoveTo(obj,iTween.Hash("path",Path(obj.transform.position, TargetPosition,true),"time",TimeToTravel,"easetype",iTween.EaseType.linear,"movetopath",false));	
		
		break;
		}
		
	}
		
		
/// <summary>
/// Returns three points, or four when isTopToBottom is set. For example, from (0,0) to (8,16) the
/// middle point is (2,-1): a quarter of the way across, dipping 1/16 of the height away from the
/// target first.
/// </summary>
public static Vector3[] Path(Vector3 initialPos, Vector3 targetPos,bool isTopToBottom = false, bool isZvalueInCorrect = true)
	{
		List<Vector3> endArray = new List<Vector3>();
		if(isZvalueInCorrect)
		{		
			// By default both ends are moved to z = -30 so the whole path lies on one depth.
			initialPos.z=-30f;
			targetPos.z=-30f;
		}
		endArray.Add(initialPos);
		
		Vector3 half = Vector3.zero;
		if(!isTopToBottom)
		{	
			half.x = initialPos.x + (targetPos.x-initialPos.x)/4;
		}
		else
		{	
			half.x = initialPos.x;
		}
		
		if(!isTopToBottom)
		{	
			half.y = initialPos.y - (targetPos.y-initialPos.y)/16;
		}
		else
		{	
			// Top-to-bottom example from (0,16) to (8,0): this first point is (0,8), straight
			// below the start at half height.
			half.y = targetPos.y -(targetPos.y-initialPos.y)/2;
		}
		
		half.z = Mathf.Min(initialPos.z, targetPos.z);
		
		endArray.Add(half);
		
		if(isTopToBottom)
		{			
			// Vector3 is a struct, so changing half here does not alter the copy already added.
			// For the example above, this adds (1,-1), just past the target's height.
			half.x = initialPos.x + (targetPos.x-initialPos.x)/8;
			half.y = targetPos.y+(targetPos.y-initialPos.y)/16;
			endArray.Add(half);
		}
		
		endArray.Add(targetPos);
		
		return endArray.ToArray();
		
	}
}
