/*
 * Runs a timed wait of maintime hours whose start is saved in PlayerPrefs. On first run, or when A
 * is pressed, the current time is saved and test becomes "false". Update then compares now with
 * the deadline and, once it has passed, resets the saved and static spin counts to zero and sets
 * test to "true". On later starts the saved time is reloaded to rebuild the deadline before the
 * object deactivates itself.
 */
using UnityEngine;
using System.Collections;
using System;

public class Dailynew : MonoBehaviour
{

	public float maintime;

	public DateTime currenttime;
	public DateTime nexttime;
	public TimeSpan tt;

	public int hour;
	public int min;
	public int sec;
	public int msec;
	public int day;
	public int month;
	public int year;
	

	public string test = "true";

	public string testnew = string.Empty;
	// Use this for initialization
	void Start ()
	{
		// First run: starts the wait from now and writes the marker, so later starts take the else
		// branch.
		if (PlayerPrefs.GetString (testnew) == string.Empty) {
			StartCoroutine ("NewAcheivement");
			PlayerPrefs.SetString (testnew, "ok");
		} else {



			hour = PlayerPrefs.GetInt ("Hour", hour);
			min = PlayerPrefs.GetInt ("Minute", min);
			sec = PlayerPrefs.GetInt ("Second", sec);
			msec = PlayerPrefs.GetInt ("newsec", msec);
			day = PlayerPrefs.GetInt ("Date", day);
			month = PlayerPrefs.GetInt ("Month", month);
			year = PlayerPrefs.GetInt ("Year", year);
			test = PlayerPrefs.GetString ("test", test);
			// Rebuilds the saved start to the millisecond. For example, a start of 10:00 with
			// maintime 24 gives a deadline of 10:00 the next day.
			currenttime = new DateTime (year, month, day, hour, min, sec, msec);
			nexttime = currenttime.AddHours (maintime);
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			
			StartCoroutine ("NewAcheivement");
		}

		if (test == "true") {

		}

		if (test == "false") {

			// Before the deadline the span is negative, so its Seconds component is not positive.
			// The reset runs on the first frame past the deadline whose seconds component is above
			// zero.
			tt = DateTime.Now.Subtract (nexttime);
			if (tt.Seconds > 0) {
				timecompleted ();
			}
		}
	}

	IEnumerator NewAcheivement ()
	{
		currenttime = DateTime.Now;
		nexttime = currenttime.AddHours (maintime);

		hour = currenttime.Hour;
		min = currenttime.Minute;
		sec = currenttime.Second;
		msec = currenttime.Millisecond;
		day = currenttime.Day;

		month = currenttime.Month;
		year = currenttime.Year;
		PlayerPrefs.SetInt ("Hour", hour);
		PlayerPrefs.SetInt ("Minute", min);
		PlayerPrefs.SetInt ("Second", sec);
		PlayerPrefs.SetInt ("newsec", msec);
		PlayerPrefs.SetInt ("Date", day);
		PlayerPrefs.SetInt ("Month", month);
		PlayerPrefs.SetInt ("Year", year);

		// Update treats "false" as a wait in progress and checks the deadline each frame.
		test = "false";
		PlayerPrefs.SetString ("test", test);
		yield return new WaitForSeconds (0.1f);
	}

	void timecompleted ()
	{
		// Resets the daily spin count once the wait has passed, the wheel's count too.
		PlayerPrefs.SetInt("SpinCount",0);
		Spinit.spincount = 0;
		// Setting test to "true" stops the checks in Update. This value is not written to
		// PlayerPrefs here.
		test = "true";
	}
}
