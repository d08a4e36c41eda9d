/*
 * Checks the rules behind the games through the same Session steps: how the hour and the day half
 * are judged, how targets are rolled by difficulty, how drags add up, how stop rounds are timed,
 * how stars become collectables, and how sounds, input, CMS messages and purchases are gated.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Session;

// The rules the jobs rest on, each through the scenes as the program joins them.
public class RuleTests {

	static void EnterSetTheTime (Session s) {
		s.Do("tap HolderPlay", "tap ClockSetTheTime", "wait 3");
	}

	// Turns of the minute hand, from noon, that set the target's hour on the day half asked for
	// or on the other one: forward from noon is PM, back from noon is AM.
	static int Turns (int[] target, bool rightHalf) {
		int hour = target[1] % 12;
		bool am = target[0] == 0;
		return am == rightHalf ? hour - 12 : hour;
	}

	[Fact]
	public void SetTheTime_ChecksTheDayHalfIn24HourAndAmPmModes () {
		// Modes 2 and 3 judge the day half, so the right hour in the wrong half is a miss;
		// StartsWith leaves room for text after the time.
		foreach (int mode in new[] { 2, 3 }) {
			using (Session s = new Session("ClockSettings=" + mode)) {
				EnterSetTheTime(s);
				int[] target = s.Target();
				Assert.StartsWith(target[1].ToString("00") + " : 00", Text("TextTimeNumber"));
				s.Do("drag Minute " + Turns(target, true) * 360);
				Assert.Contains("POGODAK", s.Do("tap ButtonSolve"));
				s.Do("wait 2.1", "drag Minute " + Turns(s.Target(), false) * 360);
				Assert.Contains("PROMASAJ", s.Do("tap ButtonSolve"));
			}
		}
	}

	[Fact]
	public void SetTheTime_RollsTargetsByDifficulty () {
		// Each pair is a difficulty and its minute step; twelve unanswered rounds give the logged
		// hFinal and mFinal targets, whose hours must lie in 1 to 11 and whose minutes must fall
		// on the step.
		foreach (int[] level in new[] { new[] { 1, 60 }, new[] { 2, 30 }, new[] { 3, 15 }, new[] { 4, 5 }, new[] { 5, 1 } }) {
			using (Session s = new Session("LevelSettings=" + level[0])) {
				EnterSetTheTime(s);
				for (int round = 0; round < 12; round++) {
					s.Do("tap ButtonSolve", "wait 2.1");
				}
				int[][] targets = Regex.Matches(s.Log, @"hFinal = (\d+), mFinal = (\d+)").Cast<Match>()
					.Select(m => new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) }).ToArray();
				Assert.All(targets, t => Assert.InRange(t[0], 1, 11));
				Assert.All(targets, t => Assert.Equal(0, t[1] % level[1]));
				// At least one minute must be off the doubled step, e.g. 15 or 45 at step 15,
				// proving the finer step is used; step 60 only gives 0, so it is exempt.
				Assert.Contains(targets, t => t[1] % (level[1] * 2) != 0 || level[1] == 60);
			}
		}
	}

	[Fact]
	public void MoveHands_CountsTurnsAcrossTwelve () {
		using (Session s = new Session()) {
			EnterSetTheTime(s);
			// A 390 degree minute drag stores -390 and moves the hour hand a twelfth: 360 - 32.5 =
			// 327.5; dragging back 420 leaves 30.
			s.Do("drag Minute 390");
			Assert.Equal(-390f, MoveHandsOnMouseDown.TOTAL_ROTATION);
			Assert.Equal(327.5f, Get("Hour").transform.localRotation.eulerAngles.z, 1);
			s.Do("drag Minute -420");
			Assert.Equal(30f, MoveHandsOnMouseDown.TOTAL_ROTATION);
			// fullRotations counts hour drags in 30 degree steps with the sign flipped: 390 gives
			// -13, 60 back gives -11, and a new round starts again, so 30 gives -1.
			s.Do("tap ButtonSolve", "wait 2.1", "drag Hour 390");
			Assert.Equal(-13f, MoveHandsOnMouseDown.fullRotations);
			s.Do("drag Hour -60");
			Assert.Equal(-11f, MoveHandsOnMouseDown.fullRotations);
			s.Do("tap ButtonSolve", "wait 2.1", "drag Hour 30");
			Assert.Equal(-1f, MoveHandsOnMouseDown.fullRotations);
			s.Do("drag Minute 90", "drag Hour 137", "drag Minute 30");
			Assert.Equal(183.5f, Get("Hour").transform.localRotation.eulerAngles.z, 1);
		}
	}

	static int StopMinute (Session s) {
		return int.Parse(Regex.Match(Text("TextTimeNumber"), @": (\d+)").Groups[1].Value);
	}

	// Starts a round and stops the minute hand on the target, or at once when it should miss.
	static string PlayRound (Session s, bool hit, float secondsPerMinute) {
		s.Do("tap ButtonStart");
		// A hit waits 2 s plus the target minute and a half, e.g. minute 12 at 0.6 gives 2 + 12.5
		// x 0.6 = 9.5 s; a miss stops at 2.2 s.
		float wait = 2 + (hit ? (StopMinute(s) + 0.5f) * secondsPerMinute : 0.2f);
		string round = s.Do("wait " + wait.ToString(CultureInfo.InvariantCulture), "tap ButtonStopDole");
		s.Do("wait 2");
		return round;
	}

	[Fact]
	public void StopTheClock_SpeedsStopsAndTargets () {
		using (Session s = new Session("ClockSettings=2")) {
			s.Do("tap HolderPlay", "tap StopericaStopTheClock", "wait 3");
			// Speed stops at both ends: three right taps reach Faster and five left taps Slower,
			// and during a round the speed button changes nothing.
			s.Do("tap ButtonSpeedRight", "tap ButtonSpeedRight", "tap ButtonSpeedRight");
			Assert.Equal("Faster", Text("TextSlow"));
			for (int i = 0; i < 5; i++) {
				s.Do("tap ButtonSpeedLeft");
			}
			Assert.Equal("Slower", Text("TextSlow"));
			bool sawMorning = false;
			for (int round = 0; round < 6; round++) {
				s.Do("tap ButtonStart", "wait 2.1", "tap ButtonSpeedRight");
				Assert.Equal("Slower", Text("TextSlow"));
				// The hand's hour is 360 - z over 30; the shown hour must match it mod 12, and in
				// 24-hour mode at least one round must show it below 12.
				int hand = (int)System.Math.Round((360 - Get("Hour").transform.localRotation.eulerAngles.z) / 30);
				Assert.Matches(@"^\d\d : \d\d$", Text("TextTimeNumber"));
				int shown = int.Parse(Regex.Match(Text("TextTimeNumber"), @"^(\d+) :").Groups[1].Value);
				Assert.True(shown % 12 == hand % 12, shown + " shown for hour " + hand);
				Assert.InRange(StopMinute(s), 10, 59);
				sawMorning |= shown == hand && hand < 12;
				Assert.Contains("PORAZ", s.Do("tap ButtonStopDole"));
				s.Do("wait 2");
			}
			Assert.True(sawMorning);
			Assert.Equal(6, Pref("StopClock1Wrong"));
		}
		// Seed 2 asks for 18 minutes; the hand stopped at 3 minutes (18 degrees) is a miss.
		using (Session s = new Session(seed: 2)) {
			s.Do("tap HolderPlay", "tap StopericaStopTheClock", "wait 3", "tap ButtonStart");
			Assert.Equal(18, StopMinute(s));
			Assert.Contains("PORAZ", s.Do("wait 4.1", "tap ButtonStopDole"));
		}
	}

	[Fact]
	public void SetTheTime_GivesAStarEachThreeAndAnUncollectedCreatureAtFive () {
		string allButKraba = "DELFIN=1 KIT=1 AJKULA=1 MEDUZA=1 KORNJACA=1 MORSKI_KONJIC=1 OKTOPUS=1 ZVEZDA=1 KAMEN_LEVO=1 KAMEN_DESNO=1 TRAVE_LEVO=1 TRAVE_DESNO=1 ALGE=1";
		// Four stars and three hits give the fifth; 0.8 s later the stars reset, 0.6 s after that
		// KRABA, the only one not collected, is granted and its holder set at x 0, and 3 s on the
		// aquarium shows 14 of 14.
		using (Session s = new Session("SET_THE_TIME_STARS=4 " + allButKraba)) {
			EnterSetTheTime(s);
			Assert.True(Get("Star4").GetComponent<SpriteRenderer>().enabled);
			Assert.False(Get("Star5").GetComponent<SpriteRenderer>().enabled);
			for (int round = 0; round < 3; round++) {
				Assert.Contains("POGODAK", s.Do("drag Minute " + s.Target()[1] * 360, "tap ButtonSolve"));
				if (round < 2) {
					s.Do("wait 2.1");
				}
			}
			Assert.True(Get("Star5").GetComponent<SpriteRenderer>().enabled);
			s.Do("wait 0.8");
			Assert.Equal(0, Pref("SET_THE_TIME_STARS"));
			Assert.False(Get("Star1").GetComponent<SpriteRenderer>().enabled);
			s.Do("wait 0.6");
			Assert.Equal(1, Pref("KRABA"));
			Assert.Equal(0f, Get("KrabaHolder").transform.position.x);
			s.Do("wait 3");
			Assert.Equal("Akvarijum", Application.loadedLevelName);
			Assert.Equal("You have 14 out of 14 collectables", Text("NumberOfAnimals"));
			s.Do("tap ButtonBack", "wait 2.1");
			Assert.Equal("Sat", Application.loadedLevelName);
		}
		// Five stars saved by a visit left before their reward are paid out on the next one.
		using (Session s = new Session("SET_THE_TIME_STARS=5 " + allButKraba)) {
			EnterSetTheTime(s);
			s.Do("wait 1.3");
			Assert.Equal(0, Pref("SET_THE_TIME_STARS"));
			Assert.Equal(1, Pref("KRABA"));
		}
	}

	[Fact]
	public void StopTheClock_ShowsAllCollectablesAtFiveStarsWhenNoneIsLeft () {
		string all = "DELFIN=1 KIT=1 AJKULA=1 MEDUZA=1 KORNJACA=1 MORSKI_KONJIC=1 OKTOPUS=1 KRABA=1 ZVEZDA=1 KAMEN_LEVO=1 KAMEN_DESNO=1 TRAVE_LEVO=1 TRAVE_DESNO=1 ALGE=1";
		using (Session s = new Session("STOP_THE_CLOCK_STARS=4 " + all)) {
			s.Do("tap HolderPlay", "tap StopericaStopTheClock", "wait 3");
			// One miss, then three hits; with every collectable held, the log says none is left,
			// yet the stars reset and the aquarium opens, and Escape returns to StopTheClock.
			Assert.DoesNotContain("Povecan TACAN", PlayRound(s, false, 0.6f));
			for (int round = 0; round < 3; round++) {
				Assert.Contains("Povecan TACAN", PlayRound(s, true, 0.6f));
			}
			Assert.Contains("Nema vise collectables", s.Log);
			Assert.Equal(0, Pref("STOP_THE_CLOCK_STARS"));
			Assert.Equal(3, Pref("StopClock3Correct"));
			s.Do("wait 1.5");
			Assert.Equal("Akvarijum", Application.loadedLevelName);
			s.Do("key Escape", "wait 2.1");
			Assert.Equal("StopTheClock", Application.loadedLevelName);
		}
	}

	[Fact]
	public void GeneralManager_UnlocksCollectablesAndGatesSounds () {
		using (Session s = new Session("SOUND=0")) {
			// Index 5 is MORSKI_KONJIC and is saved to the file at once; 14 is past the last slot,
			// 13, and changes nothing.
			GeneralManager.CollectableUnlock(5);
			GeneralManager.CollectableUnlock(14);
			Assert.Equal(1, GeneralManager.otMorskiKonjic);
			Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0 }, GeneralManager.AquariumCollectables);
			Assert.Contains("MORSKI_KONJIC=1", File.ReadAllText(s.prefsPath));
			// Only lines logged after start count: with SOUND=0 no sound plays, after sound=1 the
			// two clicks leave one line, and with music=0 the stop logs but the play does not.
			int start = s.Log.Length;
			GeneralManager.ClickPlay();
			GeneralManager.DelfinPlay();
			GeneralManager.IncorrectAnswerPlay();
			GeneralManager.sound = 1;
			GeneralManager.ClickPlay();
			GeneralManager.ClickPlay();
			GeneralManager.music = 0;
			GeneralManager.BackgroundMusicStop();
			GeneralManager.BackgroundMusicPlay();
			Assert.Equal(new[] { "sound Click played", "sound BackgroundSound stopped" },
				s.Log.Substring(start).Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
		}
	}

	[Fact]
	public void Input_SeesNothingWhileInteractionIsOff () {
		using (Session s = new Session()) {
			// With interaction off, taps and keys do nothing; in the game multitouch is off and a
			// drag leaves the minute hand at 0.
			s.Do("send ZenvirixCMS TurnOffUserInteraction");
			Assert.DoesNotContain("SettingsTableShow", s.Do("tap HolderSettings"));
			Assert.DoesNotContain("BoxZaZivotinjeShow", s.Do("key Escape"));
			s.Do("send ZenvirixCMS TurnOnUserInteraction");
			Assert.Contains("SettingsTableShow", s.Do("tap HolderSettings"));
			EnterSetTheTime(s);
			Assert.False(UnityEngine.Input.multiTouchEnabled);
			s.Do("send ZenvirixCMS TurnOffUserInteraction", "drag Minute 90");
			Assert.Equal(0f, Get("Minute").transform.localRotation.eulerAngles.z);
		}
	}

	[Fact]
	public void Cms_MessagesThatDoNotParse () {
		using (Session s = new Session()) {
			// Messages short of a '#' part throw in the handler and the exception's type is
			// logged; a dashed date fails to parse, a false ready or a non-Ready banner starts
			// nothing, and an empty reward logs an empty count.
			Assert.Contains("IndexOutOfRangeException", s.Do("send ZenvirixCMS ValueFromServer 10#83"));
			Assert.Contains("IndexOutOfRangeException", s.Do("send ZenvirixCMS isActionLoadedResult Ready"));
			Assert.Contains("app_x nije dostupan", s.Do("send ZenvirixCMS isActionLoadedResult NotReady#app_x"));
			Assert.Contains("FormatException", s.Do("send ZenvirixCMS CurrentTime 2026-12-14 18:05"));
			string failed = s.Do("send ZenvirixCMS onCMSReady false");
			Assert.False(ZenvirixCMS.cmsReady);
			Assert.DoesNotContain("startAction", failed);
			Assert.DoesNotContain("showBanner", s.Do("send ZenvirixCMS BannerAlert Unavailable"));
			GameObject.Find("ZenvirixCMS").SendMessage("RewardFinished", "");
			Assert.EndsWith("Reward finnished \n", s.Log.Replace("\r", ""));
			// Once the aquarium is open, a ready banner is not shown.
			s.Do("tap DelfinHolder");
			Assert.DoesNotContain("showBanner", s.Do("send ZenvirixCMS BannerAlert Ready"));
		}
	}

	[Fact]
	public void Purchases_OtherProductsChangeNothingAndTheManagerSavesOffMain () {
		using (Session s = new Session()) {
			// Another product keeps the button and ADS at -1; the manager's message still saves
			// ADS=0 after Main is left.
			s.Do("send AndroidInApp KupljenInApp otherproduct");
			Assert.True(Get("RemoveAds").activeInHierarchy);
			Assert.Equal(-1, Pref("ADS"));
			s.Do("tap DelfinHolder", "send ZenvirixManager InAppPurchased RemoveAds");
			Assert.Equal(0, Pref("ADS"));
		}
	}
}
