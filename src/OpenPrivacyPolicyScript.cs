using UnityEngine;

public class OpenPrivacyPolicyScript : MonoBehaviour
{
    public GameObject CanvasPrivacyPolicy;
    private string clickedOn;
    // Start is called before the first frame update
    void Start()
    {
        // The panel starts hidden whatever its state in the scene.
        CanvasPrivacyPolicy.SetActive(false);
    }

    public void openPrivacyPolicy()
    {
        CanvasPrivacyPolicy.SetActive(true);
    }

    public bool getCanvasActive()
    {
        return CanvasPrivacyPolicy.activeInHierarchy;
    }

    string RaycastFunct(Vector3 v) // v is Input.mousePosition
    {
        Ray ray = GameObject.Find("Main Camera").GetComponent<Camera>().ScreenPointToRay((v) + Vector3.forward * 10f); // explicit that its just infront of Main Camera
        RaycastHit hit;

        // Only colliders within 500 units are hit.
        if (Physics.Raycast(ray, out hit, 500f))
            return hit.transform.name;
        else
            return string.Empty; // return nothing if no GameObject 
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            clickedOn = RaycastFunct(Input.mousePosition); // storing the output of hit.transform.name into 'clickedOn'
        }

        // Mouse will release its click on the button
        if (Input.GetMouseButtonUp(0))
        {
            string hitFiltered = RaycastFunct(Input.mousePosition);

            // remember 'hitFiltered' was done with Input.GetMouseButtonUp(0) || 'clickedOn' was done with Input.GetMouseButtonDown(0)
            if (hitFiltered == clickedOn) // check if on the same mouse button Click and dropped with hit condition defined (mouse up)
            {
                // Matching is by name, so any other object sharing this object's name also opens
                // the panel.
                if (hitFiltered == this.gameObject.name) // check that the clicked object is this one
                {
                    CanvasPrivacyPolicy.SetActive(true);
                } 
            }
        }
        
    }
}
