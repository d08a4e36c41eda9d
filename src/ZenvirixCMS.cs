/*
 * Bridges a Unity scene to a Java activity on Android. Public methods look up the current activity
 * through UnityPlayer and call a named Java method with string arguments. Private one-string
 * methods take incoming messages, split '#'-separated fields and log a status text. Handlers share
 * the statusText field and log it after their switch, so a message that matches no case re-logs
 * the previous text. A "true" message to onCMSReady sets the static cmsReady flag, starts the
 * "app_start" action and requests the "banner" banner.
 */
using System;
using System.Xml.Serialization;
using System.Globalization;

using UnityEngine;

[RequireComponent(typeof(Input))]
public class ZenvirixCMS : MonoBehaviour {

	#region Variables
	/// <summary>
	/// Last status message; handlers and outgoing calls overwrite it before Logger prints it, and a
	/// switch that matches nothing leaves it unchanged.
	/// </summary>
	private string statusText;

	/// <summary>
	/// Written only by SetOptionID and read by the parameterless GetValueFromServer.
	/// </summary>
	private string optionID;

	private string fieldID;

	/// <summary>
	/// Read once in Awake, so changing it later has no effect on an object that already exists.
	/// </summary>
	public bool transferObjectsBetweenScenes = true;

	static ZenvirixCMS instance;

	/// <summary>
	/// Static so other code can poll readiness without the instance; set by onCMSReady and reset
	/// only by a "false" message.
	/// </summary>
	public static bool cmsReady = false;
	/// <summary>
	/// Set to true by BannerAlert on "Ready" and never cleared in this class.
	/// </summary>
	public static bool bannerReady = false;

	#endregion

