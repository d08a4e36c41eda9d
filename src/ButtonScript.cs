/*
 * Drives a Unity main-menu screen. Each frame it turns two clock hands to the system time, handles
 * the Escape key, and turns mouse presses and releases into button actions by raycasting under the
 * pointer and matching the name of the object hit. Awake looks up the scene objects by name once,
 * fills the settings and statistics tables from GeneralManager's static values and applies the
 * saved clock face. A press shrinks and darkens the hit object through AnimateButton, the release
 * restores it, and an action fires only when press and release land on the same object. Delayed
 * steps run through Invoke by method name, so SetBack, PlayButton and SetSelectedClockForInvoke
 * must keep their names.
 */
using UnityEngine;
using System;

public class ButtonScript : MonoBehaviour {

	GameObject Lamp;
	GameObject Stars;

	/// <summary>
	/// save and scaleSave hold the material and scale of the one button that is pressed right now.
	/// Every press overwrites them, so the release in AnimateButton restores whichever button was
	/// pressed last.
	/// </summary>
	private Material save;
	private Vector3 scaleSave;
	/// <summary>
	/// mPlayButtonP holds an untinted copy of the Play_P letter's material, taken on each press of
	/// HolderPlay. PlayButton puts it back on all four letters after the dark flash.
	/// </summary>
	private Material mPlayButtonP;
	private Material mPlayButtonL;
	private Material mPlayButtonA;
	private Material mPlayButtonY;

	private DateTime currentTime;

	GameObject clockBox;

	GameObject holderSettings;
	GameObject holderStatisticTable;

	GameObject SetLevel1Score;
	GameObject SetLevel2Score;
	GameObject SetLevel3Score;
	GameObject SetLevel4Score;
	GameObject SetLevel5Score;
	
	GameObject StopLevel1Score;
	GameObject StopLevel2Score;
	GameObject StopLevel3Score;
	GameObject StopLevel4Score;
	GameObject StopLevel5Score;

	GameObject holderCelaScena;

	GameObject diffButton1;
	GameObject diffButton2;
	GameObject diffButton3;
	GameObject diffButton4;
	GameObject diffButton5;

	GameObject clockButton1;
	GameObject clockButton2;
	GameObject clockButton3;

	GameObject settingsBeli;
	GameObject settingsZeleni;
	GameObject diffText1;
	GameObject diffText2;
	GameObject diffText3;
	GameObject diffText4;
	GameObject diffText5;
	GameObject clockText1;
	GameObject clockText2;
	GameObject clockText3;
	GameObject buttonMusic;
	GameObject buttonSound;

	GameObject clockBackground;
	GameObject clockHour;
	GameObject clockMinute;
	GameObject srafClock;

	/// <summary>
	/// bearEyes and sunRays hold the extra decoration cloned for clock 4 and clock 1.
	/// SetSelectedClock destroys both before it applies a new face.
	/// </summary>
	GameObject bearEyes;
	GameObject sunRays;

	/// <summary>
	/// gray and green are set in Awake. green marks the chosen difficulty or clock-mode option and
	/// gray marks the rest.
	/// </summary>
	private Color gray;
	private Color green;
	/// <summary>
	/// Name of the object hit by the last mouse press, or empty when nothing was hit. It is kept
	/// until the next press, and a release acts only when its own raycast returns this same name.
	/// </summary>
	private string clickedOn = string.Empty;

	/// <summary>
	/// Each flag is set where its panel's show clip is played and cleared where its hide clip is
	/// played. If a flag falls out of step with its animation, the next toggle plays the wrong
	/// clip.
	/// </summary>
	private bool settingsOn;
	private bool statsOn;
	private bool clockChange;
	private bool playClicked;
	private bool appExit;
	private bool lampOn;

	GameObject letterP;
	GameObject letterL;
	GameObject letterA;
	GameObject letterY;
	/// <summary>
	/// Clock face picked in the chooser, 1 to 4. It is kept in a field because Invoke cannot pass
	/// an argument to SetSelectedClockForInvoke.
	/// </summary>
	int SelectClock;

	GameObject RemoveAds;
	GameObject Restore;

	/// <summary>
	/// Onoff 1 is a press: the scale is saved and cut to 80 percent, so (1,1,1) becomes
	/// (0.8,0.8,0.8). A darkened copy of the material is also swapped in, with each color channel
	/// lowered by 0.2 and alpha kept, so (0.5,0.6,0.7) becomes (0.3,0.4,0.5). Any other value is a
	/// release that restores the saved scale and material. An object named PlayerName is left
	/// untouched either way.
	/// </summary>
	void AnimateButton (GameObject btn, int Onoff) 
	{
		if (btn.name != "PlayerName")
		{
			if (Onoff == 1)
			{
				scaleSave = btn.transform.localScale;
				btn.transform.localScale = scaleSave*0.8f;

				// The original is kept and a copy is tinted, because sharedMaterial is shared by
				// every renderer that uses it; tinting it in place would darken all of them.
				save = btn.renderer.sharedMaterial;
				Material m1 = new Material (btn.renderer.sharedMaterial);
				m1.color = new Color (save.color.r - 0.2f, save.color.g - 0.2f, save.color.b - 0.2f, save.color.a);
				btn.renderer.sharedMaterial = m1;
			}
			else 
			{
				btn.transform.localScale = scaleSave;
				// At this point sharedMaterial is still the tinted copy, so it is destroyed before
				// the saved original is reassigned. Swapping these two lines would destroy the
				// original instead.
				Destroy (btn.renderer.sharedMaterial);
				btn.renderer.sharedMaterial = save;
			}
		} 
	}
	//settings all DECLARE END-----------------------------------------------------------------------------------------------	
	
