/*
 * Spawns the playable dots under a background object at start, attaches collision and optional
 * particle behaviour to each, and, while the pointer is held, moves every dot to a height derived
 * from the pointer's y. Start creates the dots first so that the later passes over bgObject's
 * children (colliders, particle emission, ticks) find them. Those passes walk bgObject's children
 * by index, so they reach every child it holds. EnableMe finishes setup for play: it marks the
 * game started, labels the dots and hands the current level to the win-condition logic, loading
 * scene 1 if that throws.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DotsPlacementScript : MonoBehaviour {

	bool moveY;
	Touch touch;
	Vector3 lastPosition;
	float iniY;
	float gameY;
	public GameObject bgObject;

	float currentPos;
	int count;
	float iniTouchY;

	float xAxis=0;
	float Ypos=0;
	float yOffsetValue=0;
	float itemWidth;
	Vector3 temp;
	float objectYpos;
	
	int touchcount;
	

	/// <summary>
	/// Set in Start, so when more than one instance starts, the last one to start is the one
	/// stored.
	/// </summary>
	public static DotsPlacementScript Instance;
	
	float currentfingerY;
	float horizaontalLimit;
	float horizontalLimitValueIni;

	void Start()
	{
		Instance=this;

		yOffsetValue=SliderControlHorizontal.vOffselt;
		
		// All three start at half the horizontal offset; horizaontalLimit is the divisor MoveDots
		// uses to turn screen y into world y.
		horizaontalLimit = horizontalLimitValueIni = xAxis=(SliderControlHorizontal.hOffselt)/2f;
		
		InstantiateDots (SliderControlHorizontal.TapDots);
		
		// Emission is switched on one second later by Invoke, which looks the method up by name,
		// so Enable must keep that name.
		if(SliderControlHorizontal.UseParticles)
			Invoke("Enable",1f);
	
		//this will attach ColliderDetection script to all the dots
		SetColliders ();
		
	}

	void InstantiateDots(int dotscount)
	{
		for (int i=0; i<dotscount; i++) 
		{
			// Each dot is a fresh copy of the Dot resource, named by its 1-based order, so the
			// third dot is named "3"; SetTicks later passes these names on.
			GameObject dot = (GameObject)Instantiate(Resources.Load("Dot"));
			
			dot.transform.parent=bgObject.transform;
			
			dot.name=(i+1).ToString();
		}
	}

	void Update () {
	
		//based on input it moves the dots vertical
		if(Input.GetMouseButtonDown(0))
			touchcount=0;
		// A press resets touchcount to 0 and only frames with the button up raise it, so during a
		// hold it stays 0 and the check below passes.
		if(Input.GetMouseButton(0))
		{
			if(touchcount==0)
			{
				// Dots move only when the pointer x, rounded to one decimal, differs from
				// SliderControlHorizontal.currentFingerPosX.
				if(Math.Round(SliderControlHorizontal.currentFingerPosX, 1) != Math.Round(Input.mousePosition.x, 1))
				{
					currentfingerY=Input.mousePosition.y;
					MoveDots();
				}

			}
		}
		else
		{
			touchcount++;
		}
		
	}
	
	void EnableMe()
	{
		GameManager.gameStarted=true;
		gameObject.GetComponent<levelCompleteScriptNSR>().enabled=true;
		if(GameManager.StoryLevel)
			tapParticleedit.obj.TapParticleEnable();

		SetTicks ();

		//to avoid unhandled exceptions
		try
		{
			// A throw here hides the slider and loads build scene 1 instead of continuing setup.
			WinningConditions.obj.SetConditions(MironoLevelParserXML.currentLevel);
			
		}
		catch(Exception e)
		{
			print("Error "+e);
			
			SliderControlHorizontal.mee.HideMe();
			//main menu
			Application.LoadLevel(1);
			
		}

		if(MironoLevelParserXML.currentLevel==1088)
		{
			showTutorial.obj.enableFakeSwipe();
		}
		else if(GameManager.testlevel==1088)
		{
			showTutorial.obj.enableFakeSwipe();
		}
		
		GameObject.FindWithTag("SLIDER").SetActive(true);
	}

	void MoveDots()
	{
		// Update sets currentfingerY to this same pointer y just before the call, so diff is 0
		// there and each dot's y becomes pointer y over horizaontalLimit: hOffselt 10 gives a
		// limit of 5, and pointer y 300 puts every dot at y 60, keeping x and setting z to 0.
		float diff=(currentfingerY-Input.mousePosition.y)/horizaontalLimit;
		int count = bgObject.transform.childCount;
		
		for(int i=0; i< count ; i++)
		{
			temp=Vector3.zero;
			temp.x=bgObject.transform.GetChild(i).position.x;
			temp.y=diff+(Input.mousePosition.y/horizaontalLimit);
			bgObject.transform.GetChild(i).position=temp;
		}
	}

	void SetTicks()
	{
		List<string> list=new List<string>();
		
		for (int i=0; i < bgObject.transform.childCount; i++) {
			
			//add all the numbers to a list and shuffle it
			list.Add((i + 1).ToString ());
			
		}
		
		list.Shuffle ();
		
		//set ticks and their numbres
		for (int i = 0; i < bgObject.transform.childCount; i++) 
		{
			if (i % 1 == 0) 
			{
				// Shows the sprite on each dot's first child and gives its iMeshSample the dot's
				// own name, then registers the dot's index with WinningConditions.
				bgObject.transform.GetChild (i).GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;
				bgObject.transform.GetChild (i).GetChild(0).GetComponent<iMeshSample>().SetName(bgObject.transform.GetChild (i).name);
			
				WinningConditions.obj.SetTarget(i);
			}
		}
	}

	void SetColliders()
	{
		for(int i=0;i<bgObject.transform.childCount ; i++)
		{
			bgObject.transform.GetChild(i).gameObject.AddComponent(typeof(ColliderDetection));
		}
	}

	void Enable()
	{
		for(int i=0; i < bgObject.transform.childCount; i++)
		{
			bgObject.transform.GetChild(i).GetChild(0).GetComponent<ParticleSystem>().enableEmission=true;
		}
		
	
	}
}
