/*
 * Runs a betting spin wheel that is paid for with the coin balance kept by StoreManager. When the
 * wheel is stopped, a click charges the bet, adds to a spin count stored in PlayerPrefs under
 * "SpinCount" and starts the wheel. Update turns the wheel faster each frame until it reaches a
 * top speed, then slows it until it stops. When it stops, the bet times the multiplier from
 * Calc.obj.getvalues() is added to the coins and saved. Update also keeps the bet label and the
 * bet limits up to date.
 */
using UnityEngine;

/// <summary>
/// wheelState: 0 speeding up, 1 slowing down, 2 stopped and ready for a click.
/// </summary>
public class Spinit : MonoBehaviour {

	private float speed ;
	private int spinAngle ;
	private int totalmoney;
	/// <summary>
	/// Number of equal wheel segments; 360/8 gives the 45 degree step used by getangle and
	/// getangle2.
	/// </summary>
	private int maxparts = 8;
	/// <summary>
	/// Update clamps betAmount to the range minbetamt to maxbetamt whenever the stored spin count
	/// is above zero.
	/// </summary>
	private int maxbetamt = 20;
	private int minbetamt = 5;
	private int wheelState = 0 ;
	/// <summary>
	/// Copied back to PlayerPrefs on each paid click and capped at 10; a stored value of 0 or less
	/// makes the bet label read "Free".
	/// </summary>
	public static int spincount;
	public static int betAmount = 0;
	public static int betIncrement;
	public GameObject SpinWheel;
	public GameObject BetAmount;
	public GameObject TotalMoney;
	public GameObject GetNo;
	public GameObject GetCoins;
	public static Spinit mee;
	/// <summary>
	/// Set to false when a spin is paid for, and set back to true by changebet 0.5 s after the
	/// wheel stops.
	/// </summary>
	public static bool raisemoney;

	int anglemin;
	int anglemax;
	float multimoney;
	int partnum;
	int angll;
	// Use this for initialization
	void Start () {
		initall ();
	}
	void initall()
	{
		raisemoney = true;
		totalmoney = StoreManager.SHOWCOINS();
		betAmount = 0;
		spinAngle = 0 ;
		betIncrement = 5 ;
		PlayerPrefs.GetInt ("SpinCount", spincount);
		print (PlayerPrefs.GetInt ("SpinCount", spincount) + "==spinnum");
		// Speed is set here, but wheelState 2 means Update turns nothing until OnMouseDown sets a
		// new speed.
		speed = 0.005f + Random.Range (4f,8f);
		SpinWheel.transform.rotation = Quaternion.identity;
					if (PlayerPrefs.GetInt ("SpinCount", spincount) <= 0) {
			BetAmount.GetComponent<TextMesh> ().text = "Free";
				} else {
						spincount = PlayerPrefs.GetInt ("SpinCount", spincount);
						BetAmount.GetComponent<TextMesh> ().text = betAmount.ToString ();
				}

		TotalMoney.GetComponent<TextMesh> ().text = totalmoney.ToString();
		GetNo.GetComponent<TextMesh> ().text = "?";
		wheelState = 2 ;
	}

	void OnEnable()
	{
		initall ();
	}

	void checkhours () 
	{
		PlayerPrefs.SetInt ("SpinCount", 0);
	}

	void OnMouseDown()
	{
		// Runs on every click while the count is 0, before the wheel state or the balance is
		// checked.
		if (spincount == 0) {
			transform.parent.gameObject.SendMessage ("NewAcheivement");
		}
		if(wheelState == 2)
		{
			totalmoney = StoreManager.SHOWCOINS();
			// A bet of 0 always passes this check, so a free spin costs nothing.
			if(totalmoney >= betAmount)
			{
				totalmoney -= betAmount;
				StoreManager.SaveCoins(totalmoney);
				raisemoney = false;
				spincount ++;
				if(spincount >= 10)
				{
					spincount = 10;
				}
				PlayerPrefs.SetInt ("SpinCount", spincount);
				BetAmount.GetComponent<TextMesh> ().text = betAmount.ToString();
				speed = 1f + Random.Range (4f,8f);
				wheelState = 0;
			}
			else
			{
				print ("no moneyy  go to store pageee");
			}
		}
		TotalMoney.GetComponent<TextMesh>().text = totalmoney.ToString();
		GetNo.GetComponent<TextMesh>().text = "?";
		GetCoins.GetComponent<TextMesh>().text = " ??";
	}
	/// <summary>
	/// Start angle of segment rr, for example rr = 3 gives 45 * 3 = 135; getangle2 gives the end of
	/// the same segment (180).
	/// </summary>
	int getangle(int rr)
	{
		angll = (360/maxparts) * rr;
		return angll;
	}
	int getangle2(int tt)
	{
		angll = (360/maxparts) * (tt+1);
		return angll;
	}
	void changebet()
	{
		raisemoney = true;
	}
	// Update is called once per frame
	void Update () {
				if (PlayerPrefs.GetInt ("SpinCount", spincount) <= 0) {
						BetAmount.GetComponent<TextMesh> ().text = "Free";
				} else {
						spincount = PlayerPrefs.GetInt ("SpinCount", spincount);
						// The bet is clamped to 5..20 only when there is a spin count, so a fresh
						// player keeps the free bet of 0.
						if (betAmount <= 0 && spincount == 0) {
								betAmount = 0;
								BetAmount.GetComponent<TextMesh> ().text = "Free";
						} else {
								if (betAmount >= maxbetamt) {
										betAmount = maxbetamt;
								}
								if (betAmount <= minbetamt && spincount > 0) {
										betAmount = minbetamt;
								}
								TotalMoney.GetComponent<TextMesh> ().text = totalmoney.ToString ();
								BetAmount.GetComponent<TextMesh> ().text = betAmount.ToString ();
						}
				}
		if(wheelState == 0)
		{
			// Speed is in degrees per frame, so the turn rate depends on the frame rate; from a
			// start of 5 it takes about 52 frames of +0.175 to reach 14.
			SpinWheel.transform.Rotate(Vector3.forward, -speed);
			speed = speed + 0.175f;
			if(speed >= 14)
			{
				wheelState = 1 ;
			}
		}
		if(wheelState == 1)
		{
			SpinWheel.transform.Rotate(Vector3.forward, -speed);
			// From about 14, the drop of 0.0552 per frame brings the wheel to rest after roughly
			// 254 frames.
			speed = speed -  0.0552f;
		}
		// The state check stops this block from running again each frame after a stop, since speed
		// stays at 0.
		if(speed <= 0 && wheelState != 2)
		{
			print ("kkkkkkkkkkkkkkk");
			speed = 0f;
			wheelState = 2 ;
			// On the first spins, any bet other than zero is reset to the minimum of 5 before the
			// payout is worked out.
			if(spincount <= 1 && betAmount != 0)
			{
				betAmount = minbetamt;
			}
			multimoney =Calc.obj.getvalues();
			// The payout is truncated to an int, for example bet 5 × 1.5 = 7.5 adds 7, while the
			// label below shows 7.5.
			totalmoney += (int)(betAmount * multimoney);
			GetCoins.GetComponent<TextMesh>().text = " " +(betAmount * multimoney).ToString();
			if(betAmount * multimoney == 0)
			{
				GetCoins.GetComponent<TextMesh>().text =  "000";
			}
			GetNo.GetComponent<TextMesh>().text = multimoney.ToString();
			TotalMoney.GetComponent<TextMesh>().text = totalmoney.ToString();
			StoreManager.SaveCoins(totalmoney);
			Invoke ("changebet", 0.5f);
		}
	}
}
