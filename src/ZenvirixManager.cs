/*
 * Receives callbacks from native code by GameObject name. Awake renames the object to its class
 * name and keeps it across scenes, so messages sent to that name keep arriving. InAppPurchased
 * treats "RemoveAds" and "Restore" identically: it hides an active "RemoveAds" object if one
 * exists and saves "ADS" as 0. Any other message is ignored.
 */
using UnityEngine;

public class ZenvirixManager : MonoBehaviour
{
    #region MonoBehaviour Functions

    void Awake()
    {
        gameObject.name = GetType().ToString();
        DontDestroyOnLoad(gameObject);
    }

    #endregion

    #region Delegate Functions

    // InAppPurchase na iOS
    public void InAppPurchased(string message)
    {
        if (message == "RemoveAds")
        {
            Debug.Log("IN_APP, REMOVE ADS");

            if (GameObject.Find("RemoveAds") != null)
            {
                GameObject.Find("RemoveAds").SetActive(false);
            }
            PlayerPrefs.SetInt("ADS", 0);
            PlayerPrefs.Save();

        }
        else if (message == "Restore")
        {

            Debug.Log("IN_APP, Restore");

            if (GameObject.Find("RemoveAds") != null)
            {
                GameObject.Find("RemoveAds").SetActive(false);
            }
            PlayerPrefs.SetInt("ADS", 0);
            PlayerPrefs.Save();
        }
    }
    #endregion
}
