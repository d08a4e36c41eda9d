/*
 * Runs a clock-stopping round: the player picks one of five speeds and presses start. RandomTime
 * then shows a target time, sets the hour hand and calls StartGame two seconds later. While
 * runGame is set, Update advances the hands one minute step at a time, and CheckEnd counts a miss
 * once the minute hand completes about one turn. Pressing the stop button sends control to
 * CheckIfWin, which compares the minute hand with the target minute. Both outcomes update
 * per-speed counters in GeneralManager and PlayerPrefs and queue Restart to show the speed box
 * again. Every third correct stop in a session adds a star; at five, GetAnimal and
 * GeAnimalForInvoke award an aquarium collectable and load the aquarium scene.
 */
using System.Linq;
using UnityEngine;

public class StopTheClock : MonoBehaviour {
	/// <summary>
	/// Degrees the hour hand turns per minute step: 30 degrees per hour spread over 60 minutes.
	/// </summary>
	private const float hourToDegree = 0.5f;
	/// <summary>
	/// Degrees the minute hand turns per minute step, so 60 steps make a full turn.
	/// </summary>
	private const float minuteToDegree = 6f;
	/// <summary>
	/// Name of the object hit on mouse down, kept until mouse up so a click counts only when both
	/// ends hit the same object.
	/// </summary>
	string clickedOn = string.Empty;
	/// <summary>
	/// save and scaleSave hold the pressed object's original material and scale between the press
	/// and release branches of AnimateButton.
	/// </summary>
	private Material save;
	private Vector3 scaleSave;
	/// <summary>
	/// hour and minute are the transforms rotated by Update and RandomTime; both turn clockwise
	/// through negative z angles.
	/// </summary>
	public Transform hour;
	public Transform minute;
	private GameObject textSlow;
	private GameObject holderBoxSpeed;
	private GameObject textCorrect;
	private GameObject textIncorrect;
	private GameObject textTimeNumber;
	private GameObject star1;
	private GameObject star2;
	private GameObject star3;
	private GameObject star4;
	private GameObject star5;
	private GameObject buttonStopDole;
	private GameObject buttonStart;
	private GameObject buttonBack;
	private GameObject clockBackground;
	private GameObject clockHour;
	private GameObject clockMinute;
	private GameObject srafClock;
	private GameObject bearEyes;
	private GameObject sunRays;
	private GameObject AjkulaHolder;
	private GameObject Alge;
	private GameObject DelfinHolder;
	private GameObject KamenDesno;
	private GameObject KamenLevo;
	private GameObject KitHolder;
	private GameObject KornjacaHolder;
	private GameObject KrabaHolder;
	private GameObject MeduzaHolder;
	private GameObject MorskiKonjicHolder;
	private GameObject OktopusHolder;
	private GameObject TraveDesno;
	private GameObject TraveLevo;
	private GameObject ZvezdaHolder;
	private GameObject AllCollectablesHolder;
	/// <summary>
	/// Seconds of real time per minute step; Update divides deltaTime by it, so smaller values run
	/// the clock faster.
	/// </summary>
	private float speedClock;
	private bool runGame;
	/// <summary>
	/// Index into speedValues and speedLabel, and also selects which of the five per-speed score
	/// counters a result updates.
	/// </summary>
	private int speedPos;
	/// <summary>
	/// Stars earned toward the next collectable, persisted under STOP_THE_CLOCK_STARS and shown as
	/// Star1 to Star5.
	/// </summary>
	private int starCountStopTheClock;
	/// <summary>
	/// Session-only count of correct stops; it is never saved, so the three-per-star rule restarts
	/// each time the scene loads.
	/// </summary>
	private int correct;
	private int incorrect;
	/// <summary>
	/// Minute steps elapsed as a fraction; Update floors it into timeHelp so the hands move in
	/// whole steps.
	/// </summary>
	private float time;
	/// <summary>
	/// Target hour (1 to 12) and minute (10 to 59) chosen by RandomTime.
	/// </summary>
	private int hFinal;
	private int mFinal;
	private int timeHelp;
	private bool ticTac;
	private bool pogodak;
	/// <summary>
	/// Parallel to speedLabel: index 0 gives one step per second, index 4 gives one step per 0.4 s,
	/// which is 2.5 steps per second.
	/// </summary>
	private float[] speedValues = new float[] { 1f, 0.7f, 0.6f, 0.5f, 0.4f };
	private string[] speedLabel = new string[] { "Slower", "Slow", "Normal", "Fast", "Faster" };
	public float tickSpeed = 1.2f;

