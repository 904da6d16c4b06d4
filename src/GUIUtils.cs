/*
 * Rescales a named GUITexture's pixel inset so its size follows the screen width against an
 * 800-pixel reference, anchored at the origin. FindAndFit fills the private static fields through
 * four helpers that must run in this order, because ydashfun is passed xdashval and zfun reads
 * both xval and ydashval.
 */
using UnityEngine;



public class GUIUtils : MonoBehaviour {
	private static float zval;
	private static float xval;
	private static float xdashval;
	private static float ydashval;
	public static float buttonwidth = 0F;
	public static float buttonheight = 0F;
	public static float pageres = 0F;
	public static float minscreen = 0F;
	public GUIUtils(){}
	private static void xfun(float buttonwidth,float buttonheight){
		xval=buttonwidth/buttonheight;
	}
	
	private static void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval=buttonwidth*minscreen/pageres;
	}
	
	private static void ydashfun(float minscreen,float xdashval){
		ydashval=minscreen/xdashval;
	}
	
	private static void zfun(){
		zval=xval*ydashval;
	}
	public static GUITexture FindAndFit(string buttonName){
		float pageres=800F;
		float minscreen=1280F;
		GUITexture b =  GameObject.Find(buttonName).guiTexture;
		float buttonwidth = b.gameObject.guiTexture.pixelInset.width;
		float buttonheight = b.gameObject.guiTexture.pixelInset.height;

		// Aspect Ratio of the button
		
		xfun(buttonwidth,buttonheight);

		//BUTTON WIDTH IN NEW RESOLUTION
		
		xdashfun(buttonwidth,pageres,minscreen);
		
		
		//DIVIDING FACTOR BETWEEN RESOLUTIONS
		
		ydashfun(minscreen,xdashval);
		
		
		//GETTING BUTTON HEIGHT BY MULTIPLYING DIVIDINGFACTOR WITH ASPECT RATIO
		
		zfun();

		// In effect the width becomes Screen.width*w/800 and the height Screen.width*h/800, which
		// keeps the aspect ratio. For example, a 200x100 inset on a 1600-wide screen becomes
		// 400x200.
		b.pixelInset = new Rect(0F,0F,(Screen.width/ydashval),(Screen.width/zval));
			return b;
	}
}
