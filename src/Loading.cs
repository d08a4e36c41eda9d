/*
 * Shows a loading screen, then switches scene after two seconds, choosing both from
 * GeneralManager.loadScene. Value 1 shows the sat graphic and loads "Sat". Value 2 shows the
 * stoperica graphic and loads "StopTheClock". Value 3 loads "Main", with loadBackScene picking the
 * graphic. Start hides the unused graphic and schedules the scene change, and Update spins the
 * visible graphic's two hands every frame until the new scene replaces this one.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

    /// <summary>
    /// Found in Awake while both graphics are still active, because GameObject.Find cannot locate
    /// an object once Start has deactivated it.
    /// </summary>
    GameObject loadingSat, loadingStoperica;
    public Transform satMala, satVelika, stopericaMala, stopericaVelika;
    /// <summary>
    /// Seconds elapsed since this scene began, accumulated in Update. It drives the hand angles.
    /// </summary>
    float time;

	// Use this for initialization
	void Awake () {
        loadingSat = GameObject.Find("LoadingSat");
        loadingStoperica = GameObject.Find("LoadingStoperica");

	}
	
	void Start () {
        // For any loadScene outside 1 to 3, or loadBackScene outside 1 to 2 with loadScene 3, no
        // scene change is scheduled. The loading sound still plays.
        if (GeneralManager.loadScene == 1)
        {
            loadingStoperica.SetActive(false);
            // Invoke finds the method by its string name, so renaming SetTime without updating
            // this string silently cancels the scene change.
            Invoke("SetTime", 2);
        }

        else if (GeneralManager.loadScene == 2)
        {
            loadingSat.SetActive(false);
            Invoke("StopTheClock", 2);
        }

        else if (GeneralManager.loadScene == 3)
        {
        // Both branches load "Main". loadBackScene only decides which graphic stays visible.
        if(GeneralManager.loadBackScene == 1)
        {
            loadingStoperica.SetActive(false);
            Invoke("GoToMain", 2);
        }

        else if (GeneralManager.loadBackScene == 2)
            {
                loadingSat.SetActive(false);
                Invoke("GoToMain", 2);
            }
        }
        GeneralManager.LoadingPlay();
	}

    void Update()
    {
        if (GeneralManager.loadScene == 1)
        {

            time += Time.deltaTime;
            // The angle grows linearly with time. After the 2-second wait, the large hand is at
            // -350 degrees and the small hand at -20 degrees, so the large hand turns about 17.5
            // times faster.
            satVelika.localRotation = Quaternion.Euler(0, 0, time * -175);
            satMala.localRotation = Quaternion.Euler(0, 0, time * -10);

        }

        else if (GeneralManager.loadScene == 2)
        {

            time += Time.deltaTime;
            stopericaVelika.localRotation = Quaternion.Euler(0, 0, time * -175);
            stopericaMala.localRotation = Quaternion.Euler(0, 0, time * -10);

        }

        else if (GeneralManager.loadScene == 3)
        {
            if(GeneralManager.loadBackScene == 1)
            {

                time += Time.deltaTime;
                satVelika.localRotation = Quaternion.Euler(0, 0, time * -175);
                satMala.localRotation = Quaternion.Euler(0, 0, time * -10);

            }

            else if (GeneralManager.loadBackScene == 2)
            {

                time += Time.deltaTime;
                stopericaVelika.localRotation = Quaternion.Euler(0, 0, time * -175);
                stopericaMala.localRotation = Quaternion.Euler(0, 0, time * -10);

            }
        }

    }

    void SetTime()
    {
        Application.LoadLevel("Sat");
    }

    void StopTheClock()
    {
        Application.LoadLevel("StopTheClock");
    }

    void GoToMain()
    {
        Application.LoadLevel("Main");
    }
}
