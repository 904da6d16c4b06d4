/*
 * Holds the pieces of a border frame, found as named children and all hidden on Awake: four corner
 * curves, four straight edges and a box. Callers then switch single pieces on with the show
 * methods and turn edges off with the remove methods. hideAll is the only way to turn the corners
 * or the box off again.
 */
using UnityEngine;


public class BorderController : MonoBehaviour {
	
	GameObject top_left_curve;
	GameObject top_right_curve;
	GameObject bottom_left_curve;
	GameObject bottom_right_curve;
	
	GameObject boader_top;
	GameObject boader_right;
	GameObject boader_down;
	GameObject boader_left;

	GameObject BoarderBox;
	
	void Awake(){
		
		// FindChild returns null when no child has that name, and reading gameObject from it then
		// throws, so these names must match the hierarchy exactly.
		top_left_curve = transform.FindChild("BORDER_top_left").gameObject;
		top_right_curve = transform.FindChild("BORDER_top_right").gameObject;
		bottom_left_curve = transform.FindChild("BORDER_bottom_left").gameObject;
		bottom_right_curve = transform.FindChild("BORDER_bottom_right").gameObject;
		
		boader_top = transform.FindChild("Border_top").gameObject;
		boader_right = transform.FindChild("Border_right").gameObject;
		boader_down = transform.FindChild("Border_down").gameObject;
		boader_left = transform.FindChild("Border_left").gameObject;
		BoarderBox = transform.FindChild("Boxx").gameObject;
		
		// Starts with every piece off, so callers build the frame up from nothing.
		hideAll();
		
	}
	
	public void hideAll(){
		
		top_left_curve.SetActive(false);
		top_right_curve.SetActive(false);
		bottom_left_curve.SetActive(false);
		bottom_right_curve.SetActive(false);
		
		boader_top.SetActive(false);
		boader_right.SetActive(false);
		boader_down.SetActive(false);
		boader_left.SetActive(false);
		BoarderBox.SetActive(false);
		
	}


	
	public void showTopLeftCurve(){
		
		top_left_curve.gameObject.SetActive(true);
		
	}
	
	public void showTopRightCurve(){
		
		top_right_curve.gameObject.SetActive(true);
		
	}
	
	public void showBottomLeftCurve(){
		
		bottom_left_curve.gameObject.SetActive(true);
		
	}
	
	public void showBottomRightCurve(){
		
		bottom_right_curve.gameObject.SetActive(true);
		
	}
	
	public void ShowTop(){
		
		boader_top.SetActive(true);
		
	}
	
	public void ShowRight(){
		
		boader_right.SetActive(true);
		
	}
	
	public void ShowDown(){
		
		boader_down.SetActive(true);
		
	}
	
	public void ShowLeft(){
		
		boader_left.SetActive(true);
		
	}
	
	
	public void RemoveUp(){
		
		boader_top.SetActive(false);
		
	}

	
	public void RemoveDown(){
		
		boader_down.SetActive(false);
		
	}
	
	public void RemoveLeft(){
		
		boader_left.SetActive(false);
		
	}
	
	public void RemoveRight(){
		
		boader_right.SetActive(false);
		
	}
	
	public void ShowBox(){
		
		BoarderBox.SetActive(true);
		
	}
	
}
