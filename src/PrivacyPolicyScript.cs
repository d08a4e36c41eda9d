/*
 * Opens the string shown in a UI Text element as a URL.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrivacyPolicyScript : MonoBehaviour
{
    public void openUrl(Text objectWithUrl)
    {
        Application.OpenURL(objectWithUrl.text);
    }
}
