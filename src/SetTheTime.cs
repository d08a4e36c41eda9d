/*
 * Runs one round after another of a clock-setting exercise. RandomTime picks a target time from
 * the level and clock mode and shows it as text. The player turns the hands and presses Solve.
 * CheckIfWin reads the hour hand's angle, compares it with the target, and updates the session
 * counts, the saved per-level counts and the star progress. Five stars trigger GetAnimal, which
 * reveals a random aquarium collectable and then loads the aquarium scene. After every answer,
 * Restart waits two seconds, rolls a new time and zeroes the hands together with the static drag
 * state kept by MoveHandsOnMouseDown.
 */
using UnityEngine;
using System;
using System.Linq;

public class SetTheTime : MonoBehaviour {
	/// <summary>
	/// Name of the collider hit on mouse down. Mouse up reads it again, so an action fires only
	/// when the press and the release land on the same object.
	/// </summary>
	string clickedOn = string.Empty;
	/// <summary>
	/// Original material of the pressed button. AnimateButton stores it on press (mode 1) and
	/// restores it on release (mode 2), so each press must be followed by its release before
	/// another press.
	/// </summary>
	private Material save;
	private Vector3 scaleSave;
	private float addAngle = 0.5f;

	GameObject bearEyes;
	GameObject sunRays;

	GameObject clockBackground, clockHour, clockMinute, srafClock;
	GameObject textCorrect, textIncorrect;
	GameObject textTimeNumber;
	GameObject star1, star2, star3, star4, star5;

	GameObject buttonSolve;

	/// <summary>
	/// Target meridiem: 0 is AM and 1 is PM. RandomTime sets it, and CheckIfWin uses it in clock
	/// modes 2 and 3 to pick which half of the sky rotation counts as correct.
	/// </summary>
	bool sunUp;

	/// <summary>
	/// Mirrors the saved "SET_THE_TIME_STARS" value. It goes up by one for every third correct
	/// answer in a session and drops back to 0 in GetAnimal once it reaches 5.
	/// </summary>
	int starCountSetTheTime;
	/// <summary>
	/// Target hour and minute, written by RandomTime and read by CheckIfWin.
	/// </summary>
	int hFinal, mFinal;
	/// <summary>
	/// Session-only tallies shown in the score texts. They start at 0 on every scene load, unlike
	/// the per-level PlayerPrefs counters.
	/// </summary>
	int correct = 0;
	int incorrect = 0;

	GameObject minuteHand, hourHand, Sun, Moon, oblaci;
	Vector3 mouseClickPos;
	float angle; 
	float a1; 
	float a2; 
	float handRot;
	float angleHour;
	
	string objekatKliknut;
	
	int AM_PM = 0;

	GameObject AjkulaHolder, Alge, DelfinHolder, KamenDesno, KamenLevo, KitHolder, KornjacaHolder, KrabaHolder, MeduzaHolder, MorskiKonjicHolder, OktopusHolder, TraveDesno, TraveLevo, ZvezdaHolder, AllCollectablesHolder;

