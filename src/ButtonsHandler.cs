/*
 * Runs a step-by-step help overlay for new users. Clicking the object named okBtn shrinks the
 * hand, the message box and the button. It then moves a shared static step number on and draws the
 * step that number now holds. okBtnClickEvent fires at 0.6 s and callnewmessage at 1 s, so each
 * new step is read from the number the click handler has already changed. The state lives in
 * statics on NewUserHelp (CurrenthelpNumber, helpCount and the objects reached through
 * NewUserHelp.mee) and in the GameManager returned by JMFUtils.gm. Showing steps switch the
 * overlay on, swap the message sprite, tween the box and hand into place and pull chosen board
 * pieces to a new z. Closing steps hide the overlay and park the number at 100.
 */
using UnityEngine;

public class ButtonsHandler : MonoBehaviour
{
	/// <summary>
	/// Static handle set in Awake. If several instances exist, it points at whichever one woke
	/// last.
	/// </summary>
	public static ButtonsHandler mee;
	/// <summary>
	/// Target x and y scale for the message box in every step that grows it. It stays at the float
	/// default of 0 until Start sets it to 3.
	/// </summary>
	private float helpBoxScaleValue;

	/// <summary>
	/// Reads the shared GameManager through JMFUtils on every access instead of caching it.
	/// </summary>
	private static GameManager gm {
		get { return JMFUtils.gm; }
	}
  	
	/// <summary>
	/// Awake runs before any Start, so other scripts can use mee from their own Start methods.
	/// </summary>
	void Awake ()
	{
		mee = this;
	}

	/// <summary>
	/// A step drawn before Start runs would tween the message box to scale 0, because the field is
	/// still 0 until this line.
	/// </summary>
	void Start ()
	{
		helpBoxScaleValue = 3f;
 
	}

 	/// <summary>
 	/// Fires 0.6 s after an OK click, when the shrink tweens have just finished. It settles the
 	/// step number that callnewmessage reads 0.4 s later.
 	/// </summary>
 	private void okBtnClickEvent ()
	{
 		// These steps close on OK. The overlay is hidden and the number is parked at 100. The
 		// early return skips both the helpCount decrement and the increment, so the pending
 		// callnewmessage lands on case 100. For example, OK on step 7 gives 100, then case 100
 		// plays clip 0 and hides the overlay again.
 		if (NewUserHelp.CurrenthelpNumber == 1 || NewUserHelp.CurrenthelpNumber == 7 || NewUserHelp.CurrenthelpNumber == 11 || NewUserHelp.CurrenthelpNumber == 17 || NewUserHelp.CurrenthelpNumber == 19 || NewUserHelp.CurrenthelpNumber == 21 || NewUserHelp.CurrenthelpNumber == 23 || NewUserHelp.CurrenthelpNumber == 25 || NewUserHelp.CurrenthelpNumber == 27 ||  NewUserHelp.CurrenthelpNumber == 29) {
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;
			return;
			
		} else if (NewUserHelp.CurrenthelpNumber == 21 || NewUserHelp.CurrenthelpNumber == 23 || NewUserHelp.CurrenthelpNumber == 25 || NewUserHelp.CurrenthelpNumber == 27  || NewUserHelp.CurrenthelpNumber == 29 || NewUserHelp.CurrenthelpNumber == 14) {
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;
			GameManager.gamePaused = false;
		}

		// helpCount drops by one for each step that OK moves forward. The parked value 100 never
		// lowers it.
		if (NewUserHelp.CurrenthelpNumber != 100)
			NewUserHelp.helpCount--;
		// Moves to the next step. For example, OK on step 2 gives 3 with helpCount one lower, and
		// callnewmessage then shows step 3. OK on step 3 gives 4, whose case closes the overlay.
		NewUserHelp.CurrenthelpNumber++;
          
	}

