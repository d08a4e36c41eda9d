/*
 * Shows which aquarium items the player has collected and lets them reset that progress. Awake
 * hides each holder whose GeneralManager flag is 0 and writes the count of collected entries into
 * two text labels. Update turns mouse presses into raycast hits by object name. Buttons get a
 * press effect, animal holders play their sounds, and the back button or Escape runs the app_back
 * action and leaves the scene. Restart opens a confirmation popup; its Yes button clears the
 * collectables array, every flag and its PlayerPrefs key, then hides the holders and recounts.
 */
using UnityEngine;
using System.Linq;

public class SeaAnimals : MonoBehaviour {

	/// <summary>
	/// Hold the material and scale of the one button currently pressed. A press in AnimateButton
	/// writes them and the matching release reads them back, so presses must not overlap.
	/// </summary>
	private Material save;
	private Vector3 scaleSave;

	private GameObject Delfin, 
	Kit,
	Ajkula,
	Meduza,
	Kornjaca,
	MorskiKonjic,
	Oktopus,
	Kraba,
	Foka,
	Zvezda,
	KamenLevo,
	KamenDesno,
	Trava1,
	Trava2,
	Trava3,
	Trava4,
	Trava5,
	Trava6,
	AlgeLevo,
	AlgeDesno;

	private GameObject NumberOfAnimals, NumberOfAnimalsShadow;

	/// <summary>
	/// Number of AquariumCollectables entries equal to 1, shown in the label as "You have N out of
	/// 14 collectables".
	/// </summary>
	private int collectableCounter = 0;

	/// <summary>
	/// Name of the object hit on mouse down, or empty when nothing was hit. Mouse up compares
	/// against it, so a tap only counts when pressed and released on the same object.
	/// </summary>
	private string clickedOn = string.Empty;

	/// <summary>
	/// True while the reset popup is shown, so repeated Restart taps do not replay the show
	/// animation; Yes and No set it back to false.
	/// </summary>
	private bool Reset = false;

	// Use this for initialization
	void Start () {
		Debug.Log ("SEA ANIMALS Start.");
	}

