/*
 * Renames its object to the class name and keeps it across scenes; purchase message
 * "removeadsclock1" hides RemoveAds and saves ADS as 0.
 */
using UnityEngine;

public class AndroidInApp : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		gameObject.name = this.GetType().ToString();
		DontDestroyOnLoad (gameObject);
	}

	public void KupljenInApp(string poruka) {
		switch(poruka){
			case "removeadsclock1":
				Debug.Log ("IN_APP, REMOVE ADS");
				GameObject.Find("RemoveAds").SetActive(false);
				PlayerPrefs.SetInt("ADS", 0);
			    PlayerPrefs.Save();
				break;
		}
	}

}
