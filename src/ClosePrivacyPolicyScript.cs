/*
 * Hides the privacy policy canvas, found by its exact name in the scene.
 */
using UnityEngine;

public class ClosePrivacyPolicyScript : MonoBehaviour
{
    public void closePrivacyPolicy()
    {
        // Find skips inactive objects, so the canvas must currently be shown.
        GameObject.Find("CanvasPrivacyPolicy").SetActive(false);
    }
}