	/// <summary>
	/// Looks the instance up lazily on first use and caches it. This returns null while no
	/// ZenvirixCMS exists in the loaded scene.
	/// </summary>
	public static ZenvirixCMS Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType (typeof(ZenvirixCMS)) as ZenvirixCMS;
			}
			return instance;
		}
	}

	void Awake () {
		// Gives the game object the class name, so anything that addresses it by name finds it as
		// "ZenvirixCMS" whatever it was called in the scene.
		gameObject.name = this.GetType ().Name;

		if (transferObjectsBetweenScenes == true) {
			// Keeps the object alive across scene loads, which is why BannerAlert checks which
			// scene is loaded.
			DontDestroyOnLoad (gameObject);
		}
	}

	// Use this for initialization
	void Start () {

	}

	private void Logger(string text)
	{
		Debug.Log (text);
	}

	#region CMS

	void onCMSReady(string msg) {
		switch (msg) {
		case "true":
			cmsReady = true;
			statusText = "CMS je inicijalizovan :)";
			// Both follow-up requests go through the Java bridge, and a failure there only
			// produces a log line.
			StartCMSAction("app_start");

			ShowBanner("banner");
			break;
		case "false":
			statusText = "Doslo je do greske, CMS jos uvek nije inicijalizovan!";
			cmsReady = false;
			break;
		}

		Logger (statusText);
	}

	#endregion

	#region Input

	public void TurnOffUserInteraction() {
		Logger ("TurnOffUserInteraction");
		Input.TurnOffUserInteraction();	}

	public void TurnOnUserInteraction() {
		Logger ("TurnOnUserInteraction");
		Input.TurnOnUserInteraction();	}

	#endregion

	#region Offer Wall

	void ValueFromServer(string msg) {
		// Expects at least three '#'-separated parts in the order option, field, value:
		// "opt#dailyReward#5" gives option "opt", field "dailyReward", value "5". Fewer parts
		// throw IndexOutOfRangeException, and extra parts are ignored.
		string[] vals = msg.Split ('#');

		string value = vals[2];
		string fieldString = vals [1];
		string optionString = vals [0];

		statusText = "Procitana vrednost za option:" + optionString + " i field:" + fieldString + " sa servera je: " + value;

		switch (fieldString) {
		case "dailyReward":
			break;
		case "facebookPostReward":
			break;
		}
		Logger (statusText);
	}

	#endregion

	#region Banner

	void BannerAlert(string message) {
		switch (message) {
		case "Ready":
			statusText = "Banner ready!";

			bannerReady = true;

			// The banner is shown only when the loaded scene is named "Main"; in other scenes
			// readiness is only recorded in bannerReady.
			if (Application.loadedLevelName.Equals("Main"))
			{
				Debug.Log("Loaded scene is MAIN MENU !!!!!!!!!!!!!!!!!!!!!!!!!");
				ShowBanner("banner");
			}

			break;
		case "Unavailable":
			statusText = "Banner unavailable!";
			break;
		}

		Logger (statusText);
	}

	#endregion

	#region Rewards

	void RewardFinished(string amount) {

		string amountString = string.Empty;

		// "50" yields "Reward finnished Nagrade : 50" and "" yields "Reward finnished ". A null
		// amount passes this test and concatenates as empty text, giving "Reward finnished Nagrade
		// : ".
		if (amount != string.Empty)
		{
			amountString = "Nagrade : " + amount;
		}
		
		statusText = "Reward finnished " + amountString;

		Logger (statusText);
	}

	#endregion

	#region CMS Action

	void isActionLoadedResult(string fullMessage) {

		// Format is message#id, so "Ready#app_start" reports app_start as available; a message
		// without '#' throws IndexOutOfRangeException.
		string[] split = fullMessage.Split ('#');
		string message = split [0];
		string id = split [1];

		switch (message) {
		case "Ready": 
			statusText = "Action sa imenom: " + id + " je dostupan";
			break;
		case "NotReady":
			statusText = "Action sa imenom: " + id + " nije dostupan";
			break;
		}
		
		Logger (statusText);	
	}

	#endregion

	#region Current Time

	void CurrentTime(string date) {
		// Requires a two-digit day and month, a four-digit year and 24-hour time, separated by
		// dots, a space and colons. Any other shape throws FormatException, which is not caught
		// here. The invariant culture keeps parsing independent of the device locale.
		DateTime time = DateTime.ParseExact (date, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);

		statusText = "Trenutno vreme na serveru je: " + time.ToString ();

		Logger (statusText);
	}
	#endregion

	#region Public Methods

	/// <summary>
	/// Every outgoing call uses the same pattern: it takes the UnityPlayer class, reads its static
	/// currentActivity and calls a Java method by name. The using blocks release both Java
	/// references. Any exception is caught and only logged, so callers cannot tell whether the call
	/// reached Java.
	/// </summary>
	public void ShowBanner (string actionName) {

		statusText = "Kliknut je ShowBanner";
		
		Logger (statusText);
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("showBanner", actionName);
				}
			}

		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	public void HideBanner () {

		statusText = "Kliknut je HideBanner";
		
		Logger (statusText);
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call("hideBanner");
				}
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	public void GetCurrentTimeFromServer () {
		statusText = "Kliknuto je GetCurrentTimeFromServer";
		
		Logger (statusText);
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("getCurrentTimeFromServer");
				}
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}
	
	public void StartCMSAction (string actionName) {

		statusText = "Kliknut je StartCMSAction za " + actionName;
		
		Logger (statusText);
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("startAction", actionName);

				} 
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	public void IsActionLoaded (string actionName) {

		// actionName.ToString() runs before the try block, so a null name throws
		// NullReferenceException to the caller instead of being logged.
		statusText = "Kliknut je isActionLoaded za ID " + actionName.ToString ();
		Logger (statusText);
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("isActionLoaded", actionName.ToString());
				}
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	public void GetValueFromServer (string optionName, string valueName) {

		// As in IsActionLoaded, a null optionName or valueName throws here, outside the try block.
		statusText = "Kliknut je GetValueFromServer sa optionName-om: : " + optionName.ToString () 
			+ " valueName-om: "
				+ valueName.ToString();
		
		Logger (statusText);
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("getValue", optionName, valueName);
				} 
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	public void RemoveADs() {

	}



	#endregion