	string RaycastFunct (Vector3 v) 
	{
		// Casts a ray from the camera named "Main Camera" through screen point v and returns the
		// name of the first collider hit within 500 units. It returns an empty string on a miss,
		// which Update treats as no object. The camera is looked up by name on every call.
		Ray r = GameObject.Find ("Main Camera").camera.ScreenPointToRay (v + Vector3.forward * 10);
		RaycastHit hit;
		if (Physics.Raycast (r, out hit, 500)) {
						return hit.transform.name;		
		}
				return string.Empty;

	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Awake runs before any Start, so the lookups here cache every object once. Each name must
	/// exist and be active at this moment, because GameObject.Find skips inactive objects, and
	/// later member calls on a null field would throw.
	/// </summary>
	void Awake () 
	{
		letterP = GameObject.Find ("Play_P");
		letterL = GameObject.Find ("Play_L");
		letterA = GameObject.Find ("Play_A");
		letterY = GameObject.Find ("Play_Y");
		
		clockBackground = GameObject.Find ("Clock");
		clockHour = GameObject.Find ("Hour");
		clockMinute = GameObject.Find ("Minute");
		srafClock = GameObject.Find ("SrafClock");
		
	
		clockBox = GameObject.Find ("ClocksBox");
		
	
		holderSettings = GameObject.Find ("HolderSettingsTable");
		holderStatisticTable = GameObject.Find ("HolderStatisticTable");	
		
	
		holderCelaScena = GameObject.Find ("HolderCelaScena");
		
		diffButton1 = GameObject.Find ("DifficultyButton1");
		diffButton2 = GameObject.Find ("DifficultyButton2");
		diffButton3 = GameObject.Find ("DifficultyButton3");
		diffButton4 = GameObject.Find ("DifficultyButton4");
		diffButton5 = GameObject.Find ("DifficultyButton5");
	
		clockButton1 = GameObject.Find ("ClockButton1");
		clockButton2 = GameObject.Find ("ClockButton2");
		clockButton3 = GameObject.Find ("ClockButton3");
		
		settingsBeli = GameObject.Find ("SettingsButtonBeli");
		settingsZeleni = GameObject.Find ("SettingsButtonZeleni");
		diffText1 = GameObject.Find ("DifficultyText1");
		diffText2 = GameObject.Find ("DifficultyText2");
		diffText3 = GameObject.Find ("DifficultyText3");
		diffText4 = GameObject.Find ("DifficultyText4");
		diffText5 = GameObject.Find ("DifficultyText5");
		clockText1 = GameObject.Find ("ClockText1");
		clockText2 = GameObject.Find ("ClockText2");
		clockText3 = GameObject.Find ("ClockText3");
		Lamp = GameObject.Find ("Upaljena_lampa");
		Stars = GameObject.Find ("Zvezdice_na_vrata");
		// Color32 channels are bytes from 0 to 255 and convert to Color by dividing by 255. gray
		// becomes about (0.30,0.30,0.30) and green about (0.01,0.58,0.58).
		gray = new Color32 (77, 76, 76, 255);
		green = new Color32 (2, 147, 147, 255);
		
	
		buttonMusic = GameObject.Find ("ButtonMusic");
		buttonSound = GameObject.Find ("ButtonSound");
		
		// The music and sound buttons copy their sprite from the template objects
		// ButtonMusicOn/Off and ButtonSoundOn/Off. Only a stored 1 counts as on, and with music
		// on, playback is also started here.
		if (GeneralManager.music == 1)
		{
			buttonMusic.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("ButtonMusicOn").GetComponent<SpriteRenderer>().sprite;

			GeneralManager.BackgroundMusicPlay ();
		}
		else 
		{
			buttonMusic.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("ButtonMusicOff").GetComponent<SpriteRenderer>().sprite;
		}
		if (GeneralManager.sound == 1)
		{
			buttonSound.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("ButtonSoundOn").GetComponent<SpriteRenderer>().sprite;
		}
		else 
		{
			buttonSound.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("ButtonSoundOff").GetComponent<SpriteRenderer>().sprite;
		}


		//Settings all end --------------------------------------------------------------------------------------------------	

		SetLevel1Score = GameObject.Find ("SetLevel1Score");
		SetLevel2Score = GameObject.Find ("SetLevel2Score");
		SetLevel3Score = GameObject.Find ("SetLevel3Score");
		SetLevel4Score = GameObject.Find ("SetLevel4Score");
		SetLevel5Score = GameObject.Find ("SetLevel5Score");
		StopLevel1Score = GameObject.Find ("StopLevel1Score");
		StopLevel2Score = GameObject.Find ("StopLevel2Score");
		StopLevel3Score = GameObject.Find ("StopLevel3Score");
		StopLevel4Score = GameObject.Find ("StopLevel4Score");
		StopLevel5Score = GameObject.Find ("StopLevel5Score");

		// RestorePurchase is always deactivated on entry. RemoveAds is deactivated only when the
		// saved ADS value is 0, and a missing key reads as the default 1, so the button shows on a
		// first run.
		RemoveAds = GameObject.Find ("RemoveAds");
		Restore = GameObject.Find ("RestorePurchase");
		Restore.SetActive (false);
		if(PlayerPrefs.GetInt("ADS",1)==0)
			RemoveAds.SetActive (false);
		
		// Each score line is the correct count, a slash, then the wrong count, so 7 correct and 2
		// wrong show as 7/2. The ButtonReset handler rebuilds the same texts after zeroing the
		// counts.
		SetLevel1Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl1Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl1Wrong.ToString();
		SetLevel2Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl2Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl2Wrong.ToString();
		SetLevel3Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl3Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl3Wrong.ToString();
		SetLevel4Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl4Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl4Wrong.ToString();
		SetLevel5Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl5Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl5Wrong.ToString();
		
		StopLevel1Score.GetComponent<TextMesh>().text = GeneralManager.scoreStopClocklvl1Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl1Wrong.ToString();
		StopLevel2Score.GetComponent<TextMesh>().text = GeneralManager.scoreStopClocklvl2Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl2Wrong.ToString();
		StopLevel3Score.GetComponent<TextMesh>().text = GeneralManager.scoreStopClocklvl3Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl3Wrong.ToString();
		StopLevel4Score.GetComponent<TextMesh>().text = GeneralManager.scoreStopClocklvl4Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl4Wrong.ToString();
		StopLevel5Score.GetComponent<TextMesh>().text = GeneralManager.scoreStopClocklvl5Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl5Wrong.ToString();
		
	
		// Applies the stored clock face. SetSelectedClock also writes that number back to
		// PlayerPrefs.
		SetSelectedClock (GeneralManager.selectedClock);
		Debug.Log ("Level Settings = " + GeneralManager.levelSettings);
		// Marks the stored difficulty. Button i gets the sprite of SettingsButtonZeleni and green
		// text, and every other button gets the sprite of SettingsButtonBeli and gray text. With
		// levelSettings 3, only button 3 is highlighted, and a value outside 1 to 5 leaves all
		// five gray.
		for (int i = 1; i <= 5; i++)
		{
			if (i == GeneralManager.levelSettings)
			{
				GameObject.Find ("DifficultyButton" + i).GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer> ().sprite;
				GameObject.Find ("DifficultyText" + i).GetComponent<TextMesh>().color = green;
			}
			else 
			{
				GameObject.Find ("DifficultyButton" + i).GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer> ().sprite;
				GameObject.Find ("DifficultyText" + i).GetComponent<TextMesh>().color = gray;
			}
		}
		// Same marking for the three clock-mode buttons, driven by GeneralManager.clockSettings.
		for (int i = 1; i <= 3; i++)
		{
			if (i == GeneralManager.clockSettings)
			{
				GameObject.Find ("ClockButton" + i).GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer> ().sprite;
				GameObject.Find ("ClockText" + i).GetComponent<TextMesh>().color = green;
			}
			else 
			{
				GameObject.Find ("ClockButton" + i).GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer> ().sprite;
				GameObject.Find ("ClockText" + i).GetComponent<TextMesh>().color = gray;
			}
		}
		// Asks the Instance singleton to show the placement named banner once the menu is set up.
		ZenvirixCMS.Instance.ShowBanner("banner");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Turns the hands around z by 30 degrees per hour and 6 per minute, negative so they run
		// clockwise for a camera looking down +z. At 15:45 the hour hand gets -450 degrees, the
		// same pose as -90 or three o'clock, and the minute hand gets -270, pointing at nine. The
		// hour hand only jumps when the hour changes.
		currentTime = System.DateTime.Now;
		clockHour.transform.localRotation = Quaternion.Euler (0, 0, currentTime.Hour * -30);
		clockMinute.transform.localRotation = Quaternion.Euler (0, 0, currentTime.Minute * -6);

		
		
		//Settings ALL-------------------------------------------------------------------------------------------------------
		//ugasi settings
		
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				// Unity reports the Android back key as Escape. Each press closes only the first
				// open layer, in this order: settings table, statistics table, clock picker, play
				// panel. With none open, it toggles the exit pop-up, showing it on one press and
				// hiding it on the next.
				if (settingsOn)
				{
					holderSettings.GetComponent<Animation>().Play ("SettingsTableHide");
					
					settingsOn = false;
				}
				else if (statsOn)
				{
					holderStatisticTable.GetComponent<Animation>().Play ("StatisticTableHide");
					statsOn = false;
				}
				else if (clockChange)
				{
					clockBox.GetComponent<Animation>().Play ("ChooseClockHide");
					clockChange = false;
				}
				else if (playClicked)
				{
					// Leaving the play panel resets mainScenePart to 0 and plays the slide-back
					// clip. The ButtonBack handler runs the same steps, so the two exits must be
					// kept alike.
					GeneralManager.mainScenePart = 0;
					holderCelaScena.GetComponent<Animation>().Play("PomeranjeMainNaLevo");
					GeneralManager.SwipeOutPlay ();
					GeneralManager.ClickPlay ();
					playClicked = false;
				}
				else if (!appExit)
				{
					GameObject.Find ("PopUpBackground").GetComponent<Animation>().Play ("BoxZaZivotinjeShow");
					appExit = true;
				}
				else if (appExit)
				{
					GameObject.Find ("PopUpBackground").GetComponent<Animation>().Play ("BoxZaZivotinjeHide");
					appExit = false;
					
				} 
				
			}
		
		// clicked and released are raycast results for this frame only, while clickedOn survives
		// from press to release.
		string clicked;
		string released;

		//--------------------------------------------------------------------------------------------------------------------
		if (Input.GetMouseButtonDown(0))
		{
			// The press target is recorded first, and the release compares against it.
			clickedOn = RaycastFunct (Input.mousePosition);
			// Objects in this list act on release or only catch taps, but must not shrink or
			// darken. The release uses the identical list, so AnimateButton's press and release
			// always pair up. GameObject.Find looks the object up again by name, so the hit
			// object's name must be unique for the right one to animate.
			if (clickedOn != string.Empty && clickedOn != "Zvezdice_na_vrata"
			    && clickedOn != "Upaljena_lampa"
			    && clickedOn != "PopUpBackground"
			    && clickedOn != "HolderMoreApps"
				&& clickedOn != "HolderPlay"
				&& clickedOn != "HolderSettings"
				&& clickedOn != "HolderStatistic"
				&& clickedOn != "DelfinHolder"
				&& clickedOn != "HolderClock"
				&& clickedOn != "SettingsDark"
				&& clickedOn != "StatsDark"
				&& clickedOn != "SettingsTable"
				&& clickedOn != "StatisticTable"				
				&& clickedOn != "DifficultyButton1"
				&& clickedOn != "DifficultyButton2"
				&& clickedOn != "DifficultyButton3"
				&& clickedOn != "DifficultyButton4"
				&& clickedOn != "DifficultyButton5"
				&& clickedOn != "ClockButton1"
				&& clickedOn != "ClockButton2"
				&& clickedOn != "ClockButton3"
				&& clickedOn != "SatCollider"
				&& clickedOn != "ClocksBox")

				AnimateButton (GameObject.Find (clickedOn), 1);

			//--
			//EXIT BUTTON PLAY MENU PLAY LIKE A PRO ANIMACIJA POCETAK---------------
			clicked = RaycastFunct (Input.mousePosition);
			// A press on HolderPlay darkens the letters P, L, A and Y with one tinted copy of P's
			// material, lowered by 0.2 per channel. PlayButton is scheduled 0.5 seconds later
			// whether or not the release lands on the holder, and afterwards all four letters
			// share the copy of P's material.
			if (clicked == "HolderPlay")
			{
				mPlayButtonP = new Material (letterP.renderer.sharedMaterial);
				
				Material m11 = new Material (letterP.renderer.sharedMaterial);
				m11.color = new Color (mPlayButtonP.color.r - 0.2f, mPlayButtonP.color.g - 0.2f, mPlayButtonP.color.b - 0.2f, mPlayButtonP.color.a);
				
				letterP.renderer.sharedMaterial = m11;
				letterL.renderer.sharedMaterial = m11;
				letterA.renderer.sharedMaterial = m11;
				letterY.renderer.sharedMaterial = m11;
				
				Invoke ("PlayButton", 0.5f);
			}
			//EXIT BUTTON PLAY MENU PLAY LIKE A PRO ANIMACIJA KRAJ---------------
		}
		
		//--------------------------------------------------------------------------------------------------------------------
		if (Input.GetMouseButtonUp(0))
		{
			// Uses the same exclusion list as the press, so only a press that was animated gets
			// undone here.
			if (clickedOn != string.Empty && clickedOn != "Zvezdice_na_vrata"
			    && clickedOn != "Upaljena_lampa"
			    && clickedOn != "PopUpBackground"
			    && clickedOn != "HolderMoreApps"
				&& clickedOn != "HolderPlay"
				&& clickedOn != "HolderSettings"
				&& clickedOn != "HolderStatistic"
				&& clickedOn != "DelfinHolder"
				&& clickedOn != "HolderClock"
				&& clickedOn != "SettingsDark"
				&& clickedOn != "StatsDark"
				&& clickedOn != "SettingsTable"
				&& clickedOn != "StatisticTable"				
				&& clickedOn != "DifficultyButton1"
				&& clickedOn != "DifficultyButton2"
				&& clickedOn != "DifficultyButton3"
				&& clickedOn != "DifficultyButton4"
				&& clickedOn != "DifficultyButton5"
				&& clickedOn != "ClockButton1"
				&& clickedOn != "ClockButton2"
				&& clickedOn != "ClockButton3"
				&& clickedOn != "SatCollider"
				&& clickedOn != "ClocksBox")

				AnimateButton (GameObject.Find(clickedOn), 2);

			// A click counts only when the release raycast returns the press name, so dragging off
			// an object before letting go cancels it. Each branch below tests a different name, so
			// at most one action runs per release.
			released = RaycastFunct (Input.mousePosition);
			if (released == clickedOn)
			{
				// Calls a Java method named PorukaOdUnity on the current Android activity through
				// JNI, passing the string removeadsclock1. Outside Android, or when the call
				// fails, the exception is caught and only a log line is written.
				if (released == "RemoveAds")
				{
					Debug.Log("Remove ads");

					//set manifest to unity.net for call method PorukaOdUnity
					try {
						AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						using(AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity"))
							ca.Call("PorukaOdUnity", new object[]{"removeadsclock1"});
					} catch {
						Debug.Log("Pozvan Remove Ads, doslo je do greske sa komunikacijom ka Androidu.");
					}
				}
				if (released == "RestorePurchase")
				{
					// RestorePurchase only logs.
					Debug.Log("Restore Purchase");
				}

				//EXIT BUTTON HOLDER MORE APPS------------------------------------
				if (released == "HolderMoreApps")
				{
					// Opens the store page through Application.OpenURL, which hands the address to
					// the system.
					Debug.Log ("HolderMoreApps");
					GeneralManager.ClickPlay ();
					Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
				}
				
				
				//MAIN MENU-------------------------------------------------------------
				//play clicked
				if (clickedOn == "HolderPlay" && !playClicked)
				{
					// The playClicked guard stops a second tap from replaying the slide while the
					// panel is already open. The scene slides with PomeranjeMainNaDesno,
					// mainScenePart becomes 1, and SetBack runs 1.18 seconds later to place and
					// show the back button.
					GeneralManager.ClickPlay ();
					holderCelaScena.GetComponent<Animation>().Play("PomeranjeMainNaDesno");
					GeneralManager.mainScenePart = 1;
					GeneralManager.SwipePlay ();
					Invoke ("SetBack", 1.18f);
					playClicked = true;
				}
				//EXIT BUTTON HOLDER SETTINGS------------------------------------
				if (released == "HolderSettings")
				{
					Debug.Log ("HolderSettings");
					// Settings, statistics and the clock picker play their show clip only when
					// their flag is clear, so repeated taps do not restart it. Their close buttons
					// and dark overlays play the hide clip only when the flag is set.
					if (!settingsOn)
					{
						holderSettings.GetComponent<Animation>().Play ("SettingsTableShow");
						
						settingsOn = true;
					}
					GeneralManager.ClickPlay ();
				}
				
				//EXIT BUTTON SETTINGS TABLE EXIT------------------------------------
				if (released == "ButtonExitSettings")
				{
					Debug.Log ("ButtonExitSettings");
					if (settingsOn)
					{
						settingsOn = false;
						holderSettings.GetComponent<Animation>().Play ("SettingsTableHide");
					}
					GeneralManager.ClickPlay ();
				}
				
				//EXIT BUTTON SETTINGSDARK------------------------------------
				if (released == "SettingsDark")
				{
					Debug.Log ("SettingsDark");
					if (settingsOn)
					{
						settingsOn = false;
						holderSettings.GetComponent<Animation>().Play ("SettingsTableHide");
					}
					GeneralManager.ClickPlay ();
				}
				
				//EXIT BUTTON DELFIN---------------------------------
				if (released == "DelfinHolder")
				{
					Debug.Log ("DelfinHolder");
					// DelfinHolder sets loadScene to 3 and loads the Akvarijum scene directly. The
					// two game modes further down go through the Loading scene instead.
					GeneralManager.loadScene = 3;
					Debug.Log ("Delfin  3");
					Application.LoadLevel ("Akvarijum");
					Debug.Log ("Delfin LoadAq");
				}
				
				//EXIT BUTTON HOLDER STATS-----------------------------
				
				if (released == "HolderStatistic")
				{
					Debug.Log ("HolderStatistic");
					if (!statsOn)
					{
						holderStatisticTable.GetComponent<Animation>().Play ("StatisticTableShow");
						statsOn = true;
					}
					GeneralManager.ClickPlay ();
				}
				
				//DIFFICULTY BUTTONS SETTINGS TABLE CLICKED------------
				if (released == "DifficultyButton1")
				{
					Debug.Log ("DifficultyButton1");
					// Picking a difficulty repaints all five buttons and texts, stores the level
					// in GeneralManager and under LevelSettings, and saves PlayerPrefs at once.
					// The other four difficulty branches differ only in which index turns green
					// and the value 1 to 5 that is stored.
					diffButton1.GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer>().sprite;
					diffButton2.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton3.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton4.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton5.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					
					diffText1.GetComponent<TextMesh>().color = green;
					diffText2.GetComponent<TextMesh>().color = gray;
					diffText3.GetComponent<TextMesh>().color = gray;
					diffText4.GetComponent<TextMesh>().color = gray;
					diffText5.GetComponent<TextMesh>().color = gray;
					
					GeneralManager.levelSettings = 1;
					PlayerPrefs.SetInt ("LevelSettings", 1);
					PlayerPrefs.Save ();
					GeneralManager.ClickPlay ();
				}
				if (released == "DifficultyButton2")
				{
					Debug.Log ("DifficultyButton2");
					diffButton1.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton2.GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer>().sprite;
					diffButton3.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton4.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton5.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					
					diffText1.GetComponent<TextMesh>().color = gray;
					diffText2.GetComponent<TextMesh>().color = green;
					diffText3.GetComponent<TextMesh>().color = gray;
					diffText4.GetComponent<TextMesh>().color = gray;
					diffText5.GetComponent<TextMesh>().color = gray;
					
					GeneralManager.levelSettings = 2;
					PlayerPrefs.SetInt ("LevelSettings", 2);
					PlayerPrefs.Save ();
					GeneralManager.ClickPlay ();
				}
				if (released == "DifficultyButton3")
				{
					Debug.Log ("DifficultyButton3");
					diffButton1.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton2.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton3.GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer>().sprite;
					diffButton4.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton5.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					
					diffText1.GetComponent<TextMesh>().color = gray;
					diffText2.GetComponent<TextMesh>().color = gray;
					diffText3.GetComponent<TextMesh>().color = green;
					diffText4.GetComponent<TextMesh>().color = gray;
					diffText5.GetComponent<TextMesh>().color = gray;
					
					GeneralManager.levelSettings = 3;
					PlayerPrefs.SetInt ("LevelSettings", 3);
					PlayerPrefs.Save ();
					GeneralManager.ClickPlay ();
				}
				if (released == "DifficultyButton4")
				{
					Debug.Log ("DifficultyButton4");
					diffButton1.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton2.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton3.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton4.GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer>().sprite;
					diffButton5.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					
					diffText1.GetComponent<TextMesh>().color = gray;
					diffText2.GetComponent<TextMesh>().color = gray;
					diffText3.GetComponent<TextMesh>().color = gray;
					diffText4.GetComponent<TextMesh>().color = green;
					diffText5.GetComponent<TextMesh>().color = gray;
					
					GeneralManager.levelSettings = 4;
					PlayerPrefs.SetInt ("LevelSettings", 4);
					PlayerPrefs.Save ();
					GeneralManager.ClickPlay ();
				}
				if (released == "DifficultyButton5")
				{
					Debug.Log ("DifficultyButton5");
					diffButton1.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton2.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton3.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton4.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					diffButton5.GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer>().sprite;
					
					diffText1.GetComponent<TextMesh>().color = gray;
					diffText2.GetComponent<TextMesh>().color = gray;
					diffText3.GetComponent<TextMesh>().color = gray;
					diffText4.GetComponent<TextMesh>().color = gray;
					diffText5.GetComponent<TextMesh>().color = green;
					
					GeneralManager.levelSettings = 5;
					PlayerPrefs.SetInt ("LevelSettings", 5);
					PlayerPrefs.Save ();
					GeneralManager.ClickPlay ();
				}
				
				//CLOCK SETTINGS BUTTONS CLICKED
				if (released == "ClockButton1")
				{
					Debug.Log ("ClockButton1");
					// The clock-mode buttons follow the same pattern, with three options and the
					// ClockSettings key.
					clockButton1.GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer>().sprite;
					clockButton2.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					clockButton3.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					
					clockText1.GetComponent<TextMesh>().color = green;
					clockText2.GetComponent<TextMesh>().color = gray;
					clockText3.GetComponent<TextMesh>().color = gray;
					
					GeneralManager.clockSettings = 1;
					PlayerPrefs.SetInt ("ClockSettings", 1);
					PlayerPrefs.Save ();
					GeneralManager.ClickPlay ();
				}
				if (released == "ClockButton2")
				{
					Debug.Log ("ClockButton2");
					clockButton1.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					clockButton2.GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer>().sprite;
					clockButton3.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					
					clockText1.GetComponent<TextMesh>().color = gray;
					clockText2.GetComponent<TextMesh>().color = green;
					clockText3.GetComponent<TextMesh>().color = gray;
					GeneralManager.clockSettings = 2;
					PlayerPrefs.SetInt ("ClockSettings", 2);
					PlayerPrefs.Save ();
					GeneralManager.ClickPlay ();
				}
				if (released == "ClockButton3")
				{
					Debug.Log ("ClockButton3");
					clockButton1.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					clockButton2.GetComponent<SpriteRenderer>().sprite = settingsBeli.GetComponent<SpriteRenderer>().sprite;
					clockButton3.GetComponent<SpriteRenderer>().sprite = settingsZeleni.GetComponent<SpriteRenderer>().sprite;
					
					clockText1.GetComponent<TextMesh>().color = gray;
					clockText2.GetComponent<TextMesh>().color = gray;
					clockText3.GetComponent<TextMesh>().color = green;
					
					GeneralManager.clockSettings = 3;
					PlayerPrefs.SetInt ("ClockSettings", 3);
					PlayerPrefs.Save ();
					GeneralManager.ClickPlay ();
				}
				
				//MUSIC AND SOUND SETTINGS OPTIONS
				
				if (released == "ButtonMusic")
				{
					Debug.Log ("ButtonMusic");
					// Flips between 1 and 0 in GeneralManager and under MUSIC, stops or starts
					// playback to match, and swaps the sprite. A stored value other than 1 counts
					// as off, so the next tap turns music on.
					if (GeneralManager.music == 1)
					{
						GeneralManager.music = 0;
						PlayerPrefs.SetInt ("MUSIC", 0);
						PlayerPrefs.Save ();
						GeneralManager.BackgroundMusicStop ();
						buttonMusic.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("ButtonMusicOff").GetComponent<SpriteRenderer>().sprite;
					}
					else 
					{
						GeneralManager.music = 1;
						PlayerPrefs.SetInt ("MUSIC", 1);
						PlayerPrefs.Save ();
						GeneralManager.BackgroundMusicPlay ();
						buttonMusic.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("ButtonMusicOn").GetComponent<SpriteRenderer>().sprite;
					}
					GeneralManager.ClickPlay ();
				}
									
				if (released == "ButtonSound")
				{
					Debug.Log ("ButtonSound");
					// Sound works the same way with the SOUND key, but starts or stops nothing
					// here.
					if (GeneralManager.sound == 1)
					{
						GeneralManager.sound = 0;
						PlayerPrefs.SetInt ("SOUND", 0);
						PlayerPrefs.Save ();
						buttonSound.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("ButtonSoundOff").GetComponent<SpriteRenderer>().sprite;
					}
					else 
					{
						GeneralManager.sound = 1;
						PlayerPrefs.SetInt ("SOUND", 1);
						PlayerPrefs.Save ();
						buttonSound.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("ButtonSoundOn").GetComponent<SpriteRenderer>().sprite;
					}
					GeneralManager.ClickPlay ();
				}
				
				//EXIT BUTTON STATS TABLE EXIT------------------------------------
				if (released == "StatsButtonExit")
				{
					Debug.Log ("StatsButtonExit");
					if (statsOn)
					{
						holderStatisticTable.GetComponent<Animation>().Play ("StatisticTableHide");
						statsOn = false;
					}
					GeneralManager.ClickPlay ();
				}

				//EXIT BUTTON STATSDARK------------------------------------
				if (released == "StatsDark")
				{
					Debug.Log ("StatsDark");
					if (statsOn)
					{
						holderStatisticTable.GetComponent<Animation>().Play ("StatisticTableHide");
						statsOn = false;
					}
					GeneralManager.ClickPlay ();
				}
				
                //RESET STATS
				
				if (released == "ButtonReset")
				{
					Debug.Log ("ButtonReset");
					// Zeroes the twenty saved counters, which are five levels times correct and
					// wrong for each of the two modes. It then zeroes the twenty matching
					// GeneralManager fields, because the texts below are built from those fields
					// and would otherwise keep the old numbers. Every line ends up as 0/0.
					PlayerPrefs.SetInt ("SetTime1Correct", 0);
					PlayerPrefs.SetInt ("SetTime1Wrong", 0);
					PlayerPrefs.SetInt ("SetTime2Correct", 0);
					PlayerPrefs.SetInt ("SetTime2Wrong", 0);
					PlayerPrefs.SetInt ("SetTime3Correct", 0);
					PlayerPrefs.SetInt ("SetTime3Wrong", 0);
					PlayerPrefs.SetInt ("SetTime4Correct", 0);
					PlayerPrefs.SetInt ("SetTime4Wrong", 0);
					PlayerPrefs.SetInt ("SetTime5Correct", 0);
					PlayerPrefs.SetInt ("SetTime5Wrong", 0);
					PlayerPrefs.SetInt ("StopClock1Correct", 0);
					PlayerPrefs.SetInt ("StopClock1Wrong", 0);
					PlayerPrefs.SetInt ("StopClock2Correct", 0);
					PlayerPrefs.SetInt ("StopClock2Wrong", 0);
					PlayerPrefs.SetInt ("StopClock3Correct", 0);
					PlayerPrefs.SetInt ("StopClock3Wrong", 0);
					PlayerPrefs.SetInt ("StopClock4Correct", 0);
					PlayerPrefs.SetInt ("StopClock4Wrong", 0);
					PlayerPrefs.SetInt ("StopClock5Correct", 0);
					PlayerPrefs.SetInt ("StopClock5Wrong", 0);
					PlayerPrefs.Save ();
					
					//for change in UI
					GeneralManager.scoreSetTimelvl1Correct = 0;
					GeneralManager.scoreSetTimelvl1Wrong = 0;
					GeneralManager.scoreSetTimelvl2Correct = 0;
					GeneralManager.scoreSetTimelvl2Wrong = 0;
					GeneralManager.scoreSetTimelvl3Correct = 0;
					GeneralManager.scoreSetTimelvl3Wrong = 0;
					GeneralManager.scoreSetTimelvl4Correct = 0;
					GeneralManager.scoreSetTimelvl4Wrong = 0;
					GeneralManager.scoreSetTimelvl5Correct = 0;
					GeneralManager.scoreSetTimelvl5Wrong = 0;
					
					GeneralManager.scoreStopClocklvl1Correct = 0;
					GeneralManager.scoreStopClocklvl1Wrong = 0;
					GeneralManager.scoreStopClocklvl2Correct = 0;
					GeneralManager.scoreStopClocklvl2Wrong = 0;
					GeneralManager.scoreStopClocklvl3Correct = 0;
					GeneralManager.scoreStopClocklvl3Wrong = 0;
					GeneralManager.scoreStopClocklvl4Correct = 0;
					GeneralManager.scoreStopClocklvl4Wrong = 0;
					GeneralManager.scoreStopClocklvl5Correct = 0;
					GeneralManager.scoreStopClocklvl5Wrong = 0;
					
					SetLevel1Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl1Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl1Wrong.ToString();
					SetLevel2Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl2Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl2Wrong.ToString();
					SetLevel3Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl3Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl3Wrong.ToString();
					SetLevel4Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl4Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl4Wrong.ToString();
					SetLevel5Score.GetComponent<TextMesh>().text = GeneralManager.scoreSetTimelvl5Correct.ToString() + "/" + GeneralManager.scoreSetTimelvl5Wrong.ToString();
					
					StopLevel1Score.GetComponent<TextMesh>().text =GeneralManager.scoreStopClocklvl1Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl1Wrong.ToString();
					StopLevel2Score.GetComponent<TextMesh>().text =GeneralManager.scoreStopClocklvl2Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl2Wrong.ToString();
					StopLevel3Score.GetComponent<TextMesh>().text =GeneralManager.scoreStopClocklvl3Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl3Wrong.ToString();
					StopLevel4Score.GetComponent<TextMesh>().text =GeneralManager.scoreStopClocklvl4Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl4Wrong.ToString();
					StopLevel5Score.GetComponent<TextMesh>().text =GeneralManager.scoreStopClocklvl5Correct.ToString() + "/" + GeneralManager.scoreStopClocklvl5Wrong.ToString();
					GeneralManager.ClickPlay ();
				}
				
				
				//--------------------------------------------------
				//RANDOM STUFF
				//--------------------------------------------------
				
				//CHANGE CLOCK BUTTON			
				
				if (released == "HolderClock")
				{
					Debug.Log ("HolderClock");
					// The first tap on HolderClock shows the picker and the next tap hides it.
					if (!clockChange)
					{
						clockBox.GetComponent<Animation>().Play ("ChooseClockShow");
						
						clockChange = true;
					}
					else 
					{
						clockBox.GetComponent<Animation>().Play ("ChooseClockHide");
						clockChange = false;
					}
					GeneralManager.ClickPlay ();
				}
				
				//colliders za zatvaranje pri izbegavanju izbora menjanja sata
				
				//exit upadanjem u taj schowboxcollider ^
				if (released == "ClockExit")
				{
					// ClockExit and SatCollider only close the picker. SatCollider is in the
					// exclusion list, so tapping it gives no shrink effect.
					if (clockChange)
					{
						clockBox.GetComponent<Animation>().Play ("ChooseClockHide");
						clockChange = false;
					}
					GeneralManager.ClickPlay ();
				}
				
				if (released == "SatCollider")
				{
					if (clockChange)
					{
						clockBox.GetComponent<Animation>().Play ("ChooseClockHide");
						clockChange = false;
					}
					GeneralManager.ClickPlay ();
				}
				
				//EXIT BUTTON EXIT-------------------------------------
				//-----------------------------------------------------
				if (released == "ButtonBack" && playClicked)
				{
					// Acts only while the play panel is open, with the same steps as the Escape
					// path.
					GeneralManager.mainScenePart = 0;
					holderCelaScena.GetComponent<Animation>().Play("PomeranjeMainNaLevo");
					GeneralManager.SwipeOutPlay ();
					GeneralManager.ClickPlay ();
					playClicked = false;
				}
				
				//--------------------------------------------------
				//SELECT CLOCK
				if (released == "Clock1")
				{
					Debug.Log ("Clock1");
					// Picking a face stores its number, plays the scale-down and move clips,
					// closes the picker and applies the face after a delay. Clocks 1 and 2 use
					// ClockScaleDown with 0.6 seconds, and clocks 3 and 4 use ClockScaleDownLonger
					// with 0.42 seconds.
					SelectClock = 1;
					GameObject.Find ("HolderClockAnimation").GetComponent<Animation>().Play ("ClockScaleDown");
					GameObject.Find ("PrefabClock1").GetComponent<Animation>().Play ("ClockMove1");
					Invoke("SetSelectedClockForInvoke", 0.6f);
					clockBox.GetComponent<Animation>().Play ("ChooseClockHide");
					clockChange = false;
					GeneralManager.ClickPlay ();
				}
				if (released == "Clock2")
				{
					Debug.Log ("Clock2");
					SelectClock = 2;
					GameObject.Find ("HolderClockAnimation").GetComponent<Animation>().Play ("ClockScaleDown");
					GameObject.Find ("PrefabClock2").GetComponent<Animation>().Play ("ClockMove2");
					Invoke("SetSelectedClockForInvoke", 0.6f);
					clockBox.GetComponent<Animation>().Play ("ChooseClockHide");
					clockChange = false;
					GeneralManager.ClickPlay ();
				}
				if (released == "Clock3")
				{
					Debug.Log ("Clock3");
					SelectClock = 3;
					GameObject.Find ("HolderClockAnimation").GetComponent<Animation>().Play ("ClockScaleDownLonger");
					GameObject.Find ("PrefabClock3").GetComponent<Animation>().Play ("ClockMove3");
					Invoke("SetSelectedClockForInvoke", 0.42f);
					clockBox.GetComponent<Animation>().Play ("ChooseClockHide");
					clockChange = false;
					GeneralManager.ClickPlay ();
				}
				if (released == "Clock4")
				{
					Debug.Log ("Clock4");
					SelectClock = 4;
					GameObject.Find ("HolderClockAnimation").GetComponent<Animation>().Play ("ClockScaleDownLonger");
					GameObject.Find ("PrefabClock4").GetComponent<Animation>().Play ("ClockMove4");
					Invoke("SetSelectedClockForInvoke", 0.42f);
					clockBox.GetComponent<Animation>().Play ("ChooseClockHide");
					clockChange = false;
					GeneralManager.ClickPlay ();
				}
				//--------------------------------------------------
				//GAME LEVELS LOAD SCENES
				if (released == "ClockSetTheTime")
				{
					// Each game mode sets GeneralManager.loadScene to 1 or 2 and then loads the
					// Loading scene.
					GeneralManager.loadScene = 1;
					Application.LoadLevel ("Loading");
					GeneralManager.ClickPlay ();
				}
				if (released == "StopericaStopTheClock")
				{
					Debug.Log ("StopericaStopTheClock");
					GeneralManager.loadScene = 2;
					Application.LoadLevel ("Loading");
					GeneralManager.ClickPlay ();
				}
				
				//exit menu
				if (released == "ButtonYes")
				{
					// Hands exit to the Instance singleton with app_exit, the same call ExitApp
					// makes.
					Debug.Log ("ButtonYes");
					GeneralManager.ClickPlay ();
					ZenvirixCMS.Instance.StartCMSAction("app_exit");

				}
				if (released == "ButtonNo")
				{
					GeneralManager.ClickPlay ();
					Debug.Log ("ButtonNo");
					// Hides the exit pop-up only if it is showing, keeping appExit in step for the
					// next Escape.
					if (appExit)
					{
						GameObject.Find ("PopUpBackground").GetComponent<Animation>().Play ("BoxZaZivotinjeHide");
						appExit = false;
					}
				}
				
				//lampa clikk
				
				if (released == "Upaljena_lampa")
				{
					GeneralManager.ClickPlay ();
					// Only the SpriteRenderer is toggled, so the object's collider still catches
					// the raycast and the lamp can be switched back. lampOn starts false, so the
					// first tap enables the renderer.
					if (!lampOn)
					{
						Lamp.GetComponent<SpriteRenderer>().enabled = true;
					}
					else
					{
						Lamp.GetComponent<SpriteRenderer>().enabled = false;
					}
					lampOn = !lampOn;
				}
				
				if (released == "Zvezdice_na_vrata")
				{
					GeneralManager.ClickPlay ();
					// Replays the Zvezdice clip on every tap.
					Stars.GetComponent<Animation>().Play("Zvezdice");
				}
				
			}
		}

	}

	/// <summary>
	/// Forwards SelectClock to SetSelectedClock. Values 1 to 4 are handled, and anything else,
	/// including the initial 0, does nothing.
	/// </summary>
	void SetSelectedClockForInvoke ()
	{
		switch (SelectClock)
		{
		case 1: 
			SetSelectedClock(1);
			break;
		case 2: 
			SetSelectedClock(2);
			break;
		case 3: 
			SetSelectedClock(3);
			break;
		case 4:
			SetSelectedClock(4);
			break;
		}
	}
	
	/// <summary>
	/// Copies four sprites from template objects whose names end in the number onto the live clock;
	/// clock 2, for example, reads Hour2, Clock2, Minute2 and SrafClock2. The Clock n names are
	/// also the names the picker taps match in Update. The number is then stored in GeneralManager
	/// and under SelectedClock.
	/// </summary>
	void SetSelectedClock (int clockNumber)
	{
		// Old decoration is removed first, so going from clock 4 to clock 2 drops the bear eyes,
		// and picking the same face twice does not stack copies.
		Destroy (bearEyes);
		Destroy (sunRays);
		
		clockHour.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("Hour" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		clockBackground.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("Clock" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		clockMinute.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("Minute" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		srafClock.GetComponent<SpriteRenderer>().sprite = GameObject.Find ("SrafClock" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		
		GeneralManager.selectedClock = clockNumber;
		PlayerPrefs.SetInt ("SelectedClock", clockNumber);
		PlayerPrefs.Save ();
		
		if (clockNumber == 4)
		{
			// Clock 4 gets a clone of HolderBearEyes parented under Clock. The world position
			// given to Instantiate is replaced by the local position set after parenting, and
			// scale and rotation are reset to identity.
			bearEyes = (GameObject)Instantiate (GameObject.Find ("HolderBearEyes"), new Vector3(-5.3f, 3.18f, -0.2f), transform.rotation);
			bearEyes.transform.parent = GameObject.Find ("Clock").transform;
			bearEyes.transform.localScale = new Vector3 (1, 1, 1);
			bearEyes.transform.localPosition = new Vector3 (0, 0.389f, -0.2f);
			bearEyes.transform.localRotation = Quaternion.Euler (0, 0, 0);
		}
		if (clockNumber == 1)
		{
			// Clock 1 gets a clone of Clock1Dole under Clock at local (0,0,0.02) with unit scale.
			sunRays = (GameObject)Instantiate (GameObject.Find ("Clock1Dole"), new Vector3(-5.3f, 3.18f, -0.2f), transform.rotation);
			sunRays.transform.parent = GameObject.Find ("Clock").transform;
			sunRays.transform.localScale = new Vector3 (1, 1, 1);
			sunRays.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.02f);
		}
	}

	void SetBack ()
	{
		// Places ButtonBack 0.8 world units right of the left screen edge and 1.7 below the top,
		// at z -2. It measures from viewport corners (0,0) and (1,1) so it follows the screen
		// size, then makes the sprite visible.
		GameObject.Find ("ButtonBack").GetComponent<Transform>().position = new Vector3 (Camera.main.ViewportToWorldPoint(Vector3.zero).x + 0.8f, Camera.main.ViewportToWorldPoint(Vector3.one).y - 1.7f, -2.0f);
		GameObject.Find ("ButtonBack").GetComponent<SpriteRenderer>().enabled = true;
	}
	
	void PlayButton ()
	{
		// Puts the untinted copy saved at press time back on all four letters, ending the 0.5
		// second flash.
		letterP.renderer.sharedMaterial = mPlayButtonP;
		letterL.renderer.sharedMaterial = mPlayButtonP;
		letterA.renderer.sharedMaterial = mPlayButtonP;
		letterY.renderer.sharedMaterial = mPlayButtonP;
	}

	/// <summary>
	/// This method and the three below each make one call on the Instance singleton: action
	/// app_back, action app_exit, showing the banner placement, and hiding the banner.
	/// </summary>
	void PrikazReklama()
	{
		ZenvirixCMS.Instance.StartCMSAction("app_back");
	}

	void ExitApp()
	{
		ZenvirixCMS.Instance.StartCMSAction("app_exit");
	}

	void ShowBanner()
	{
		ZenvirixCMS.Instance.ShowBanner("banner");
	}
	void HideBanner()
	{
		ZenvirixCMS.Instance.HideBanner();
	}
}
