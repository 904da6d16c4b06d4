using UnityEngine;

// The new-player tutorial's parts and state. On a level whose data asks for help (showhelp), with hints
// on, it starts the run of steps; ButtonsHandler (on the OK button) shows each step and advances on OK.
public class NewUserHelp : MonoBehaviour {

	public static NewUserHelp mee;
	// 100 is the parked value: no step showing.
	public static int CurrenthelpNumber = 100;
	public static int helpCount;

	// The run is steps 0 and 1 (OK on step 1 parks it).
	const int FIRST_STEP = 0;
	const int STEPS = 2;

	public GameManager gm { get; private set; }
	public GameObject handImg;
	public GameObject messagebox;
	public GameObject okbtn;
	// One picture per step number, 0 to 32.
	public Sprite[] messageTexture = new Sprite[33];
	public Transform[] highlightobjects;

	void Awake ()
	{
		mee = this;
		CurrenthelpNumber = 100;
		// The box, hand and button stay at zero scale until a step grows them.
		handImg.transform.localScale = Vector3.zero;
		messagebox.transform.localScale = Vector3.zero;
		okbtn.transform.localScale = Vector3.zero;
	}

	void Start ()
	{
		gm = (GameManager)FindObjectOfType (typeof(GameManager));
		if (MironoLevelParserXML.currentLevelVo.showhelp != 0 && PlayerPrefs.GetInt ("hintsValue", 1) == 1) {
			CurrenthelpNumber = FIRST_STEP;
			helpCount = STEPS;
			// After the board is built and ButtonsHandler has set its box scale.
			Invoke ("ShowFirstStep", 1f);
		}
	}

	void ShowFirstStep ()
	{
		iTween.ScaleTo (okbtn, iTween.Hash ("x", 3f, "y", 3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		ButtonsHandler.mee.callnewmessage ();
	}
}