#region OBSOLETE

	[Obsolete]
	void VideoADAlert(string message) {
		
		switch (message) {
		case "Ready":
			statusText = "VIDEO IS READY";
			break;
		case "NotReady":
			
			statusText = "VIDEO IS NOT READY"  ;
			statusText = "Video nije dostupan";
			break;
			
		case "Started": statusText = "VIDEO AD STARTED"; break;
		case "Ended": statusText = "VIDEO AD ENDED"; break;
		case "Reward": statusText = "Dobio si nagradu od XXX coin-a"; break;
			
		}
		
		Logger (statusText);
	}

	[Obsolete]
	void InterstitialStatus (string fullMessage) {
		
		// Uses the same message#id format as isActionLoadedResult and fails the same way when '#'
		// is missing.
		string[] split = fullMessage.Split ('#');
		string message = split [0];
		string id = split [1];
		
		switch (message) {
		case "Ready": 
			statusText = "Interstitial sa ID-jem: " + id + " je dostupan";
			break;
		case "NotReady":
			statusText = "Interstitial sa ID-jem: " + id + " nije dostupan";
			break;
		}
		
		Logger (statusText);
		
	}

	[Obsolete]
	void ReturnedValueFromServer(string msg) {
		
		// Parts come in the order value, option, field, the reverse of ValueFromServer: "7#10#83"
		// gives value "7", option "10", field "83". Only option 10 with field 83 or 102, and
		// option 12 with field 100, set statusText, and nothing is logged.
		string[] vals = msg.Split ('#');
		
		string value = vals[0];
		string optionString = vals [1];
		string fieldString = vals [2];
		
		switch (optionString) {
		case "10": 

			
			switch (fieldString) {
			case "83": statusText = "Procitana vrednost 1 sa servera je: " + value + " , za optionID: " + optionString + " , za fieldID: " + fieldString; break;
			case "102": statusText = "Procitana vrednost 2 sa servera je: " + value + " , za optionID: " + optionString + " , za fieldID: " + fieldString; break;
			} 
			
			break;
			
		case "12":
			
			switch (fieldString) {
			case "100": 
				statusText = value + " , optionID: "+ optionString + " , fieldID: " + fieldString; 
				break;
			} 

			break;
	
		}
	}

	[Obsolete]
	public void ShowBanner (int ID) {
		statusText = "Kliknut je ShowBanner";
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("showBanner");
				}
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	[Obsolete]
	public void SetOptionID (int option_ID) {
		// Stores the number as text; both this and SetFieldID must be called before the
		// parameterless GetValueFromServer.
		optionID = option_ID.ToString ();
	}

	[Obsolete]
	public void SetFieldID (int field_ID) {
		fieldID = field_ID.ToString ();
	}

	[Obsolete]
	public void ShowVideoAd(int ID) {

	}

	[Obsolete]
	public void IsVideoReady(int ID) {
		// Builds statusText but does not log it; the ID reaches Java as a string.
		statusText = "Kliknut je isVideoReady za ID " + ID.ToString ();
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("isVideoReady", ID.ToString());
				}
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	[Obsolete]
	public void IsInterstitialReady (int ID) {
		statusText = "Kliknut je IsInterstitialReady za ID " + ID.ToString ();
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("IsInterstitialReady", ID.ToString());
				}
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	[Obsolete]
	public void GetValueFromServerWithValues (int option_ID, int field_ID) {
		
		statusText = "Kliknut je GetValueFromServer sa optionID-jem: " + option_ID.ToString () 
			+ " , i fieldID-jem: "
				+ field_ID.ToString();
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("getValueFromServer", option_ID.ToString(), field_ID.ToString ());
				} 
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	[Obsolete]
	public void GetValueFromServer () {
		
		// If SetOptionID or SetFieldID was never called, the null field throws
		// NullReferenceException here, outside the try block.
		statusText = "Kliknut je GetValueFromServer sa optionID-jem: " + optionID.ToString () 
			+ " , i fieldID-jem: "
				+ fieldID.ToString();
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("getValueFromServer", optionID.ToString(), fieldID.ToString ());
				} 
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}

	[Obsolete]
	public void ShowZenvirixCMSInterstial (int ID) {
		statusText = "Kliknut je ShowInterstial/VideoAd sa ID-jem: " + ID.ToString ();
		
		try {
			using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
					jo.Call ("ShowZenvirixCMSInterstitial", ID.ToString());
				}
			}
			
		} catch {
			Logger ("Error Contacting Android!");
		}
	}


#endregion
}
