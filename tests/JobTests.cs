/*
 * Plays each feature through a Session. A constructor string seeds prefs, Do runs tap, key, drag,
 * wait and send steps and returns the text they logged, and Restart starts again on the saved
 * prefs. Each test checks that returned text, prefs read back through Pref, and the state of named
 * objects read through Get, Text and Sprite.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Session;

// One test for each job of the design, played from the start as a player plays it.
public class JobTests {

	/// <summary>
	/// Colours expected on the chosen option's text (green) and on the others (gray), e.g.
	/// DifficultyText4 is green under LevelSettings=4.
	/// </summary>
	static readonly Color green = new Color32(2, 147, 147, 255);
	static readonly Color gray = new Color32(77, 76, 76, 255);

	static Color TextColour (string name) {
		return Get(name).GetComponent<TextMesh>().color;
	}

	static float Angle (string name) {
		return Get(name).transform.localRotation.eulerAngles.z;
	}

	[Fact]
	public void Start_ShowsWhatThePrefsHold () {
		// Each pref shows on Main: LevelSettings=4 greens DifficultyText4, ClockSettings=3 greens
		// ClockText3, SelectedClock=2 picks the face, ADS=0 hides RemoveAds and DELFIN=1 fills the
		// first collectable slot.
		using (Session s = new Session("LevelSettings=4 ClockSettings=3 SelectedClock=2 SetTime2Correct=7 SetTime2Wrong=2 StopClock5Wrong=3 ADS=0 DELFIN=1")) {
			s.Do("wait 0.1");
			Assert.Contains("scene Main loaded", s.Log);
			Assert.Contains("sound BackgroundSound played", s.Log);
			Assert.Contains("Android call: showBanner(banner)", s.Log);
			Assert.Equal(green, TextColour("DifficultyText4"));
			Assert.Equal(gray, TextColour("DifficultyText1"));
			Assert.Equal(green, TextColour("ClockText3"));
			Assert.Equal("Clock2", Sprite("Clock"));
			// Scores read correct/wrong: SetTime2Correct=7 and SetTime2Wrong=2 give 7/2, while
			// level 5 of the stop game has only a wrong count of 3, so it shows 0/3.
			Assert.Equal("7/2", Text("SetLevel2Score"));
			Assert.Equal("0/3", Text("StopLevel5Score"));
			Assert.False(Get("RemoveAds").activeInHierarchy);
			Assert.Equal(1, GeneralManager.AquariumCollectables[0]);
			// The hour hand is expected at -30 degrees per hour of local time, e.g. -270 at 9;
			// taking the expected value back through Quaternion.Euler puts both sides in the same
			// angle range, and they are compared to one decimal place.
			Assert.Equal(Quaternion.Euler(0, 0, DateTime.Now.Hour * -30).eulerAngles.z, Angle("Hour"), 1);
		}
	}

	[Fact]
	public void Settings_SaveAndShowDifficultyAndClockType () {
		using (Session s = new Session()) {
			// Each dialog is checked by its show and hide animation names in the log; Escape, the
			// exit button and the dark backdrop each close it.
			Assert.Contains("SettingsTableShow", s.Do("tap HolderSettings"));
			s.Do("tap DifficultyButton3", "tap ClockButton2");
			Assert.Equal(3, Pref("LevelSettings"));
			Assert.Equal(2, Pref("ClockSettings"));
			Assert.Equal(green, TextColour("DifficultyText3"));
			Assert.Equal(gray, TextColour("ClockText1"));
			Assert.Equal("SettingsButtonZeleni", Sprite("DifficultyButton3"));
			Assert.Equal("SettingsButtonBeli", Sprite("ClockButton1"));
			Assert.Contains("SettingsTableHide", s.Do("key Escape"));
			s.Do("tap HolderSettings");
			Assert.Contains("SettingsTableHide", s.Do("tap ButtonExitSettings"));
			s.Do("tap HolderSettings");
			Assert.Contains("SettingsTableHide", s.Do("tap SettingsDark"));
			// Restart proves the choices were stored in prefs, not only drawn.
			s.Restart();
			Assert.Equal(green, TextColour("DifficultyText3"));
			Assert.Equal(green, TextColour("ClockText2"));
		}
	}

	[Fact]
	public void MusicAndSound_AreToggledAndSaved () {
		using (Session s = new Session()) {
			// Music off stops the background sound and stores MUSIC=0, so it does not start after
			// Restart.
			Assert.Contains("sound BackgroundSound stopped", s.Do("tap ButtonMusic"));
			Assert.Equal(0, Pref("MUSIC"));
			Assert.Equal("ButtonMusicOff", Sprite("ButtonMusic"));
			Assert.DoesNotContain("BackgroundSound played", s.Restart());
			Assert.Contains("sound BackgroundSound played", s.Do("tap ButtonMusic"));
			// With SOUND=0 stored, a later tap gives no click sound.
			s.Do("tap ButtonSound", "wait 1");
			Assert.Equal(0, Pref("SOUND"));
			Assert.Equal("ButtonSoundOff", Sprite("ButtonSound"));
			Assert.DoesNotContain("sound Click played", s.Do("tap HolderSettings"));
		}
	}

	[Fact]
	public void Statistics_OpenCloseAndReset () {
		using (Session s = new Session("SetTime1Correct=4 StopClock3Wrong=2")) {
			// SetTime1Correct=4 with no wrong count shows 4/0; the reset zeroes both the prefs and
			// the labels.
			Assert.Equal("4/0", Text("SetLevel1Score"));
			Assert.Contains("StatisticTableShow", s.Do("tap HolderStatistic"));
			s.Do("tap ButtonReset");
			Assert.Equal(0, Pref("SetTime1Correct"));
			Assert.Equal(0, Pref("StopClock3Wrong"));
			Assert.Equal("0/0", Text("SetLevel1Score"));
			Assert.Equal("0/0", Text("StopLevel3Score"));
			Assert.Contains("StatisticTableHide", s.Do("tap StatsButtonExit"));
			s.Do("tap HolderStatistic");
			Assert.Contains("StatisticTableHide", s.Do("tap StatsDark"));
			s.Do("tap HolderStatistic");
			Assert.Contains("StatisticTableHide", s.Do("key Escape"));
		}
	}

	[Fact]
	public void ClockFace_IsSwappedAfterTheMoveAndUsedInTheGames () {
		using (Session s = new Session()) {
			Assert.Contains("ChooseClockShow", s.Do("tap HolderClock"));
			// Choosing a face closes the dialog at once but keeps the old sprite until the move
			// ends; a second later Clock4 and Minute4 are on and SelectedClock is 4.
			Assert.Contains("ChooseClockHide", s.Do("tap Clock4"));
			Assert.Equal("Clock1", Sprite("Clock"));
			s.Do("wait 1");
			Assert.Equal("Clock4", Sprite("Clock"));
			Assert.Equal("Minute4", Sprite("Minute"));
			Assert.Equal(4, Pref("SelectedClock"));
			Transform clock = Get("Clock").transform;
			// The face must hold its two hands and then the bear eyes, in that order.
			Assert.Equal(new[] { "Minute", "Hour", "HolderBearEyes(Clone)" }, Enumerable.Range(0, clock.childCount).Select(i => clock.GetChild(i).name));
			s.Do("tap HolderClock");
			Assert.Contains("ChooseClockHide", s.Do("tap ClockExit"));
			s.Do("tap HolderClock");
			Assert.Contains("ChooseClockHide", s.Do("tap SatCollider"));
			// The game scene uses the same face, and the bear eyes are again children of Clock.
			s.Do("tap HolderPlay", "tap ClockSetTheTime", "wait 3");
			Assert.Equal("Clock4", Sprite("Clock"));
			Assert.Equal("Clock", GameObject.Find("HolderBearEyes(Clone)").transform.parent.name);
		}
	}

	[Fact]
	public void PlayPanel_SlidesInPlacesBackAndSlidesBack () {
		using (Session s = new Session()) {
			Assert.Contains("PomeranjeMainNaDesno", s.Do("tap HolderPlay"));
			// The back button's renderer stays off while the panel slides and is on after 1.2 s,
			// 0.8 world units right of the left screen edge.
			Assert.False(Get("ButtonBack").GetComponent<SpriteRenderer>().enabled);
			s.Do("wait 1.2");
			Assert.True(Get("ButtonBack").GetComponent<SpriteRenderer>().enabled);
			Assert.Equal(Camera.main.ViewportToWorldPoint(Vector3.zero).x + 0.8f, Get("ButtonBack").transform.position.x, 3);
			Assert.Contains("PomeranjeMainNaLevo", s.Do("tap ButtonBack"));
			// With the panel already back, a second back tap starts no slide.
			Assert.DoesNotContain("PomeranjeMainNaLevo", s.Do("tap ButtonBack"));
			s.Do("tap HolderPlay");
			Assert.Contains("PomeranjeMainNaLevo", s.Do("key Escape"));
		}
	}

	[Fact]
	public void SetTheTime_JudgesTheHandsAndCountsScores () {
		using (Session s = new Session()) {
			s.Do("tap HolderPlay", "tap ClockSetTheTime", "wait 3");
			Assert.Equal("Sat", Application.loadedLevelName);
			// Target()[1] is the hour asked for, as the shown text confirms. That many full minute
			// turns set it, e.g. 3 x 360 = 1080 degrees, and the day window turns 15 degrees per
			// hour, 45 for 3.
			int hour = s.Target()[1];
			Assert.Equal(hour.ToString("00") + " : 00", Text("TextTimeNumber"));
			s.Do("drag Minute " + hour * 360);
			Assert.Equal(hour * 15f, Angle("BackgroundProzor"), 1);
			Assert.NotEqual(MoveHandsOnMouseDown.pos1, Get("Sun").transform.localPosition.y);
			Assert.Contains("POGODAK", s.Do("tap ButtonSolve"));
			Assert.Equal(1, Pref("SetTime1Correct"));
			s.Do("wait 2.1");
			// The second round is set with the hour hand at 30 degrees per hour; the third is
			// answered without a drag and counts as a miss.
			s.Do("drag Hour " + s.Target()[1] * 30);
			Assert.Contains("POGODAK", s.Do("tap ButtonSolve"));
			s.Do("wait 2.1");
			Assert.Contains("PROMASAJ", s.Do("tap ButtonSolve"));
			Assert.Equal(2, Pref("SetTime1Correct"));
			Assert.Equal(1, Pref("SetTime1Wrong"));
			Assert.Equal("2", Text("TextCorrect"));
			Assert.Equal("1", Text("TextIncorrect"));
			s.Do("tap ButtonBack", "wait 2.1");
			Assert.Equal("Main", Application.loadedLevelName);
		}
	}

	[Fact]
	public void StopTheClock_HitsOnTheMinuteAndMissesAfterAFullTurn () {
		using (Session s = new Session()) {
			s.Do("tap HolderPlay", "tap StopericaStopTheClock", "wait 3", "tap ButtonStart");
			// The start shows the target as hh : mm with the hour hand already on it at 360 - 30
			// per hour, e.g. 04 gives 240.
			Match target = Regex.Match(Text("TextTimeNumber"), @"^(\d\d) : (\d\d)$");
			Assert.Equal(360 - int.Parse(target.Groups[1].Value) * 30, Angle("Hour"), 1);
			// Waits 2 s plus the target minute and a half at 0.6 s per minute, e.g. minute 20
			// gives 2 + 20.5 x 0.6 = 14.3 s, so the stop falls mid-minute on the target.
			s.Do("wait " + (2 + (int.Parse(target.Groups[2].Value) + 0.5) * 0.6).ToString(CultureInfo.InvariantCulture));
			Assert.Contains("Povecan TACAN", s.Do("tap ButtonStopDole"));
			Assert.Equal(1, Pref("StopClock3Correct"));
			// A round left to run for 40 s without a stop counts as wrong.
			s.Do("wait 2", "tap ButtonStart", "wait 40");
			Assert.Equal(1, Pref("StopClock3Wrong"));
			Assert.Equal("1", Text("TextIncorrect"));
			s.Do("key Escape", "wait 2.1");
			Assert.Equal("Main", Application.loadedLevelName);
		}
	}

	[Fact]
	public void Loading_TurnsTheChosenHandsThenLoadsTheScene () {
		using (Session s = new Session()) {
			// After 1 s the Loading scene has LoadingSat hidden and StopericaVelika turned; 1.1 s
			// later the game loads, and Escape goes back through Loading with LoadingStoperica
			// shown.
			s.Do("tap HolderPlay", "tap StopericaStopTheClock", "wait 1");
			Assert.Equal("Loading", Application.loadedLevelName);
			Assert.False(Get("LoadingSat").activeInHierarchy);
			Assert.NotEqual(0f, Angle("StopericaVelika"));
			s.Do("wait 1.1");
			Assert.Equal("StopTheClock", Application.loadedLevelName);
			s.Do("key Escape", "wait 1");
			Assert.Equal("Loading", Application.loadedLevelName);
			Assert.True(Get("LoadingStoperica").activeInHierarchy);
			s.Do("wait 1.1");
			Assert.Equal("Main", Application.loadedLevelName);
		}
	}

	[Fact]
	public void Aquarium_ShowsCollectedItemsPlaysThemAndResets () {
		using (Session s = new Session("DELFIN=1 ALGE=1")) {
			s.Do("tap DelfinHolder");
			// DELFIN and ALGE give 2 of 14; collected items are shown and others, such as
			// KitHolder, hidden, and tapping one in the aquarium plays its sound.
			Assert.Equal("You have 2 out of 14 collectables", Text("NumberOfAnimals"));
			Assert.True(Get("DelfinHolder").activeInHierarchy);
			Assert.True(Get("MorskaTrava3").activeInHierarchy);
			Assert.False(Get("KitHolder").activeInHierarchy);
			Assert.Contains("sound SoundDelfin played", s.Do("tap DelfinHolder"));
			// No on the restart question keeps the prefs; Yes clears them and hides the items.
			Assert.Contains("BoxZaZivotinjeHide", s.Do("tap ButtonRestart", "tap ButtonNo"));
			Assert.Equal(1, Pref("DELFIN"));
			s.Do("tap ButtonRestart", "tap ButtonYes");
			Assert.Equal(0, Pref("DELFIN"));
			Assert.Equal("You have 0 out of 14 collectables", Text("NumberOfAnimals"));
			Assert.False(Get("DelfinHolder").activeInHierarchy);
			s.Do("key Escape");
			Assert.Equal("Main", Application.loadedLevelName);
		}
	}

	[Fact]
	public void ExitPopup_OpensAsksForTheExitActionAndCloses () {
		using (Session s = new Session()) {
			// Escape on Main opens the exit box, Yes asks the activity for the app_exit action, No
			// closes the box, and a No with the box already shut logs nothing.
			Assert.Contains("BoxZaZivotinjeShow", s.Do("key Escape"));
			Assert.Contains("Android call: startAction(app_exit)", s.Do("tap ButtonYes"));
			Assert.Contains("BoxZaZivotinjeHide", s.Do("tap ButtonNo"));
			Assert.DoesNotContain("BoxZaZivotinje", s.Do("tap ButtonNo"));
			s.Do("key Escape");
			Assert.Contains("BoxZaZivotinjeHide", s.Do("key Escape"));
		}
	}

	[Fact]
	public void RemoveAds_AsksToBuyAndHidesOnThePurchaseCallbacks () {
		using (Session s = new Session()) {
			// A tap only asks the activity to buy; ADS keeps its default of -1 and the button
			// stays until the purchase callback names the same product.
			Assert.Contains("Android call: PorukaOdUnity(removeadsclock1)", s.Do("tap RemoveAds"));
			Assert.True(Get("RemoveAds").activeInHierarchy);
			Assert.Equal(-1, Pref("ADS"));
			s.Do("send AndroidInApp KupljenInApp removeadsclock1");
			Assert.False(Get("RemoveAds").activeInHierarchy);
			Assert.Equal(0, Pref("ADS"));
			s.Restart();
			Assert.False(Get("RemoveAds").activeInHierarchy);
		}
		// Either manager message, purchase or restore, also removes the ads.
		foreach (string message in new[] { "RemoveAds", "Restore" }) {
			using (Session s = new Session()) {
				s.Do("send ZenvirixManager InAppPurchased " + message);
				Assert.False(Get("RemoveAds").activeInHierarchy);
				Assert.Equal(0, Pref("ADS"));
			}
		}
	}

	[Fact]
	public void MoreAppsLampStarsAndPlayLetters () {
		using (Session s = new Session()) {
			Assert.Contains("URL opened: https://play.google.com/store/apps/developer?id=Example+Studio", s.Do("tap HolderMoreApps"));
			// The lamp toggles its renderer on each tap; the Play letters start at 0.8 green and
			// are back at 1 after 0.6 s.
			s.Do("tap Upaljena_lampa");
			Assert.True(Get("Upaljena_lampa").GetComponent<SpriteRenderer>().enabled);
			s.Do("tap Upaljena_lampa");
			Assert.False(Get("Upaljena_lampa").GetComponent<SpriteRenderer>().enabled);
			Assert.Contains("animation Zvezdice_na_vrata Zvezdice", s.Do("tap Zvezdice_na_vrata"));
			s.Do("tap HolderPlay");
			Assert.Equal(0.8f, Get("Play_Y").renderer.sharedMaterial.color.g, 3);
			s.Do("wait 0.6");
			Assert.Equal(1f, Get("Play_Y").renderer.sharedMaterial.color.g, 3);
		}
	}

	[Fact]
	public void PrivacyPolicy_HiddenOpenedLinkedAndClosed () {
		using (Session s = new Session()) {
			s.Do("wait 0.1");
			Assert.False(Get("CanvasPrivacyPolicy").activeInHierarchy);
			// While the canvas is hidden its button cannot be tapped; once open it logs the policy
			// address, and the close button hides it again.
			Assert.Contains("nothing to tap", s.Do("tap ButtonPrivacyPolicy"));
			s.Do("tap PrivacyPolicy");
			Assert.True(Get("CanvasPrivacyPolicy").activeInHierarchy);
			Assert.Contains("URL opened: https://example.com/privacy-policy", s.Do("tap ButtonPrivacyPolicy"));
			s.Do("tap ButtonClosePrivacyPolicy");
			Assert.False(Get("CanvasPrivacyPolicy").activeInHierarchy);
			Get("PrivacyPolicy").GetComponent<OpenPrivacyPolicyScript>().openPrivacyPolicy();
			Assert.True(Get("PrivacyPolicy").GetComponent<OpenPrivacyPolicyScript>().getCanvasActive());
		}
	}

	[Fact]
	public void Cms_CallbacksAreHandledAndCallsReachTheActivity () {
		using (Session s = new Session()) {
			// A ready CMS starts the app_start action and shows the banner; the other messages are
			// split on '#', and CurrentTime is read in day.month.year order, as the expected
			// DateTime shows.
			string ready = s.Do("send ZenvirixCMS onCMSReady true");
			Assert.True(ZenvirixCMS.cmsReady);
			Assert.Contains("Android call: startAction(app_start)", ready);
			Assert.Contains("Android call: showBanner(banner)", ready);
			Assert.Contains("Android call: showBanner(banner)", s.Do("send ZenvirixCMS BannerAlert Ready"));
			Assert.True(ZenvirixCMS.bannerReady);
			Assert.Contains("option:10 i field:83 sa servera je: 5", s.Do("send ZenvirixCMS ValueFromServer 10#83#5"));
			Assert.Contains("Reward finnished Nagrade : 5", s.Do("send ZenvirixCMS RewardFinished 5"));
			Assert.Contains("app_start je dostupan", s.Do("send ZenvirixCMS isActionLoadedResult Ready#app_start"));
			Assert.Contains("serveru je: " + new DateTime(2026, 12, 14, 18, 5, 9), s.Do("send ZenvirixCMS CurrentTime 14.12.2026 18:05:09"));
			// Calls made through the CMS object reach the activity as logged Android calls.
			ZenvirixCMS cms = ZenvirixCMS.Instance;
			cms.HideBanner();
			cms.StartCMSAction("app_back");
			cms.IsActionLoaded("app_exit");
			cms.GetValueFromServer("10", "83");
			cms.GetCurrentTimeFromServer();
			foreach (string call in new[] { "hideBanner()", "startAction(app_back)", "isActionLoaded(app_exit)", "getValue(10, 83)", "getCurrentTimeFromServer()" }) {
				Assert.Contains("Android call: " + call, s.Log);
			}
		}
	}

	[Fact]
	public void IosBindings_CallNothingOffTheIPhone () {
		using (Session s = new Session()) {
			// Passes if none of the four calls throws while the platform reads Android.
			ZenvirixCMSBinding.sendMessage("app");
			ZenvirixFlurryBinding.sendMessage("app");
			ZenvirixInAppBinding.sendMessage("app");
			ZenvirixOtherMessagesBinding.sendMessage("app");
			Assert.Equal(RuntimePlatform.Android, Application.platform);
		}
	}
}