	void Awake () {
		ZenvirixCMS.Instance.HideBanner ();

		Debug.Log ("SEA ANIMALS AWAKE.");

		// Places Back 0.7 world units in from the top-left corner and Restart 0.7 in from the
		// top-right, at z -8. ViewportToWorldPoint of zero and one gives the bottom-left and
		// top-right edges seen by the main camera.
		GameObject.Find ("ButtonBack").GetComponent<Transform>().position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.zero).x + 0.7f, Camera.main.ViewportToWorldPoint(Vector3.one).y - 0.7f, -8); 
		GameObject.Find ("ButtonRestart").GetComponent<Transform>().position = new Vector3(Camera.main.ViewportToWorldPoint(Vector3.one).x - 0.7f, Camera.main.ViewportToWorldPoint(Vector3.one).y - 0.7f, -8); 

		NumberOfAnimals = GameObject.Find ("NumberOfAnimals");
		NumberOfAnimalsShadow = GameObject.Find ("NumberOfAnimalsShadow");

		Delfin = GameObject.Find ("DelfinHolder");
		Kit = GameObject.Find("KitHolder");
		Ajkula = GameObject.Find ("AjkulaHolder");
		Meduza = GameObject.Find ("MeduzaHolder");
		Kornjaca = GameObject.Find ("KornjacaHolder");
		MorskiKonjic = GameObject.Find ("MorskiKonjicHolder");
		Oktopus = GameObject.Find ("OktopusHolder");
		Kraba = GameObject.Find ("KrabaHolder");
		KamenLevo = GameObject.Find ("KamenjeLevo");
		KamenDesno = GameObject.Find ("KamenjeDesno");
		Trava1 = GameObject.Find ("MorskaTrava1");
		Trava2 = GameObject.Find("MorskaTrava2");
		Trava3 = GameObject.Find ("MorskaTrava3");
		Trava4 = GameObject.Find ("MorskaTrava4");

		// Each holder stays visible only if its GeneralManager flag is nonzero; a flag of 0
		// deactivates it for this visit.
		if (GeneralManager.otDelfin == 0)
						Delfin.SetActive (false);
		
				if (GeneralManager.otKit == 0)
						Kit.SetActive (false);
		
				if (GeneralManager.otAjkula == 0)
						Ajkula.SetActive (false);
		
				if (GeneralManager.otMeduza == 0)
						Meduza.SetActive (false);
		
				if (GeneralManager.otKornjaca == 0)
						Kornjaca.SetActive (false);
		
				if (GeneralManager.otMorskiKonjic == 0)
						MorskiKonjic.SetActive (false);
		
				if (GeneralManager.otOktopus == 0)
						Oktopus.SetActive (false);
		
				if (GeneralManager.otKraba == 0)
						Kraba.SetActive (false);
		
				// Flags and objects are not paired by name here: otZvezda controls Trava4,
				// otTraveLevo Trava2, otTraveDesno Trava1 and otAlge Trava3.
				if (GeneralManager.otZvezda == 0)
						Trava4.SetActive (false);
		
				if (GeneralManager.otKamenLevo == 0)
						KamenLevo.SetActive (false);
		
				if (GeneralManager.otKamenDesno == 0)
						KamenDesno.SetActive (false);
		
				if (GeneralManager.otTraveLevo == 0)
						Trava2.SetActive (false);
		
				if (GeneralManager.otTraveDesno == 0)
						Trava1.SetActive (false);
		
				if (GeneralManager.otAlge == 0)
						Trava3.SetActive (false);

		// Only entries equal to 1 count as collected. For example, three entries of 1 gives "You
		// have 3 out of 14 collectables". Both labels get the same text, one of them drawn as a
		// shadow.
		collectableCounter = GeneralManager.AquariumCollectables.Count (x => x == 1);
		NumberOfAnimals.GetComponent<TextMesh>().text = "You have " + collectableCounter.ToString() + " out of 14 collectables";
		NumberOfAnimalsShadow.GetComponent<TextMesh>().text = "You have " + collectableCounter.ToString() + " out of 14 collectables";	
	}

	/// <summary>
	/// Gives a pressed look when Onoff is 1 and undoes it for any other value; objects named
	/// PlayerName are left alone. Example: scale (1,1,1) becomes (0.8,0.8,0.8), and colour
	/// (0.5,0.6,0.7) becomes (0.3,0.4,0.5) with alpha kept.
	/// </summary>
	private void AnimateButton(GameObject btn, int Onoff)
	{
		if (btn.name != "PlayerName") 
		{

				if (Onoff == 1) {
				
						scaleSave = btn.transform.localScale;
				
						btn.transform.localScale = scaleSave * 0.8f;
				
						// Tints a copy of the shared material, so the darkened colour does not
						// spread to every object sharing it; the original in save is restored on
						// release.
						save = btn.renderer.sharedMaterial;
						Material change = new Material (btn.renderer.sharedMaterial);
						change.color = new Color (save.color.r - 0.2f, save.color.g - 0.2f, save.color.b - 0.2f, save.color.a);
						btn.renderer.sharedMaterial = change;
				} else {
						// Restores from the fields written by the last press, then destroys the
						// tinted copy made there before putting the saved shared material back.
						btn.transform.localScale = scaleSave;
						Destroy (btn.renderer.sharedMaterial);
						btn.renderer.sharedMaterial = save;
			
				}
		}
	}

	/// <summary>
	/// Casts a ray through the given screen point from the object named Main Camera, up to 500
	/// units. Returns the name of the first transform hit, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 v)
	{
		Ray ray = GameObject.Find("Main Camera").camera.ScreenPointToRay(v + Vector3.forward * 10);
		RaycastHit rh;
		if(Physics.Raycast(ray, out rh, 500))
			return rh.transform.name;
		
		return string.Empty;
	}

	private void Update() {

		// Escape acts like the Back button: click sound, the app_back action, then leaving
		// according to loadScene.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			GeneralManager.ClickPlay();

			PrikazReklama();


			// loadScene 3 returns to Main, and 1 or 2 go to Loading; any other value keeps the
			// player in this scene.
			if(GeneralManager.loadScene == 3) Application.LoadLevel("Main");
			else if (GeneralManager.loadScene == 2 || GeneralManager.loadScene == 1) 
			{
				Application.LoadLevel("Loading");
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			clickedOn = RaycastFunct(Input.mousePosition);
			
			// Animal holders are excluded, so tapping them gives no press effect; every other hit
			// object is treated as a button.
			if(clickedOn!=string.Empty&&clickedOn!="AjkulaHolder"  &&clickedOn!="DelfinHolder"  &&clickedOn!="KitHolder"  &&clickedOn!="KornjacaHolder"  &&clickedOn!="KrabaHolder"  &&clickedOn!="MeduzaHolder"  &&clickedOn!="MorskiKonjicHolder"  &&clickedOn!="OktopusHolder"  &&clickedOn!="ZvezdaHolder" ) 
				AnimateButton(GameObject.Find(clickedOn),1);

		}
		
		
		if(Input.GetMouseButtonUp(0))
		{
			// Uses the name from mouse down, so a pressed button is restored even if the release
			// lands elsewhere.
			if(clickedOn!=string.Empty&&clickedOn!="AjkulaHolder"  &&clickedOn!="DelfinHolder"  &&clickedOn!="KitHolder"  &&clickedOn!="KornjacaHolder"  &&clickedOn!="KrabaHolder"  &&clickedOn!="MeduzaHolder"  &&clickedOn!="MorskiKonjicHolder"  &&clickedOn!="OktopusHolder"  &&clickedOn!="ZvezdaHolder" ) 
				AnimateButton(GameObject.Find(clickedOn),2);
			
			
			string selektovao = RaycastFunct(Input.mousePosition);
			
			
			
			
			
			// A second raycast at release must hit the same object as the press; dragging off
			// cancels the action.
			if(selektovao == clickedOn)
			{
				// Each holder tap plays the matching sound through GeneralManager.
				if(selektovao == "AjkulaHolder")
				{
					Debug.Log("AjkulaHolder");
					GeneralManager.AjkulaPlay();
				}
				if(selektovao == "DelfinHolder")
				{
					Debug.Log("DelfinHolder");
					GeneralManager.DelfinPlay();
				}
				if(selektovao == "KitHolder")
				{
					Debug.Log("KitHolder");
					GeneralManager.KitPlay();
				}
				if(selektovao == "KornjacaHolder")
				{
					Debug.Log("KornjacaHolder");
					GeneralManager.KornjacaPlay();
				}
				if(selektovao == "KrabaHolder")
				{
					Debug.Log("KrabaHolder");
					GeneralManager.KrabaPlay();
				}
				if(selektovao == "MeduzaHolder")
				{
					Debug.Log("MeduzaHolder");
					GeneralManager.MeduzaPlay();
				}
				if(selektovao == "MorskiKonjicHolder")
				{
					Debug.Log("MorskiKonjicHolder");
					GeneralManager.MorskiKonjicPlay();
				}
				if(selektovao == "OktopusHolder")
				{
					Debug.Log("OktopusHolder");
					GeneralManager.OktopusPlay();
				}

				// Same exit path as Escape.
				if(selektovao == "ButtonBack")
				{
					GeneralManager.ClickPlay();
					PrikazReklama();

			
					
					if(GeneralManager.loadScene == 3) Application.LoadLevel("Main");
					else if (GeneralManager.loadScene == 2 || GeneralManager.loadScene == 1) 
					{
						Application.LoadLevel("Loading");
					}
				}
				if(selektovao == "ButtonRestart")
				{
					GeneralManager.ClickPlay();
					Debug.Log("ButtonRestart");

					// Restart only shows the popup; nothing is cleared until ButtonYes.
					if(Reset == false)
					{
						GameObject.Find("PopUpBackground").GetComponent<Animation>().Play("BoxZaZivotinjeShow");
						Reset = true;
					}			

				}
				if(selektovao == "ButtonYes")
				{
					GeneralManager.ClickPlay();
					Debug.Log("ButtonYes");

					//RESET
					GeneralManager.AquariumCollectables[0] = 0;
					GeneralManager.AquariumCollectables[1] = 0;
					GeneralManager.AquariumCollectables[2] = 0;
					GeneralManager.AquariumCollectables[3] = 0;
					GeneralManager.AquariumCollectables[4] = 0;
					GeneralManager.AquariumCollectables[5] = 0;
					GeneralManager.AquariumCollectables[6] = 0;
					GeneralManager.AquariumCollectables[7] = 0;
					GeneralManager.AquariumCollectables[8] = 0;
					GeneralManager.AquariumCollectables[9] = 0;
					GeneralManager.AquariumCollectables[10] = 0;
					GeneralManager.AquariumCollectables[11] = 0;
					GeneralManager.AquariumCollectables[12] = 0;
					GeneralManager.AquariumCollectables[13] = 0;

					// Each flag is cleared together with its PlayerPrefs key, and PlayerPrefs.Save
					// below writes them out, so the reset persists after the app closes.
					GeneralManager.otDelfin = 0;
					PlayerPrefs.SetInt("DELFIN", 0);
					GeneralManager.otKit = 0;
					PlayerPrefs.SetInt("KIT", 0);
					GeneralManager.otAjkula = 0;
					PlayerPrefs.SetInt("AJKULA", 0);
					GeneralManager.otMeduza = 0;
					PlayerPrefs.SetInt("MEDUZA", 0);
					GeneralManager.otKornjaca = 0;
					PlayerPrefs.SetInt("KORNJACA", 0);
					GeneralManager.otMorskiKonjic = 0;
					PlayerPrefs.SetInt("MORSKI_KONJIC", 0);
					GeneralManager.otOktopus = 0;
					PlayerPrefs.SetInt("OKTOPUS", 0);
					GeneralManager.otKraba = 0;
					PlayerPrefs.SetInt("KRABA", 0);
					GeneralManager.otZvezda = 0;
					PlayerPrefs.SetInt("ZVEZDA", 0);
					GeneralManager.otKamenLevo = 0;
					PlayerPrefs.SetInt("KAMEN_LEVO", 0);
					GeneralManager.otKamenDesno = 0;
					PlayerPrefs.SetInt("KAMEN_DESNO", 0);
					GeneralManager.otTraveLevo = 0;
					PlayerPrefs.SetInt("TRAVE_LEVO", 0);
					GeneralManager.otTraveDesno = 0;
					PlayerPrefs.SetInt("TRAVE_DESNO", 0);
					GeneralManager.otAlge = 0;
					PlayerPrefs.SetInt("ALGE", 0);

					PlayerPrefs.Save();

					// Hides all fourteen holders directly rather than re-reading the flags, which
					// are now all 0.
					Delfin.SetActive (false);
					Kit.SetActive (false);
					Ajkula.SetActive (false);
					Meduza.SetActive (false);
					Kornjaca.SetActive (false);
					MorskiKonjic.SetActive (false);
					Oktopus.SetActive (false);
					Kraba.SetActive (false);
					KamenLevo.SetActive (false);
					KamenDesno.SetActive (false);
					Trava1.SetActive (false);
					Trava4.SetActive (false);
					Trava2.SetActive (false);
					Trava3.SetActive (false);

					GameObject.Find("PopUpBackground").GetComponent<Animation>().Play("BoxZaZivotinjeHide");

					// Recounts from the cleared array so both labels show the new total.
					collectableCounter = GeneralManager.AquariumCollectables.Count (x => x == 1);
					NumberOfAnimals.GetComponent<TextMesh>().text = "You have " + collectableCounter.ToString() + " out of 14 collectables";
					NumberOfAnimalsShadow.GetComponent<TextMesh>().text = "You have " + collectableCounter.ToString() + " out of 14 collectables";	

					Reset = false;
				}
				// No closes the popup without changing any progress and lets Restart open it
				// again.
				if(selektovao == "ButtonNo")
				{
					GeneralManager.ClickPlay();
					Debug.Log("ButtonNo");
					
					GameObject.Find("PopUpBackground").GetComponent<Animation>().Play("BoxZaZivotinjeHide");
					Reset = false;
				}


			}
			
				
						
			
		}
		
	}

	/// <summary>
	/// Runs the app_back action on the shared instance; both exit paths call it before loading the
	/// next scene.
	/// </summary>
	void PrikazReklama()
	{
		ZenvirixCMS.Instance.StartCMSAction ("app_back");
	}
		
}
