/*
 * Sends a string to a statically linked native iOS function. When not running on iPhone,
 * sendMessage skips the call entirely.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ZenvirixInAppBinding : MonoBehaviour
{
	#region Plugin Functionality

	[DllImport ("__Internal")]
	private static extern void _sendMessageInApp (string appSignature);

	#endregion

	public static void sendMessage (string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			// AppleInAppAndCMS bimplemental funkcije za iOS
			_sendMessageInApp (appSignature);
		}
	}
}