	void Awake() {
		// Hides the banner and turns off multitouch, so only one pointer drives the hands and
		// buttons.
		ZenvirixCMS.Instance.HideBanner();

		Input.multiTouchEnabled = false;
		
		Sun = GameObject.Find("Sun");
		Moon = GameObject.Find("Moon");
		
		minuteHand = GameObject.Find("Minute");
		hourHand = GameObject.Find ("Hour");
		oblaci = GameObject.Find ("BackgroundProzor");

		clockBackground = GameObject.Find("Clock");

		// Hour and Minute objects are found here before SetSelectedClock runs, because that method
		// swaps their sprites.
		clockHour = GameObject.Find("Hour");
		clockMinute = GameObject.Find("Minute");

		srafClock = GameObject.Find("SrafClock");
		
		buttonSolve = GameObject.Find ("ButtonSolve");

		// Pins the back button 0.7 world units in from the top-left corner of the camera view.
		GameObject.Find("ButtonBack").GetComponent<Transform>().position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.zero).x + 0.7f, Camera.main.ViewportToWorldPoint(Vector3.one).y - 0.7f, -1f);
		
		// Places the clock so that its left edge sits one world unit in from the left edge of the
		// view, vertically centred.
		clockBackground.GetComponent<Transform>().position = new Vector3 ((Camera.main.ViewportToWorldPoint(Vector3.zero).x + clockBackground.renderer.bounds.size.x / 2) + 1, 0, 0); 
		
		SetSelectedClock(GeneralManager.selectedClock);
		
		textCorrect = GameObject.Find("TextCorrect");
		textIncorrect = GameObject.Find("TextIncorrect");
		
		textCorrect.GetComponent<TextMesh>().text = "0";
		textIncorrect.GetComponent<TextMesh>().text = "0";
		
		textTimeNumber = GameObject.Find ("TextTimeNumber");
		
		AjkulaHolder = GameObject.Find("AjkulaHolder");
		Alge = GameObject.Find("MorskaTrava3");
		DelfinHolder = GameObject.Find("DelfinHolder");
		KamenDesno= GameObject.Find("KamenjeDesno");
		KamenLevo = GameObject.Find("KamenjeLevo");
		KitHolder = GameObject.Find("KitHolder");
		KornjacaHolder = GameObject.Find("KornjacaHolder");
		KrabaHolder = GameObject.Find("KrabaHolder");
		MeduzaHolder = GameObject.Find("MeduzaHolder");
		MorskiKonjicHolder = GameObject.Find("MorskiKonjicHolder");
		OktopusHolder = GameObject.Find("OktopusHolder");
		TraveDesno = GameObject.Find("MorskaTrava1");
		TraveLevo = GameObject.Find("MorskaTrava2");
		ZvezdaHolder = GameObject.Find("MorskaTrava4");
		AllCollectablesHolder = GameObject.Find("AllCollectablesHolder");

		starCountSetTheTime = PlayerPrefs.GetInt("SET_THE_TIME_STARS", 0);
		
		star1 = GameObject.Find("Star1");
		star2 = GameObject.Find("Star2");
		star3 = GameObject.Find("Star3");
		star4 = GameObject.Find("Star4");
		star5 = GameObject.Find("Star5");

		// Re-shows the stars already saved, in order from Star1 to Star(count).
		for (int i = 1; i <= starCountSetTheTime; i++) {
			GameObject.Find("Star" + i).GetComponent<SpriteRenderer>().enabled = true;
		}
		// Five stars saved by a visit that ended before their reward are paid out now.
		Invoke("GetAnimal", 0.7f);
		
		//na pocetku igrice poziva ovu metodu da bi nam random generisala vreme koje treba da setujemo 
		RandomTime();

	}
	
	void Start() {
	}
	
	/// <summary>
	/// Gives press feedback. Mode 1 shrinks the button to 80% and assigns a new material copy whose
	/// RGB is lowered by 0.2. Any other mode restores the saved scale, destroys that copy and puts
	/// back the saved material. Objects named "PlayerName" are left untouched.
	/// </summary>
	void AnimateButton(GameObject btn, int Onoff){
		
		if(btn.name != "PlayerName"){
			if(Onoff == 1)
			{
				
				scaleSave = btn.transform.localScale;
				btn.transform.localScale = scaleSave*0.8f;
				
				// The original material is kept before the darkened copy is assigned, because
				// sharedMaterial is replaced rather than edited.
				save = btn.renderer.sharedMaterial;
				
				Material temp = new Material(btn.renderer.sharedMaterial);
				temp.color = new Color(save.color.r-0.2f, save.color.g-0.2f, save.color.b-0.2f, save.color.a);
				btn.renderer.sharedMaterial = temp;
			}
			else
			{
				btn.transform.localScale = scaleSave;
				Destroy(btn.renderer.sharedMaterial);
				btn.renderer.sharedMaterial = save;
			}
		}
	}
	
	/// <summary>
	/// Casts from the main camera through the given screen point and returns the name of the first
	/// collider hit within 500 units, or an empty string on a miss. Update compares names rather
	/// than objects.
	/// </summary>
	string RaycastFunct(Vector3 v){
		Ray r = GameObject.Find("Main Camera").camera.ScreenPointToRay (v+ Vector3.forward * 10f);
		RaycastHit hit;
		if(Physics.Raycast (r, out hit, 500)){
			return hit.transform.name;
		}
		return string.Empty;
	}

	void Update() {

		/********************FUNKCIONALNOST KEJBORDA I MISA ZA OVU SCENU*********************/
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape leaves the scene the same way ButtonBack does: a click sound, the CMS back
			// action, then the Loading scene with loadBackScene 1 and loadScene 3.
			GeneralManager.ClickPlay();
			PrikazReklama();
			GeneralManager.loadBackScene = 1;
			GeneralManager.loadScene = 3;
			Application.LoadLevel("Loading");
			
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			clickedOn = RaycastFunct(Input.mousePosition);
			
			// The Solve button, the two hands and TestObject get no shrink-and-darken feedback.
			// Solve swaps sprites instead, and the hands are turned by dragging.
			if(clickedOn != string.Empty && clickedOn != "ButtonSolve" && clickedOn != "Hour" && clickedOn != "Minute" && clickedOn != "TestObject")
			{	
				AnimateButton (GameObject.Find (clickedOn),1);
			}

			string hitObject = RaycastFunct(Input.mousePosition);

			if(hitObject == "ButtonSolve") 
			{
				buttonSolve.GetComponent <SpriteRenderer>().sprite = GameObject.Find("ButtonSolveSel").GetComponent<SpriteRenderer>().sprite;
			}

		}
		
		if(Input.GetMouseButtonUp(0))
		{
			if(clickedOn != string.Empty && clickedOn != "ButtonSolve" && clickedOn != "Hour" && clickedOn != "Minute" && clickedOn != "TestObject")
			{	
				AnimateButton (GameObject.Find (clickedOn),2);
			}
			
			string hitObject = RaycastFunct(Input.mousePosition);

			// A release counts only on the object that was pressed, so dragging off a button
			// cancels it.
			if(hitObject == clickedOn)
			{	
				if(hitObject == "ButtonSolve")
				{
					GeneralManager.ClickPlay();
					// Shows the pressed-state sprite and scores the current hand position at once.
					buttonSolve.GetComponent <SpriteRenderer>().sprite = GameObject.Find("ButtonSolveD").GetComponent<SpriteRenderer>().sprite;
					CheckIfWin();
				}
				if(hitObject == "ButtonBack")
				{	
					GeneralManager.ClickPlay();
					PrikazReklama();

					Debug.Log("ButtonBack");
					GeneralManager.loadBackScene = 1;
					GeneralManager.loadScene = 3;
					Application.LoadLevel("Loading");
				}	
				
			}
		}

		
	}
	
	/// <summary>
	/// Rolls the target time. Level 1 gives whole hours. Level 2 gives :00 or :30, level 3 gives
	/// quarters, level 4 gives multiples of 5 up to 55, and level 5 gives any minute from 0 to 59.
	/// Hours come from 1 to 12. Both Random.Range calls exclude the upper bound.
	/// </summary>
	void RandomTime() {
		int minute = 0;

		if (GeneralManager.levelSettings == 1) {
			hFinal = UnityEngine.Random.Range(1, 13);
			mFinal = 0; 

		} else if (GeneralManager.levelSettings == 2) {
			hFinal = UnityEngine.Random.Range(1, 13);	
			minute = UnityEngine.Random.Range(0,2);
			mFinal = 30 * minute;

		} else if (GeneralManager.levelSettings == 3) {
			hFinal = UnityEngine.Random.Range(1, 13);	
			minute = UnityEngine.Random.Range(0,4);
			mFinal = 15 * minute;

		} else if (GeneralManager.levelSettings == 4) {
			hFinal = UnityEngine.Random.Range(1, 13);	
			minute = UnityEngine.Random.Range(0,12);
			mFinal = 5 * minute;

		} else if (GeneralManager.levelSettings == 5) {
			hFinal = UnityEngine.Random.Range(1, 13);
			mFinal = UnityEngine.Random.Range(0,60);
		}

		AM_PM = UnityEngine.Random.Range(0,2);

		// In 24-hour mode (clockSettings 2) a PM roll shifts the hour into 13–24, so that 3 PM
		// becomes 15.
		if (GeneralManager.clockSettings == 2 && AM_PM == 1) {
			hFinal = hFinal + 12;
		}

		// An hour of 12 or 24 is turned into 11 or 23 before display and scoring, so the target is
		// never hour 12 or 24.
		if (hFinal == 12 || hFinal == 24) {
			hFinal = hFinal - 1;
		}

		string hr; 
		
		// Pads to two digits. For example, hFinal 7 and mFinal 5 display as "07 : 05".
		if(hFinal < 10) 
			hr = "0" + hFinal.ToString();
		else if (hFinal == 24)
			hr = "00";
		else 
			hr = hFinal.ToString();
		
		string min; 

		if(mFinal < 10) 
			min = "0" + mFinal.ToString();
		else
			min = mFinal.ToString();
		
		// Only clock mode 3 shows the AM/PM suffix. Mode 2 shows the 13–23 hour instead.
		if (GeneralManager.clockSettings == 3) {
			if(AM_PM == 0) {
				textTimeNumber.GetComponent<TextMesh>().text = hr + " : " + min + " AM";
			} else {
				textTimeNumber.GetComponent<TextMesh>().text = hr + " : " + min + " PM";
			}
			
		} else {
			textTimeNumber.GetComponent<TextMesh>().text = hr + " : " + min;
		}		

		Debug.Log ("Vreme AM/PM =  " + AM_PM + ", hFinal = " + hFinal + ", mFinal = " + mFinal);

	}

	/// <summary>
	/// Scores the answer from the hour hand alone. a1 turns the hand's z rotation into a clockwise
	/// angle from twelve. a2 is the expected angle: 30 degrees per hour plus half a degree per
	/// minute, in integer arithmetic. For 3:30, a2 = 90 + 15 = 105. The answer wins only if a1 is
	/// within 0.5 degrees of a2.
	/// </summary>
	void CheckIfWin() {
		float a1; 
		float a2; 
		bool win = false;
		a1 = (360 - hourHand.transform.localRotation.eulerAngles.z);
		a2 = (hFinal * 30 + mFinal * 6/12);
		
		/*******************************CLASSIC 12 HOUR STATE CHECK *****************************************/

		if (GeneralManager.clockSettings == 1) {
			if (a1 >= a2 - 0.5f && a1 <= a2 + 0.5f) 
				win = true;
			else 
				win = false;
			
			Debug.Log (360 - hourHand.transform.localRotation.eulerAngles.z + " == " + (hFinal * 30 + mFinal * 6/12));

/*******************************24 HOUR STATE CHECK *****************************************/		
		} else if (GeneralManager.clockSettings == 2) {
			// In 24-hour mode the sky rotation (oblaci) must also match. AM needs 180 ≤ z < 360
			// and PM needs 0 ≤ z < 180. a2 reduces the hour modulo 12, so 15:00 expects 90
			// degrees.
			float handRot = oblaci.transform.localRotation.eulerAngles.z;
			
			a2 = (hFinal % 12 * 30 + mFinal * 6/12);
			
			if ( AM_PM == 0) {

				if(handRot >= 180 && handRot < 360 ) { 
					if (a1 >= a2 - 0.5f && a1 <= a2 + 0.5f) {
						win = true;	
						Debug.Log ("PROLAZ 1");
					}else {
						win = false;
						Debug.Log ("PROLAZ 2");
					}
				}else {
					win = false;	
					Debug.Log ("PROLAZ 3");
				}
			} else {
				if(handRot >= 0 && handRot < 180 ) { 
					
					if (a1 >= a2 - 0.5f && a1 <= a2 + 0.5f){
						win = true;
						Debug.Log ("PROLAZ 4");
					} else {
						win = false;	
						Debug.Log ("PROLAZ 5");
					}
					
				}else {
					win = false;	
					Debug.Log ("PROLAZ 6");
				}
			}
		} 

	/********************** ODNOSI SE NA AM/PM MOD *****************************/

		else if (GeneralManager.clockSettings == 3) {
			float rotation = oblaci.transform.localRotation.eulerAngles.z;
			// Mode 3 keeps hours 1–11, so no modulo is needed. It uses the same day and night
			// halves as mode 2.
			a2 = (hFinal * 30 + mFinal * 6/12);
			
			if ( AM_PM == 0) {
				
				if(rotation >= 180 && rotation < 360 ) { 
					if (a1 >= a2 - 0.5f && a1 <= a2 + 0.5f) {
						win = true;	
					}else {
						win = false;
					}
				}else {
					win = false;	
				}
			} else {
				if(rotation >= 0 && rotation < 180 ) { 
					
					if (a1 >= a2 - 0.5f && a1 <= a2 + 0.5f){
						win = true;
					} else {
						win = false;	
					}
					
				}else {
					win = false;	
				}
			}
		}


		
		if(win)
		{
			Debug.Log("POGODAK!!!!!!!");
			correct++;		
			// Adds to the per-level correct counter and saves it under "SetTime<level>Correct".
			// The level comes from GeneralManager.levelSettings, 1 to 5.
			switch(GeneralManager.levelSettings) {
			case 1 : 
				GeneralManager.scoreSetTimelvl1Correct++;
				PlayerPrefs.SetInt ("SetTime1Correct" , GeneralManager.scoreSetTimelvl1Correct);
				break;
			case 2 : 
				GeneralManager.scoreSetTimelvl2Correct++;
				PlayerPrefs.SetInt ("SetTime2Correct" , GeneralManager.scoreSetTimelvl2Correct);
				break;
			case 3 : 
				GeneralManager.scoreSetTimelvl3Correct++;
				PlayerPrefs.SetInt ("SetTime3Correct" , GeneralManager.scoreSetTimelvl3Correct);
				break;
			case 4 : 
				GeneralManager.scoreSetTimelvl4Correct++;
				PlayerPrefs.SetInt ("SetTime4Correct" , GeneralManager.scoreSetTimelvl4Correct);
				break;
			case 5 : 
				GeneralManager.scoreSetTimelvl5Correct++;
				PlayerPrefs.SetInt ("SetTime5Correct" , GeneralManager.scoreSetTimelvl5Correct);
				break;
			}

			GeneralManager.CorrectAnswerPlay();

			PlayerPrefs.Save ();

			textCorrect.GetComponent<TextMesh>().text = correct.ToString();
			
			//na svaka tri pogotka dobija zvezdicu, posle 5 zvezdica dobija nek novi objekat
			if (correct % 3 == 0) {
				starCountSetTheTime++;
				PlayerPrefs.SetInt("SET_THE_TIME_STARS", starCountSetTheTime);
				PlayerPrefs.Save();
				
				for(int i = 1; i <= 5; i++) {
					GameObject.Find("Star"+ i.ToString()).GetComponent<SpriteRenderer>().enabled = false;
				}
				
				for(int i = 1; i <= starCountSetTheTime; i++) {
					GameObject.Find("Star"+ i.ToString()).GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find("Star"+ i.ToString()).GetComponent<Animation>().Play("ZvezdicaScore");
				}
				
				Invoke("GetAnimal", 0.7f);
			}
			
		} else {
			Debug.Log("PROMASAJ......");
			incorrect++;
			// Mirrors the correct branch, saving under "SetTime<level>Wrong".
			switch(GeneralManager.levelSettings) {
			case 1 : 
				GeneralManager.scoreSetTimelvl1Wrong++;
				PlayerPrefs.SetInt ("SetTime1Wrong" , GeneralManager.scoreSetTimelvl1Wrong);
				Debug.Log (GeneralManager.scoreSetTimelvl1Correct + "/" + GeneralManager.scoreSetTimelvl1Wrong);
				break;
			case 2 : 
				GeneralManager.scoreSetTimelvl2Wrong++;
				PlayerPrefs.SetInt ("SetTime2Wrong" , GeneralManager.scoreSetTimelvl2Wrong);
				Debug.Log (GeneralManager.scoreSetTimelvl2Correct + "/" + GeneralManager.scoreSetTimelvl2Wrong);
				break;
			case 3 : 
				GeneralManager.scoreSetTimelvl3Wrong++;
				PlayerPrefs.SetInt ("SetTime3Wrong" , GeneralManager.scoreSetTimelvl3Wrong);
				Debug.Log (GeneralManager.scoreSetTimelvl3Correct + "/" + GeneralManager.scoreSetTimelvl3Wrong);
				break;
			case 4 : 
				GeneralManager.scoreSetTimelvl4Wrong++;
				PlayerPrefs.SetInt ("SetTime4Wrong" , GeneralManager.scoreSetTimelvl4Wrong);
				Debug.Log (GeneralManager.scoreSetTimelvl4Correct + "/" + GeneralManager.scoreSetTimelvl4Wrong);
				break;
			case 5 : 
				GeneralManager.scoreSetTimelvl5Wrong++;
				PlayerPrefs.SetInt ("SetTime5Wrong" , GeneralManager.scoreSetTimelvl5Wrong);
				Debug.Log (GeneralManager.scoreSetTimelvl5Correct + "/" + GeneralManager.scoreSetTimelvl5Wrong);
				break;
			}

			GeneralManager.IncorrectAnswerPlay();

			PlayerPrefs.Save ();

			textIncorrect.GetComponent<TextMesh>().text = incorrect.ToString();
		}

		if (win) {
			GameObject.Find ("TextCorrect").GetComponent<Animation>().Play("numberAnimation");
		}else {
			GameObject.Find ("TextIncorrect").GetComponent<Animation>().Play("numberAnimation");
		}
		
		win = false;

		// Turns off the Solve collider until Restart turns it back on two seconds later, so one
		// position cannot be scored twice.
		GameObject.Find("ButtonSolve").GetComponent<BoxCollider>().enabled = false;
		Invoke ("Restart", 2f);
	}

	/// <summary>
	/// Pays out only when exactly five stars are held. It zeroes and saves the count, hides every
	/// star, and opens the reward box 0.5 s later.
	/// </summary>
	void GetAnimal () {
		if (starCountSetTheTime == 5) {
			Debug.Log("Dobili ste zivotinju!");
			starCountSetTheTime = 0;
			PlayerPrefs.SetInt("SET_THE_TIME_STARS", 0);
			PlayerPrefs.Save();
			
			for(int i = 1; i <= 5; i++) {
				GameObject.Find("Star"+ i.ToString()).GetComponent<SpriteRenderer>().enabled = false;
			}

			Invoke ("GeAnimalForInvoke", 0.5f);
		}
	}

	/// <summary>
	/// Starts a new round. It rolls a fresh target and returns both hands and the sky to zero
	/// rotation. It also zeroes the static angle and rotation state in MoveHandsOnMouseDown, so the
	/// next drag does not continue the old one. The Sun is placed at pos1 and the Moon at the
	/// mirrored height.
	/// </summary>
	void Restart() {
		RandomTime ();
		hourHand.GetComponent<Transform>().localRotation = Quaternion.Euler(0, 0, 0);
		minuteHand.GetComponent<Transform>().localRotation = Quaternion.Euler(0, 0, 0);
		
		MoveHandsOnMouseDown.TOTAL_ROTATION = 0f;
		MoveHandsOnMouseDown.angle = 0f;
		MoveHandsOnMouseDown.angleHour = 0f;
		MoveHandsOnMouseDown.lastAngle = 0f;
		MoveHandsOnMouseDown.hourHelpAngle = 0f;
		MoveHandsOnMouseDown.fullRotations = 0f;
		MoveHandsOnMouseDown.mhelpLast = 0f;

		Sun.transform.localPosition = new Vector3(Sun.transform.localPosition.x, MoveHandsOnMouseDown.pos1, Sun.transform.localPosition.z);
		Moon.transform.localPosition = new Vector3(Moon.transform.localPosition.x, -MoveHandsOnMouseDown.pos1, Moon.transform.localPosition.z);
		
		oblaci.GetComponent<Transform>().localRotation = Quaternion.Euler(0, 0, 0);
		
		GameObject.Find("ButtonSolve").GetComponent<BoxCollider>().enabled = true;
	}


	/// <summary>
	/// Copies the sprites of the template objects named with the clock number, for example "Hour3"
	/// and "Clock3", onto the live clock parts, then saves the choice as "SelectedClock". Clocks 4
	/// and 1 also get a cloned decoration parented to Clock. Its local position is set after
	/// parenting, so the spawn position given to Instantiate is replaced.
	/// </summary>
	void SetSelectedClock(int clockNumber) {

		clockHour.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Hour" + clockNumber).GetComponent<SpriteRenderer>().sprite;	
		clockBackground.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Clock" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		clockMinute.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Minute" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		srafClock.GetComponent<SpriteRenderer>().sprite = GameObject.Find("SrafClock" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		GeneralManager.selectedClock = clockNumber;
		PlayerPrefs.SetInt("SelectedClock", clockNumber);
		PlayerPrefs.Save();

		if (clockNumber == 4) {
			bearEyes = (GameObject)Instantiate(GameObject.Find ("HolderBearEyes"), new Vector3(-5.3f, 3.18f, -0.2f), transform.rotation);
			bearEyes.transform.parent = GameObject.Find ("Clock").transform; 
			bearEyes.transform.localScale = new Vector3(1,1,1);
			bearEyes.transform.localPosition = new Vector3 (0, -0.67f, -0.2f);
		}
		if (clockNumber == 1) {
			sunRays = (GameObject)Instantiate(GameObject.Find ("Clock1Dole"), new Vector3(-5.3f, 3.18f, -0.2f), transform.rotation);
			sunRays.transform.parent = GameObject.Find ("Clock").transform; 
			sunRays.transform.localScale = new Vector3(1,1,1);
			sunRays.transform.localPosition = new Vector3 (0, 0, 0.02f);
		}
	}

	/// <summary>
	/// Shows the reward box. While some collectable entry is 0, it draws indices from 0 to 13 until
	/// it reaches one not marked 1, then reveals it through ShowCollectable. If no entry is 0, it
	/// shows the all-collected holder instead. The box hides at 2.5 s and the aquarium scene loads
	/// at 3 s.
	/// </summary>
	void GeAnimalForInvoke() {
		GameObject.Find("PopUpBackground").GetComponent<Animation>().Play("BoxZaZivotinjeShow");
		
		if(GeneralManager.AquariumCollectables.Contains(0)) {
			Debug.Log("IMAAAAAAAAAAAA");
			int randVal = UnityEngine.Random.Range(0,14);
			while(GeneralManager.AquariumCollectables[randVal] == 1){
				randVal = UnityEngine.Random.Range(0,14);
			}
			ShowCollectable(randVal);
		}else {
			Debug.Log("Nema vise collectables");
			AllCollectablesHolder.transform.position = new Vector3(0, 0, AllCollectablesHolder.transform.position.z);
		}

		Invoke("BoxFadeOut", 2.5f);
		Invoke("GoToAquarium", 3f);
	}

	/// <summary>
	/// Loads the aquarium scene directly, with loadScene set to 1 and no Loading scene in between.
	/// </summary>
	void GoToAquarium() {
		GeneralManager.loadScene = 1;
		Application.LoadLevel("Akvarijum");
	}

	/// <summary>
	/// Hides the reward box and moves every collectable holder back to (-16, 0, -8), where they
	/// started before being revealed.
	/// </summary>
	void BoxFadeOut() {
		GameObject.Find ("PopUpBackground").GetComponent<Animation>().Play("BoxZaZivotinjeHide");

		AjkulaHolder.transform.position = new Vector3(-16f, 0, -8);
		Alge.transform.position = new Vector3(-16f, 0, -8);
		DelfinHolder.transform.position = new Vector3(-16f, 0, -8);
		KamenDesno.transform.position = new Vector3(-16f, 0, -8);
		KamenLevo.transform.position = new Vector3(-16f, 0, -8);
		KitHolder.transform.position = new Vector3(-16f, 0, -8);
		KornjacaHolder.transform.position = new Vector3(-16f, 0, -8);
		KrabaHolder.transform.position = new Vector3(-16f, 0, -8);
		MeduzaHolder.transform.position = new Vector3(-16f, 0, -8);
		MorskiKonjicHolder.transform.position = new Vector3(-16f, 0, -8);
		OktopusHolder.transform.position = new Vector3(-16f, 0, -8);
		TraveDesno.transform.position = new Vector3(-16f, 0, -8);
		TraveLevo.transform.position = new Vector3(-16f, 0, -8);
		ZvezdaHolder.transform.position = new Vector3(-16f, 0, -8);
		AllCollectablesHolder.transform.position = new Vector3(-16f, 0, -8);
	}

	/// <summary>
	/// Unlocks collectable col (0–13). It sets the matching GeneralManager flag and PlayerPrefs key
	/// to 1, copies the flag into AquariumCollectables at the same index, and moves that holder to
	/// x = 0, y = 0 while keeping its z.
	/// </summary>
	void ShowCollectable (int col) {
		switch(col) {
		case 0 : 
			GeneralManager.otDelfin = 1;
			PlayerPrefs.SetInt("DELFIN", 1);
			GeneralManager.AquariumCollectables[0] = GeneralManager.otDelfin;
			DelfinHolder.transform.position = new Vector3(0, 0, DelfinHolder.transform.position.z);
			break;
		case 1 : 
			GeneralManager.otKit = 1;
			PlayerPrefs.SetInt("KIT", 1);
			GeneralManager.AquariumCollectables[1] = GeneralManager.otKit;
			KitHolder.transform.position = new Vector3(0, 0, KitHolder.transform.position.z);
			break;
		case 2 : 
			GeneralManager.otAjkula = 1;
			PlayerPrefs.SetInt("AJKULA", 1);
			GeneralManager.AquariumCollectables[2] = GeneralManager.otAjkula;
			AjkulaHolder.transform.position = new Vector3(0, 0, AjkulaHolder.transform.position.z);
			break;
		case 3 : 
			GeneralManager.otMeduza = 1;
			PlayerPrefs.SetInt("MEDUZA", 1);
			GeneralManager.AquariumCollectables[3] = GeneralManager.otMeduza;
			MeduzaHolder.transform.position = new Vector3(0, 0, MeduzaHolder.transform.position.z);
			break;
		case 4 : 
			GeneralManager.otKornjaca = 1;
			PlayerPrefs.SetInt("KORNJACA", 1);
			GeneralManager.AquariumCollectables[4] = GeneralManager.otKornjaca;
			KornjacaHolder.transform.position = new Vector3(0, 0, KornjacaHolder.transform.position.z);
			break;
		case 5 : 
			GeneralManager.otMorskiKonjic = 1;
			PlayerPrefs.SetInt("MORSKI_KONJIC", 1);
			GeneralManager.AquariumCollectables[5] = GeneralManager.otMorskiKonjic;
			MorskiKonjicHolder.transform.position = new Vector3(0, 0, MorskiKonjicHolder.transform.position.z);
			break;
		case 6 : 
			GeneralManager.otOktopus = 1;
			PlayerPrefs.SetInt("OKTOPUS", 1);
			GeneralManager.AquariumCollectables[6] = GeneralManager.otOktopus;
			OktopusHolder.transform.position = new Vector3(0, 0, OktopusHolder.transform.position.z);
			break;
		case 7 :
			GeneralManager.otKraba = 1;
			PlayerPrefs.SetInt("KRABA", 1);
			GeneralManager.AquariumCollectables[7] = GeneralManager.otKraba;
			KrabaHolder.transform.position = new Vector3(0, 0, KrabaHolder.transform.position.z);
			break;
		case 8 :
			GeneralManager.otZvezda = 1;
			PlayerPrefs.SetInt("ZVEZDA", 1);
			GeneralManager.AquariumCollectables[8] = GeneralManager.otZvezda;
			ZvezdaHolder.transform.position = new Vector3(0, 0, ZvezdaHolder.transform.position.z);
			break;
		case 9 :
			GeneralManager.otKamenLevo = 1;
			PlayerPrefs.SetInt("KAMEN_LEVO", 1);
			GeneralManager.AquariumCollectables[9] = GeneralManager.otKamenLevo;
			KamenLevo.transform.position = new Vector3(0, 0, KamenLevo.transform.position.z);
			break;
		case 10 :
			GeneralManager.otKamenDesno = 1;
			PlayerPrefs.SetInt("KAMEN_DESNO", 1);
			GeneralManager.AquariumCollectables[10] = GeneralManager.otKamenDesno;
			KamenDesno.transform.position = new Vector3(0, 0, KamenDesno.transform.position.z);
			break;
		case 11 :
			GeneralManager.otTraveLevo = 1;
			PlayerPrefs.SetInt("TRAVE_LEVO", 1);
			GeneralManager.AquariumCollectables[11] = GeneralManager.otTraveLevo;
			TraveLevo.transform.position = new Vector3(0, 0, TraveLevo.transform.position.z);
			break;
		case 12 :
			GeneralManager.otTraveDesno = 1;
			PlayerPrefs.SetInt("TRAVE_DESNO", 1);
			GeneralManager.AquariumCollectables[12] = GeneralManager.otTraveDesno;
			TraveDesno.transform.position = new Vector3(0, 0, TraveDesno.transform.position.z);
			break;
		case 13 :
			GeneralManager.otAlge = 1;
			PlayerPrefs.SetInt("ALGE", 1);
			GeneralManager.AquariumCollectables[13] = GeneralManager.otAlge;
			Alge.transform.position = new Vector3(0, 0, Alge.transform.position.z);
			break;
		}

	}

	/// <summary>
	/// Starts the CMS "app_back" action. It is called on both exit paths, Escape and ButtonBack,
	/// before the Loading scene is requested.
	/// </summary>
	void PrikazReklama()
	{
		ZenvirixCMS.Instance.StartCMSAction("app_back");

	}

}