	/// <summary>
	/// Unity calls this only when the press and the release both land on this object's collider.
	/// The switch on the GameObject name means only an object named okBtn reacts.
	/// </summary>
	void OnMouseUpAsButton() { 
  		switch (name) {

 			case "okBtn":

				print ("help okbtn clicked::" + NewUserHelp.CurrenthelpNumber);
			   	// Scheduled first but fires last, at 1 s, so it sees the step number that
			   	// okBtnClickEvent changed at 0.6 s.
			   	Invoke("callnewmessage",1f);
			   	// Hand and message box wait 0.2 s, then shrink to zero over 0.4 s, ending at 0.6
			   	// s. That is the moment okBtnClickEvent runs.
			   	iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 0f ,"y", 0f, "time", 0.4f, "delay",0.2f, "easetype", iTween.EaseType.easeInBack));
				iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", 0f ,"y", 0f, "time", 0.4f, "delay",0.2f, "easetype", iTween.EaseType.easeInBack));
				// The button shrinks at once with no delay, so it is at zero scale by 0.4 s. Steps
				// that need it again scale it back up to 3.
				iTween.ScaleTo(gameObject, iTween.Hash("x", 0f ,"y", 0f, "time", 0.4f, "easetype", iTween.EaseType.easeInBack));
				// Must fire before callnewmessage. With the two delays swapped, the step the
				// player just dismissed would be drawn again.
				Invoke("okBtnClickEvent",0.6f);
				break;
		}
  	}

	/// <summary>
	/// Shows or closes the help step held in NewUserHelp.CurrenthelpNumber. Being public, it can
	/// also be called directly, provided the number has been set first. Values without a case, such
	/// as 101, do nothing.
	/// </summary>
	public void callnewmessage(){
 
	  
		// All showing cases but 18 share one shape. They play clip 0, switch on transparentBg and
		// NewUserHelpa, set the box sprite and grow the box to helpBoxScaleValue. Many also place
		// the hand and pull pieces forward. Closing cases hide both objects and set the number to
		// 100 without sound.
		switch (NewUserHelp.CurrenthelpNumber) {
		// First step. The sprite index equals the step number, so messageTexture entry 0 holds
		// this step's text.
		case 0:
			RPlayer.obj.PlayClip(0, 1000);
			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			// Where the sprite index follows the step number, messageTexture needs an entry for
			// each such step. The highest of these is step 32, which needs at least 33 entries.
			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			// Elastic grow over 1 s from the current scale, which is zero after an OK shrink, up
			// to 3 on x and y.
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));


			/**
			 * hand image
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(4.7f, 1.1f, NewUserHelp.mee.handImg.transform.position.z);
			// The hand is placed at fixed world x and y while keeping its own z, then grows to 2.8
			// starting 0.2 s after the box.
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 2.8f ,"y", 2.8f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));
			
			// Takes the transforms of the pieces on these board cells. The array is stored on
			// NewUserHelp.mee and replaces the previous step's list.
			NewUserHelp.mee.highlightobjects = new Transform[] {
						NewUserHelp.mee.gm.board [2, 3].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [2, 2].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [2, 4].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [3, 3].piece.thisPiece.transform};
			// Only z changes. Each listed piece keeps its x and y and is moved to z -6.
			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {

				NewUserHelp.mee.highlightobjects [i].position =new Vector3(NewUserHelp.mee.highlightobjects [i].position.x,NewUserHelp.mee.highlightobjects [i].position.y, -6f);
			}
			
			break;
			
			
			
		// Built like step 0 but uses five cells near the board's first column. Its OK press closes
		// through okBtnClickEvent's first branch.
		case 1:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));


			/**
			 *  highlight the counter pieces.
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(0.3f, -3.4f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 2.8f ,"y", 2.8f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));
			NewUserHelp.mee.highlightobjects = new Transform[] {NewUserHelp.mee.gm.board [1, 0].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [0, 0].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [1, 1].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [2, 0].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [3, 0].piece.thisPiece.transform
			};

			// Entry 1, cell [0,0], is the only piece moved to z -4. The other four go to -6.
			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
				if(i==1){
				NewUserHelp.mee.highlightobjects [i].position =new Vector3(NewUserHelp.mee.highlightobjects [i].position.x,NewUserHelp.mee.highlightobjects [i].position.y, -4f);
				}else {
					NewUserHelp.mee.highlightobjects [i].position =new Vector3(NewUserHelp.mee.highlightobjects [i].position.x,NewUserHelp.mee.highlightobjects [i].position.y, -6f);
				}

			}

   
			break;
		// Hand low on the right, with four pieces sent to -6. OK here gives 3.
		case 2:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));


			/**
			 * show hand image
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(4.8f, -6f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 2.8f ,"y", 2.8f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));

			
			/**
			 *  highlight the counter pieces.
			 */			
			 NewUserHelp.mee.highlightobjects = new Transform[] {NewUserHelp.mee.gm.board [2, 0].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [0, 0].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [1, 0].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [3, 0].piece.thisPiece.transform
 
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {

				NewUserHelp.mee.highlightobjects [i].position =new Vector3(NewUserHelp.mee.highlightobjects [i].position.x,NewUserHelp.mee.highlightobjects [i].position.y, -6f);
			}
			break;
		// Text-only step with no hand and no highlight. The OK button is grown back to 3 because
		// the click shrank it. OK here gives 4, which closes.
		case 3:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(NewUserHelp.mee.okbtn.gameObject, iTween.Hash("x", 3f ,"y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));

			break;
		// Closing step reached by OK on step 3. It hides both objects and parks the number at 100.
		case 4:

			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;
 
			break;


		// Hand near the top right, with four pieces raised. OK here gives 6.
		case 5:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			// Steps 5, 6, 7 and 15 use messageTexture[5] instead of their own number, so they show
			// the same message.
			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[5];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));


			/**
			 * hand image
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(5.8f, 4.2f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 2.8f ,"y", 2.8f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));
/**
 * highlight dice
 */
			NewUserHelp.mee.highlightobjects = new Transform[] {NewUserHelp.mee.gm.board [4, 4].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [2, 4].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [3, 4].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [5, 5].piece.thisPiece.transform
			
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
				
				NewUserHelp.mee.highlightobjects [i].position =new Vector3(NewUserHelp.mee.highlightobjects [i].position.x,NewUserHelp.mee.highlightobjects [i].position.y,-6f);
			}

			
			break;
		// Keeps step 5's message but moves the hand and highlights a different group of cells. OK
		// here gives 7.
		case 6:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[5];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));


			/**
			 * hand image
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(8.3f, -2.2f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 2.8f ,"y", 2.8f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));
			/**
			 * highlight dice
			 */
			NewUserHelp.mee.highlightobjects = new Transform[] {NewUserHelp.mee.gm.board [5, 3].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [3, 3].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [4, 3].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [6, 2].piece.thisPiece.transform
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
				
				NewUserHelp.mee.highlightobjects [i].position =new Vector3(NewUserHelp.mee.highlightobjects [i].position.x,NewUserHelp.mee.highlightobjects [i].position.y,-6f);
			}

			break;
		// Same message again, with the hand on the left. OK on 7 is caught by okBtnClickEvent's
		// first branch and goes straight to 100.
		case 7: 
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[5];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));


			/**
			 * hand image
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(-3.5f, -2.4f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 2.8f ,"y", 2.8f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));

			/**
			 * highlight dice
			 */
			NewUserHelp.mee.highlightobjects = new Transform[] {NewUserHelp.mee.gm.board [2, 1].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [1, 2].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [3, 1].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [4, 1].piece.thisPiece.transform
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
				
				NewUserHelp.mee.highlightobjects [i].position =new Vector3(NewUserHelp.mee.highlightobjects [i].position.x,NewUserHelp.mee.highlightobjects [i].position.y,-6f);
			}
			break;
		// Closing step for 8. It uses the same hide-and-park as case 4.
		case 8:

			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;
			
			break;
		// Uses a larger hand scale of 3 and lifts six pieces. OK here gives 10.
		case 9:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			/**
			 * hand image for back my turn highlight
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(1.2f, -3.1f, NewUserHelp.mee.handImg.transform.position.z);
			// Hand grows to 3 instead of the 2.8 most steps use.
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 3f ,"y", 3f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));

			NewUserHelp.mee.highlightobjects = new Transform[] {NewUserHelp.mee.gm.board [3, 1].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [1, 1].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [2, 1].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [3, 2].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [4, 1].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [5, 1].piece.thisPiece.transform
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
				// Entries 2 and 4, cells [2,1] and [4,1], go to z -4. The other four go to -6.
				if (i == 2 || i == 4) {
					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -4f);
				} else {
					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -6f);
				} 
			}
			break;


		// Highlights only [3,1] and [4,1], both at -6. OK here gives 11, whose case closes.
		case 10:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			/**
			 * hand image for back my turn highlight
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(1.2f, -5.7f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 2.8f ,"y", 2.8f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));

			NewUserHelp.mee.highlightobjects = new Transform[] {
						NewUserHelp.mee.gm.board [3, 1].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [4, 1].piece.thisPiece.transform
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
 					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -6f);
 			}
			break;




		// Closing step reached by OK on step 10. It is also in okBtnClickEvent's close-on-OK list.
		case 11:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;
		 
			break;
		// Hand at scale 3 with six pieces around cell [2,3]. OK here gives 13.
		case 12:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			/**
			 * hand image for back my turn highlight
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(-1f, 1.2f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 3f ,"y", 3f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));

			/**
			 * highlight choti cube cool piece.
			 */ 

			 NewUserHelp.mee.highlightobjects = new Transform[] {NewUserHelp.mee.gm.board [2, 3].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [1, 3].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [3, 3].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [2, 1].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [2, 2].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [2, 4].piece.thisPiece.transform
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
				// Entries 1, 2 and 4, cells [1,3], [3,3] and [2,2], go to z -4. The rest go to -6.
				if (i == 1 || i == 2 || i == 4) {
					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -4f);
				} else {
					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -6f);
				}
			}
			
			break;
		// Four pieces around [3,1], all at -6. OK here gives 14, whose case closes.
		case 13:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			/**
			 * hand image for back my turn highlight
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(1.3f, -3.6f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 3f ,"y", 3f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));

			/**
			 * highlight choti cube cool piece.
			 */
			NewUserHelp.mee.highlightobjects = new Transform[] {
						NewUserHelp.mee.gm.board [3, 1].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [3, 2].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [2, 1].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [4, 1].piece.thisPiece.transform
 
			};


			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
 					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -6f);
 			}
			break;
		// Closing step reached from 13. If OK is pressed while the number is still 14,
		// okBtnClickEvent instead unpauses the game and takes it to 101.
		case 14:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;
 
			
			break;
		// Uses the shared messageTexture[5] text, with the hand at (2.5, 1.1). OK here gives 16,
		// which closes.
		case 15:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[5];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));


			/**
			 * hand image
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(2.5f, 1.1f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 2.8f ,"y", 2.8f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));
			NewUserHelp.mee.highlightobjects = new Transform[] {NewUserHelp.mee.gm.board [4, 3].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [5, 3].piece.thisPiece.transform, 
						NewUserHelp.mee.gm.board [6, 3].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [3, 4].piece.thisPiece.transform
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
				
				NewUserHelp.mee.highlightobjects [i].position =new Vector3(NewUserHelp.mee.highlightobjects [i].position.x,NewUserHelp.mee.highlightobjects [i].position.y,-6f);
			}
			

			
			break;
		// Closing step reached by OK on step 15.
		case 16:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;


			break;



		// Places the box at a fixed world position including z, and moves the OK button down to y
		// -1.3 before both grow. OK then closes through the first branch.
		case 17:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			// Later steps that don't set the box's position keep this placement, since nothing
			// else in this file moves the box back.
			NewUserHelp.mee.messagebox.gameObject.transform.position = new Vector3(0f, -5.0f, -5.721752f);
			// Only the button's y is set. Its x and z stay as they were.
			NewUserHelp.mee.okbtn.gameObject.transform.position = new Vector3(NewUserHelp.mee.okbtn.gameObject.transform.position.x, -1.3f, NewUserHelp.mee.okbtn.gameObject.transform.position.z);
            iTween.ScaleTo(NewUserHelp.mee.okbtn.gameObject, iTween.Hash("x", 3f ,"y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
 
			break;

		// Plays the clip and switches the overlay on, but changes no sprite and grows nothing.
		// Box, hand and button keep whatever scale the last click left.
		case 18: 
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			break;

		// Repeats step 17's box and button placement, then adds a hand at scale 3 and raises the
		// single piece at [4,0].
		case 19:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			NewUserHelp.mee.messagebox.gameObject.transform.position = new Vector3(0f, -5.0f, -5.721752f);
			NewUserHelp.mee.okbtn.gameObject.transform.position = new Vector3(NewUserHelp.mee.okbtn.gameObject.transform.position.x, -1.3f, NewUserHelp.mee.okbtn.gameObject.transform.position.z);
            iTween.ScaleTo(NewUserHelp.mee.okbtn.gameObject, iTween.Hash("x", 3f ,"y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			/**
			 * hand image
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(3.7f, -8.0f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 3f ,"y", 3f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));
		
            iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));

			/**
			 * highlight cube.
			 */
			NewUserHelp.mee.highlightobjects = new Transform[] {
						NewUserHelp.mee.gm.board [4, 0].piece.thisPiece.transform
 
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
 					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -6f);
 			}


			break;

		// Closing step for 20, with the same hide-and-park as the others.
		case 20:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;


			break;

			// Grows the OK button before the box and lifts the piece at [4,4]. OK on 21 closes
			// through the first branch.
			case 21:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			// The OK button comes back here because the click shrank it to zero.
			iTween.ScaleTo(NewUserHelp.mee.okbtn.gameObject, iTween.Hash("x", 3f ,"y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			/**
			 * hand image
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(5f, 0f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 3f ,"y", 3f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));
		
            iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));

			/**
			 * highlight cube.
			 */
			NewUserHelp.mee.highlightobjects = new Transform[] {
						NewUserHelp.mee.gm.board [4, 4].piece.thisPiece.transform
 
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
 					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -6f);
 			}
			

			break;

		// Closing step for 22.
		case 22:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;



			break;

		// Raises [3,3] and [4,3] with the hand at (1.5, -1), but leaves the OK button at its
		// current scale. OK on 23 is in the close-on-OK list.
		case 23:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			// The index follows the step number, so this reads messageTexture[23].
			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			/**
			 * hand image
			 */
			NewUserHelp.mee.handImg.transform.position = new Vector3(1.5f, -1f, NewUserHelp.mee.handImg.transform.position.z);
			iTween.ScaleTo(NewUserHelp.mee.handImg, iTween.Hash("x", 2.8f ,"y", 2.8f, "time", 1f,"delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));
		
            iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));

			/**
			 * highlight 2 cube.
			 */
			NewUserHelp.mee.highlightobjects = new Transform[] {NewUserHelp.mee.gm.board [3, 3].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [4, 3].piece.thisPiece.transform};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
 					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -6f);
 			}
			break;

		// Message and OK button only. OK here gives 25, whose case closes.
		case 24:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(NewUserHelp.mee.okbtn.gameObject, iTween.Hash("x", 3f ,"y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
 
			break;

		// Closing step for 25. That value is also in okBtnClickEvent's close-on-OK list.
		case 25:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;
 
			break;

		// Message and OK button only. OK here gives 27.
		case 26:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(NewUserHelp.mee.okbtn.gameObject, iTween.Hash("x", 3f ,"y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			break;

		// Closing step for 27.
		case 27:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;



			break;
		// Message, button and three separate pieces at [0,2], [5,0] and [6,5], with no hand. OK
		// here gives 29.
		case 28:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			// Grows the OK button back to 3 alongside the box.
			iTween.ScaleTo(NewUserHelp.mee.okbtn.gameObject, iTween.Hash("x", 3f ,"y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));


			/**
			 * highlight 3 cube.
			 */
			NewUserHelp.mee.highlightobjects = new Transform[] {
						NewUserHelp.mee.gm.board [0, 2].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [5, 0].piece.thisPiece.transform,
						NewUserHelp.mee.gm.board [6, 5].piece.thisPiece.transform
			};

			for (int i = 0; i < NewUserHelp.mee.highlightobjects.Length; i++) {
 					NewUserHelp.mee.highlightobjects [i].position = new Vector3 (NewUserHelp.mee.highlightobjects [i].position.x, NewUserHelp.mee.highlightobjects [i].position.y, -6f);
 			}
			
			
			
			break;

		// Closing step reached by OK on step 28.
		case 29:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;


			
			break;

		// Message and button only. OK here gives 31, which closes.
		case 30:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(NewUserHelp.mee.okbtn.gameObject, iTween.Hash("x", 3f ,"y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			break;

		// Closing step for 31.
		case 31:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;
 
			break;
		// Highest showing step. OK here gives 33, which closes.
		case 32:
			RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);

			NewUserHelp.mee.messagebox.gameObject.GetComponent<SpriteRenderer>().sprite = NewUserHelp.mee.messageTexture[NewUserHelp.CurrenthelpNumber];
			iTween.ScaleTo(NewUserHelp.mee.messagebox.gameObject, iTween.Hash("x", helpBoxScaleValue ,"y", helpBoxScaleValue, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo(NewUserHelp.mee.okbtn.gameObject, iTween.Hash("x", 3f ,"y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			
			break;

		// Closing step for 33.
		case 33:
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;

			break;




		// Closing step for 50. It hides both objects and parks the number at 100 with no sound.
		case 50:
			
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;

			
			break;

		// The parked value, reached after a close-on-OK click. Unlike the other closing cases, it
		// plays clip 0 before hiding. Writing 100 again leaves the number unchanged.
		case 100:
            RPlayer.obj.PlayClip(0, 1000);

			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
			NewUserHelp.CurrenthelpNumber = 100;


			break;
		}


	}
}