	private void Start() {
	}

	/// <summary>
	/// Looks up scene objects by name, resets the score texts, and restores the saved star count
	/// and the clock skin. It starts at speed index 2, Normal at 0.6 s per step. Every
	/// GameObject.Find here depends on the scene's object names.
	/// </summary>
	private void Awake() {
		Debug.Log("Stop the clock awake");
		ZenvirixCMS.Instance.HideBanner();
		clockBackground = GameObject.Find("Clock");
		clockHour = GameObject.Find("Hour");
		clockMinute = GameObject.Find("Minute");
		srafClock = GameObject.Find("SrafClock");
		holderBoxSpeed = GameObject.Find("HolderBoxSpeed");
		speedPos = 2;
		textSlow = GameObject.Find("TextSlow");
		textSlow.GetComponent<TextMesh>().text = speedLabel[speedPos];
		// Places the back button 0.7 units in from the left and top edges of the main camera's
		// view, so it follows the screen size.
		GameObject.Find("ButtonBack").GetComponent<Transform>().position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.zero).x + 0.7f, Camera.main.ViewportToWorldPoint(Vector3.one).y - 0.7f, -6f);
		textCorrect = GameObject.Find("TextCorrect");
		textIncorrect = GameObject.Find("TextIncorrect");
		textCorrect.GetComponent<TextMesh>().text = "0";
		textIncorrect.GetComponent<TextMesh>().text = "0";
		textTimeNumber = GameObject.Find("TextTimeNumber");
		buttonStopDole = GameObject.Find("ButtonStopDole");
		buttonStart = GameObject.Find("ButtonStart");
		starCountStopTheClock = PlayerPrefs.GetInt("STOP_THE_CLOCK_STARS", 0);
		star1 = GameObject.Find("Star1");
		star2 = GameObject.Find("Star2");
		star3 = GameObject.Find("Star3");
		star4 = GameObject.Find("Star4");
		star5 = GameObject.Find("Star5");
		// Turns on Star1 up to StarN for the saved count; the names run only to Star5.
		if (starCountStopTheClock > 0) {
			for (int i = 1; i <= starCountStopTheClock; i++) {
				GameObject.Find("Star" + i).GetComponent<SpriteRenderer>().enabled = true;
			}
		}
		// Applies the clock skin stored in GeneralManager, which also re-saves it and may clone
		// decorations under Clock.
		SetSelectedClock(GeneralManager.selectedClock);
		AjkulaHolder = GameObject.Find("AjkulaHolder");
		Alge = GameObject.Find("MorskaTrava3");
		DelfinHolder = GameObject.Find("DelfinHolder");
		KamenDesno = GameObject.Find("KamenjeDesno");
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
		// Matches speedPos = 2 set above, so the label and the speed agree before the first
		// change.
		speedClock = speedValues[2];
	}

	/// <summary>
	/// Onoff 1 shrinks the object to 80% and gives it a darkened copy of its material; any other
	/// value restores the saved scale and material. Press and release must be paired on the same
	/// object, because the release branch reads save and scaleSave from the last press. Objects
	/// named PlayerName are left untouched.
	/// </summary>
	private void AnimateButton(GameObject btn, int Onoff) {
		if (btn.name != "PlayerName") {
			if (Onoff == 1) {
				scaleSave = btn.transform.localScale;
				btn.transform.localScale = scaleSave * 0.8f;
				// The shared original is kept so it can be put back on release.
				save = btn.renderer.sharedMaterial;
				// A new Material is made so darkening does not change every renderer sharing the
				// original; each RGB channel drops by 0.2 and alpha is kept, so 0.8 grey becomes
				// 0.6.
				Material material = new Material(btn.renderer.sharedMaterial);
				material.color = new Color(save.color.r - 0.2f, save.color.g - 0.2f, save.color.b - 0.2f, save.color.a);
				btn.renderer.sharedMaterial = material;
			} else {
				btn.transform.localScale = scaleSave;
				// Destroys the copy made on press before putting the shared material back, so each
				// press leaves no extra material behind.
				Destroy(btn.renderer.sharedMaterial);
				btn.renderer.sharedMaterial = save;
			}
		}
	}

	/// <summary>
	/// Casts up to 500 units from the camera named Main Camera through the screen point and returns
	/// the hit transform's name, or an empty string on a miss. All click handling compares these
	/// names.
	/// </summary>
	private string RaycastFunct(Vector3 v3) {
		Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(v3 + Vector3.forward * 10f);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit, 500f)) {
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Each frame handles back input, press and release on named buttons, the star-five check and
	/// the running clock, then calls CheckEnd.
	/// </summary>
	private void Update() {
		// The Escape key follows the same path as ButtonBack: it sets GeneralManager's
		// loadBackScene to 2 and loadScene to 3, then loads the scene named Loading.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			GeneralManager.ClickPlay();
			PrikazReklama();
			GeneralManager.loadBackScene = 2;
			GeneralManager.loadScene = 3;
			Application.LoadLevel("Loading");
		}
		if (Input.GetMouseButtonDown(0)) {
			clickedOn = RaycastFunct(Input.mousePosition);
			// The speed background and the stop and start buttons skip the scale-and-darken
			// effect; start swaps its sprite below and stop plays an animation.
			if (clickedOn != string.Empty && clickedOn != "BgStopClockSpeed" && clickedOn != "ButtonStopDole" && clickedOn != "ButtonStart") {
				AnimateButton(GameObject.Find(clickedOn), 1);
			}
			// A second raycast at the same position as the first; only the start button reacts, by
			// showing the ButtonSolveSel sprite while held.
			string hitObject = RaycastFunct(Input.mousePosition);
			if (hitObject == "ButtonStart") {
				Debug.Log("ButtonStart");
				buttonStart.GetComponent<SpriteRenderer>().sprite = GameObject.Find("ButtonSolveSel").GetComponent<SpriteRenderer>().sprite;
			}
		}
		// Actions fire on release, and only when the release hits the same object as the press, so
		// dragging off a button cancels it.
		if (Input.GetMouseButtonUp(0)) {
			if (clickedOn != string.Empty && clickedOn != "BgStopClockSpeed" && clickedOn != "ButtonStopDole" && clickedOn != "ButtonStart") {
				AnimateButton(GameObject.Find(clickedOn), 2);
			}
			string hitObject = RaycastFunct(Input.mousePosition);
			if (hitObject == clickedOn) {
				if (hitObject == "ButtonSpeedRight") {
					GeneralManager.ClickPlay();
					Debug.Log("ButtonSpeedRight");
					// Speed can change only while no round is running, so a round's speed and the
					// score slot it updates stay fixed.
					if (speedPos < speedValues.Length - 1 && !runGame) {
						speedPos++;
						speedClock = speedValues[speedPos];
						textSlow.GetComponent<TextMesh>().text = speedLabel[speedPos];
					}
				}
				if (hitObject == "ButtonSpeedLeft") {
					GeneralManager.ClickPlay();
					Debug.Log("ButtonSpeedLeft");
					if (speedPos > 0 && !runGame) {
						speedPos--;
						speedClock = speedValues[speedPos];
						textSlow.GetComponent<TextMesh>().text = speedLabel[speedPos];
					}
				}
				if (hitObject == "ButtonStart") {
					GeneralManager.ClickPlay();
					Debug.Log("ButtonStart");
					buttonStart.GetComponent<SpriteRenderer>().sprite = GameObject.Find("ButtonSolveSelUp").GetComponent<SpriteRenderer>().sprite;
					RandomTime();
				}
				if (hitObject == "ButtonStopDole") {
					GeneralManager.ClickPlay();
					Debug.Log("ButtonStopDole");
					if (runGame) {
						buttonStopDole.GetComponent<Animation>().Play("ClickStop");
						CheckIfWin();
					}
				}
				if (hitObject == "ButtonBack") {
					GeneralManager.ClickPlay();
					PrikazReklama();
					Debug.Log("ButtonBack");
					GeneralManager.loadBackScene = 2;
					GeneralManager.loadScene = 3;
					Application.LoadLevel("Loading");
				}
			}
		}
		// While the count is five this queues GetAnimal every frame. The first call resets the
		// count to zero, so later queued calls do nothing.
		if (starCountStopTheClock == 5) {
			Invoke("GetAnimal", 1f);
		}
		if (runGame) {
			// With speedClock 0.6 and a 0.3 s frame, time grows by 0.5 steps; the hands move only
			// when the floor changes.
			time += Time.deltaTime / speedClock;
			timeHelp = Mathf.FloorToInt(time);
			// The hour hand starts at the target hour and creeps 0.5 degrees per step: for hFinal
			// 3 after 30 steps it is at -15 - 90 = -105 degrees.
			hour.localRotation = Quaternion.Euler(0f, 0f, timeHelp * -hourToDegree - hFinal * 30);
			minute.localRotation = Quaternion.Euler(0f, 0f, timeHelp * -minuteToDegree);
			// Exact float comparisons work because speedClock is always copied from speedValues;
			// faster speeds get higher ticking pitch.
			if (speedClock == 1f) {
				GameObject.Find("ClockDouble").GetComponent<AudioSource>().pitch = 0.505f;
				Debug.Log("1");
			} else if (speedClock == 0.7f) {
				GameObject.Find("ClockDouble").GetComponent<AudioSource>().pitch = 0.725f;
				Debug.Log("0.7");
			} else if (speedClock == 0.6f) {
				GameObject.Find("ClockDouble").GetComponent<AudioSource>().pitch = 0.86f;
				Debug.Log("0.6");
			} else if (speedClock == 0.5f) {
				GameObject.Find("ClockDouble").GetComponent<AudioSource>().pitch = 1.03f;
				Debug.Log("0.5");
			} else if (speedClock == 0.4f) {
				GameObject.Find("ClockDouble").GetComponent<AudioSource>().pitch = 1.29f;
				Debug.Log("0.4");
			}
			GeneralManager.ClockDoublePlay();
		}
		CheckEnd();
	}

	/// <summary>
	/// Hides the speed box, resets the hands and time, and picks a random target. It writes the
	/// target as text in the format chosen by GeneralManager.clockSettings, points the hour hand at
	/// the target hour, and starts the round two seconds later.
	/// </summary>
	private void RandomTime() {
		holderBoxSpeed.GetComponent<Animation>().Play("SpeedHide");
		hour.localRotation = Quaternion.Euler(0f, 0f, 0f);
		minute.localRotation = Quaternion.Euler(0f, 0f, 0f);
		time = 0f;
		string hourText = string.Empty;
		// amPm picks AM (0) or PM (1) for the 12-hour display.
		int amPm = Random.Range(0, 2);
		// Random.Range on ints excludes the upper bound, so the hour is 1 to 12 and the minute 10
		// to 59; minuteText therefore always has two digits.
		hFinal = Random.Range(1, 13);
		mFinal = Random.Range(10, 60);
		// Setting 1 is a zero-padded 12-hour display: hour 7 becomes 07.
		if (GeneralManager.clockSettings == 1) {
			if (hFinal < 10) {
				hourText = "0" + hFinal.ToString();
			} else {
				hourText = hFinal.ToString();
			}
		}
		// Setting 2 is a 24-hour display: hour 7 with PM becomes 19. Hour 12 with PM sums to 24,
		// which is shown as 00.
		if (GeneralManager.clockSettings == 2) {
			int hour24 = hFinal;
			if (amPm == 1) {
				hour24 = hFinal + 12;
			}
			if (hour24 < 10) {
				hourText = "0" + hour24.ToString();
			} else if (hour24 == 24) {
				hourText = "00";
			} else {
				hourText = hour24.ToString();
			}
		}
		string minuteText = mFinal.ToString();
		// Setting 3 is an unpadded 12-hour display with an AM or PM suffix. Any other setting
		// leaves hourText empty.
		if (GeneralManager.clockSettings == 3) {
			hourText = hFinal.ToString();
			if (amPm == 0) {
				textTimeNumber.GetComponent<TextMesh>().text = hourText + " : " + minuteText + " AM";
			} else {
				textTimeNumber.GetComponent<TextMesh>().text = hourText + " : " + minuteText + " PM";
			}
		} else {
			textTimeNumber.GetComponent<TextMesh>().text = hourText + " : " + minuteText;
		}
		// Each hour is 30 degrees clockwise, so hFinal 3 gives -90. Update keeps adding to this
		// same base.
		hour.localRotation = Quaternion.Euler(0f, 0f, -hFinal * 30);
		// The two-second delay lets the player read the target before the hands move.
		Invoke("StartGame", 2f);
	}

	private void StartGame() {
		runGame = true;
		Debug.Log("Game Started!!!");
	}

	/// <summary>
	/// Acts only when the star count is exactly five: it clears the saved and shown stars, then
	/// opens the collectable popup half a second later.
	/// </summary>
	private void GetAnimal() {
		Debug.Log("Congratulations!!!!!!");
		if (starCountStopTheClock == 5) {
			starCountStopTheClock = 0;
			PlayerPrefs.SetInt("STOP_THE_CLOCK_STARS", 0);
			PlayerPrefs.Save();
			for (int i = 1; i <= 5; i++) {
				GameObject.Find("Star" + i).GetComponent<SpriteRenderer>().enabled = false;
			}
			Invoke("GeAnimalForInvoke", 0.5f);
		}
	}

	/// <summary>
	/// Shows the popup and, if any collectable flag is still 0, reveals one at random. When all are
	/// earned it moves the group holder to the origin instead. Then it hides the box at 1.5 s and
	/// loads the aquarium at 2 s.
	/// </summary>
	private void GeAnimalForInvoke() {
		GameObject.Find("PopUpBackground").GetComponent<Animation>().Play("BoxZaZivotinjeShow");
		if (GeneralManager.AquariumCollectables.Contains(0)) {
			Debug.Log("IMAAAAAAAAAAAA");
			// Draws indices 0 to 13 until it hits one not already marked 1, then awards that one.
			int randVal = Random.Range(0, 14);
			while (GeneralManager.AquariumCollectables[randVal] == 1) {
				randVal = Random.Range(0, 14);
			}
			ShowCollectable(randVal);
		} else {
			Debug.Log("Nema vise collectables");
			AllCollectablesHolder.transform.position = new Vector3(0f, 0f, AllCollectablesHolder.transform.position.z);
		}
		Invoke("BoxFadeOut", 1.5f);
		Invoke("GoToAquarium", 2f);
	}

	/// <summary>
	/// Ends a running round as a miss when the minute hand comes back around without a stop, and
	/// updates the same per-speed wrong counters as a failed stop.
	/// </summary>
	private void CheckEnd() {
		if (runGame) {
			// The value read is the quaternion's z part, the sine of half the clockwise angle,
			// scaled by Rad2Deg. One step gives about -3.0 and step 59 also about -3.0. Only near
			// a full 60-step turn does it rise to -2 or above; the non-zero test skips the
			// unrotated start.
			if (minute.rotation.z * Mathf.Rad2Deg >= -2f && minute.rotation.z * Mathf.Rad2Deg != 0f) {
				GeneralManager.IncorrectAnswerPlay();
				runGame = false;
				incorrect++;
				switch (speedPos) {
				case 0:
					GeneralManager.scoreStopClocklvl1Wrong++;
					PlayerPrefs.SetInt("StopClock1Wrong", GeneralManager.scoreStopClocklvl1Wrong);
					break;
				case 1:
					GeneralManager.scoreStopClocklvl2Wrong++;
					PlayerPrefs.SetInt("StopClock2Wrong", GeneralManager.scoreStopClocklvl2Wrong);
					break;
				case 2:
					GeneralManager.scoreStopClocklvl3Wrong++;
					PlayerPrefs.SetInt("StopClock3Wrong", GeneralManager.scoreStopClocklvl3Wrong);
					break;
				case 3:
					GeneralManager.scoreStopClocklvl4Wrong++;
					PlayerPrefs.SetInt("StopClock4Wrong", GeneralManager.scoreStopClocklvl4Wrong);
					break;
				case 4:
					GeneralManager.scoreStopClocklvl5Wrong++;
					PlayerPrefs.SetInt("StopClock5Wrong", GeneralManager.scoreStopClocklvl5Wrong);
					break;
				}
				PlayerPrefs.Save();
				textIncorrect.GetComponent<TextMesh>().text = incorrect.ToString();
				Invoke("Restart", 2f);
			}
		}
	}

	/// <summary>
	/// Stops the round and scores it. A correct stop bumps the session and per-speed correct counts
	/// and may add a star; otherwise the wrong counts rise. The matching score text animates, and
	/// Restart follows two seconds later.
	/// </summary>
	private void CheckIfWin() {
		runGame = false;
		// Converts the minute hand back to clockwise degrees: after 25 steps eulerAngles.z is 210,
		// so angle is 150.
		float angle = 360f - minute.eulerAngles.z;
		// Target mFinal 25 needs 150 plus or minus 0.5. Since the hand moves in 6-degree steps,
		// only the exact minute passes. Stopping before the first step gives 360, which no target
		// reaches.
		if (angle == mFinal * minuteToDegree || (angle < mFinal * minuteToDegree + 0.5f && angle > mFinal * minuteToDegree - 0.5f)) {
			GeneralManager.CorrectAnswerPlay();
			Debug.Log("Povecan TACAN!");
			correct++;
			pogodak = true;
			switch (speedPos) {
			case 0:
				GeneralManager.scoreStopClocklvl1Correct++;
				PlayerPrefs.SetInt("StopClock1Correct", GeneralManager.scoreStopClocklvl1Correct);
				Debug.Log(GeneralManager.scoreStopClocklvl1Correct + "/" + GeneralManager.scoreStopClocklvl1Wrong);
				break;
			case 1:
				GeneralManager.scoreStopClocklvl2Correct++;
				PlayerPrefs.SetInt("StopClock2Correct", GeneralManager.scoreStopClocklvl2Correct);
				Debug.Log(GeneralManager.scoreStopClocklvl2Correct + "/" + GeneralManager.scoreStopClocklvl2Wrong);
				break;
			case 2:
				GeneralManager.scoreStopClocklvl3Correct++;
				PlayerPrefs.SetInt("StopClock3Correct", GeneralManager.scoreStopClocklvl3Correct);
				Debug.Log(GeneralManager.scoreStopClocklvl3Correct + "/" + GeneralManager.scoreStopClocklvl3Wrong);
				break;
			case 3:
				GeneralManager.scoreStopClocklvl4Correct++;
				PlayerPrefs.SetInt("StopClock4Correct", GeneralManager.scoreStopClocklvl4Correct);
				Debug.Log(GeneralManager.scoreStopClocklvl4Correct + "/" + GeneralManager.scoreStopClocklvl4Wrong);
				break;
			case 4:
				GeneralManager.scoreStopClocklvl5Correct++;
				PlayerPrefs.SetInt("StopClock5Correct", GeneralManager.scoreStopClocklvl5Correct);
				Debug.Log(GeneralManager.scoreStopClocklvl5Correct + "/" + GeneralManager.scoreStopClocklvl5Wrong);
				break;
			}
			PlayerPrefs.Save();
			textCorrect.GetComponent<TextMesh>().text = correct.ToString();
			// Stars are awarded on the 3rd, 6th, 9th correct stop of a session. All five are
			// cleared and then redrawn up to the new count, so only earned stars show and animate.
			if (correct % 3 == 0) {
				starCountStopTheClock++;
				PlayerPrefs.SetInt("STOP_THE_CLOCK_STARS", starCountStopTheClock);
				PlayerPrefs.Save();
				for (int i = 1; i <= 5; i++) {
					GameObject.Find("Star" + i).GetComponent<SpriteRenderer>().enabled = false;
				}
				for (int j = 1; j <= starCountStopTheClock; j++) {
					GameObject.Find("Star" + j).GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find("Star" + j).GetComponent<Animation>().Play("ZvezdicaScore");
				}
				// GetAnimal does anything only if this star was the fifth.
				Invoke("GetAnimal", 0.7f);
			}
		} else {
			GeneralManager.IncorrectAnswerPlay();
			Debug.Log("PORAZ!");
			incorrect++;
			pogodak = false;
			switch (speedPos) {
			case 0:
				GeneralManager.scoreStopClocklvl1Wrong++;
				PlayerPrefs.SetInt("StopClock1Wrong", GeneralManager.scoreStopClocklvl1Wrong);
				break;
			case 1:
				GeneralManager.scoreStopClocklvl2Wrong++;
				PlayerPrefs.SetInt("StopClock2Wrong", GeneralManager.scoreStopClocklvl2Wrong);
				break;
			case 2:
				GeneralManager.scoreStopClocklvl3Wrong++;
				PlayerPrefs.SetInt("StopClock3Wrong", GeneralManager.scoreStopClocklvl3Wrong);
				break;
			case 3:
				GeneralManager.scoreStopClocklvl4Wrong++;
				PlayerPrefs.SetInt("StopClock4Wrong", GeneralManager.scoreStopClocklvl4Wrong);
				break;
			case 4:
				GeneralManager.scoreStopClocklvl5Wrong++;
				PlayerPrefs.SetInt("StopClock5Wrong", GeneralManager.scoreStopClocklvl5Wrong);
				break;
			}
			PlayerPrefs.Save();
			textIncorrect.GetComponent<TextMesh>().text = incorrect.ToString();
		}
		if (pogodak) {
			GameObject.Find("TextCorrect").GetComponent<Animation>().Play("numberAnimation");
		} else {
			GameObject.Find("TextIncorrect").GetComponent<Animation>().Play("numberAnimation");
		}
		pogodak = false;
		// Reopens the speed box so the player can change speed or start again.
		Invoke("Restart", 2f);
	}

	private void Restart() {
		holderBoxSpeed.GetComponent<Animation>().Play("SpeedShowRestart");
	}

	/// <summary>
	/// Copies the hour, minute, face and SrafClock sprites from template objects named with the
	/// clock number, then stores the choice in GeneralManager and PlayerPrefs. Skins 1 and 4 also
	/// clone an extra decoration object as a child of Clock.
	/// </summary>
	private void SetSelectedClock(int clockNumber) {
		clockHour.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Hour" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		clockBackground.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Clock" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		clockMinute.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Minute" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		srafClock.GetComponent<SpriteRenderer>().sprite = GameObject.Find("SrafClock" + clockNumber).GetComponent<SpriteRenderer>().sprite;
		GeneralManager.selectedClock = clockNumber;
		PlayerPrefs.SetInt("SelectedClock", clockNumber);
		PlayerPrefs.Save();
		if (clockNumber == 4) {
			// The spawn position is overwritten right after parenting; localPosition decides where
			// the clone sits relative to Clock.
			bearEyes = Instantiate(GameObject.Find("HolderBearEyes"), new Vector3(-5.3f, 3.18f, -0.2f), transform.rotation) as GameObject;
			bearEyes.transform.parent = GameObject.Find("Clock").transform;
			bearEyes.transform.localScale = new Vector3(1f, 1f, 1f);
			bearEyes.transform.localPosition = new Vector3(0f, -0.74f, -0.2f);
		}
		if (clockNumber == 1) {
			sunRays = Instantiate(GameObject.Find("Clock1Dole"), new Vector3(-5.3f, 3.18f, -0.2f), transform.rotation) as GameObject;
			sunRays.transform.parent = GameObject.Find("Clock").transform;
			sunRays.transform.localScale = new Vector3(1f, 1f, 1f);
			sunRays.transform.localPosition = new Vector3(0f, 0f, 0.02f);
		}
	}

	/// <summary>
	/// Sets loadScene to 2 and loads the scene named Akvarijum directly, without going through
	/// Loading.
	/// </summary>
	private void GoToAquarium() {
		GeneralManager.loadScene = 2;
		Application.LoadLevel("Akvarijum");
	}

	/// <summary>
	/// Hides the popup and moves every collectable holder and the group holder to (-16, 0, -8), so
	/// whichever one was revealed is moved away again.
	/// </summary>
	private void BoxFadeOut() {
		GameObject.Find("PopUpBackground").GetComponent<Animation>().Play("BoxZaZivotinjeHide");
		AjkulaHolder.transform.position = new Vector3(-16f, 0f, -8f);
		Alge.transform.position = new Vector3(-16f, 0f, -8f);
		DelfinHolder.transform.position = new Vector3(-16f, 0f, -8f);
		KamenDesno.transform.position = new Vector3(-16f, 0f, -8f);
		KamenLevo.transform.position = new Vector3(-16f, 0f, -8f);
		KitHolder.transform.position = new Vector3(-16f, 0f, -8f);
		KornjacaHolder.transform.position = new Vector3(-16f, 0f, -8f);
		KrabaHolder.transform.position = new Vector3(-16f, 0f, -8f);
		MeduzaHolder.transform.position = new Vector3(-16f, 0f, -8f);
		MorskiKonjicHolder.transform.position = new Vector3(-16f, 0f, -8f);
		OktopusHolder.transform.position = new Vector3(-16f, 0f, -8f);
		TraveDesno.transform.position = new Vector3(-16f, 0f, -8f);
		TraveLevo.transform.position = new Vector3(-16f, 0f, -8f);
		ZvezdaHolder.transform.position = new Vector3(-16f, 0f, -8f);
		AllCollectablesHolder.transform.position = new Vector3(-16f, 0f, -8f);
	}

	/// <summary>
	/// Indices 0 to 13 each map to one collectable. Each case marks its GeneralManager flag and
	/// PlayerPrefs key as 1, copies the flag into AquariumCollectables at the same index so it is
	/// not drawn again, and moves its holder to the origin, keeping its z.
	/// </summary>
	private void ShowCollectable(int col) {
		switch (col) {
		case 0:
			GeneralManager.otDelfin = 1;
			PlayerPrefs.SetInt("DELFIN", 1);
			GeneralManager.AquariumCollectables[0] = GeneralManager.otDelfin;
			DelfinHolder.transform.position = new Vector3(0f, 0f, DelfinHolder.transform.position.z);
			break;
		case 1:
			GeneralManager.otKit = 1;
			PlayerPrefs.SetInt("KIT", 1);
			GeneralManager.AquariumCollectables[1] = GeneralManager.otKit;
			KitHolder.transform.position = new Vector3(0f, 0f, KitHolder.transform.position.z);
			break;
		case 2:
			GeneralManager.otAjkula = 1;
			PlayerPrefs.SetInt("AJKULA", 1);
			GeneralManager.AquariumCollectables[2] = GeneralManager.otAjkula;
			AjkulaHolder.transform.position = new Vector3(0f, 0f, AjkulaHolder.transform.position.z);
			break;
		case 3:
			GeneralManager.otMeduza = 1;
			PlayerPrefs.SetInt("MEDUZA", 1);
			GeneralManager.AquariumCollectables[3] = GeneralManager.otMeduza;
			MeduzaHolder.transform.position = new Vector3(0f, 0f, MeduzaHolder.transform.position.z);
			break;
		case 4:
			GeneralManager.otKornjaca = 1;
			PlayerPrefs.SetInt("KORNJACA", 1);
			GeneralManager.AquariumCollectables[4] = GeneralManager.otKornjaca;
			KornjacaHolder.transform.position = new Vector3(0f, 0f, KornjacaHolder.transform.position.z);
			break;
		case 5:
			GeneralManager.otMorskiKonjic = 1;
			PlayerPrefs.SetInt("MORSKI_KONJIC", 1);
			GeneralManager.AquariumCollectables[5] = GeneralManager.otMorskiKonjic;
			MorskiKonjicHolder.transform.position = new Vector3(0f, 0f, MorskiKonjicHolder.transform.position.z);
			break;
		case 6:
			GeneralManager.otOktopus = 1;
			PlayerPrefs.SetInt("OKTOPUS", 1);
			GeneralManager.AquariumCollectables[6] = GeneralManager.otOktopus;
			OktopusHolder.transform.position = new Vector3(0f, 0f, OktopusHolder.transform.position.z);
			break;
		case 7:
			GeneralManager.otKraba = 1;
			PlayerPrefs.SetInt("KRABA", 1);
			GeneralManager.AquariumCollectables[7] = GeneralManager.otKraba;
			KrabaHolder.transform.position = new Vector3(0f, 0f, KrabaHolder.transform.position.z);
			break;
		case 8:
			GeneralManager.otZvezda = 1;
			PlayerPrefs.SetInt("ZVEZDA", 1);
			GeneralManager.AquariumCollectables[8] = GeneralManager.otZvezda;
			ZvezdaHolder.transform.position = new Vector3(0f, 0f, ZvezdaHolder.transform.position.z);
			break;
		case 9:
			GeneralManager.otKamenLevo = 1;
			PlayerPrefs.SetInt("KAMEN_LEVO", 1);
			GeneralManager.AquariumCollectables[9] = GeneralManager.otKamenLevo;
			KamenLevo.transform.position = new Vector3(0f, 0f, KamenLevo.transform.position.z);
			break;
		case 10:
			GeneralManager.otKamenDesno = 1;
			PlayerPrefs.SetInt("KAMEN_DESNO", 1);
			GeneralManager.AquariumCollectables[10] = GeneralManager.otKamenDesno;
			KamenDesno.transform.position = new Vector3(0f, 0f, KamenDesno.transform.position.z);
			break;
		case 11:
			GeneralManager.otTraveLevo = 1;
			PlayerPrefs.SetInt("TRAVE_LEVO", 1);
			GeneralManager.AquariumCollectables[11] = GeneralManager.otTraveLevo;
			TraveLevo.transform.position = new Vector3(0f, 0f, TraveLevo.transform.position.z);
			break;
		case 12:
			GeneralManager.otTraveDesno = 1;
			PlayerPrefs.SetInt("TRAVE_DESNO", 1);
			GeneralManager.AquariumCollectables[12] = GeneralManager.otTraveDesno;
			TraveDesno.transform.position = new Vector3(0f, 0f, TraveDesno.transform.position.z);
			break;
		case 13:
			GeneralManager.otAlge = 1;
			PlayerPrefs.SetInt("ALGE", 1);
			GeneralManager.AquariumCollectables[13] = GeneralManager.otAlge;
			Alge.transform.position = new Vector3(0f, 0f, Alge.transform.position.z);
			break;
		}
	}

	/// <summary>
	/// Starts the app_back action on the shared CMS instance; both back paths call it before
	/// changing scene.
	/// </summary>
	private void PrikazReklama() {
		ZenvirixCMS.Instance.StartCMSAction("app_back");
	}
}
