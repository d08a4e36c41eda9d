/*
 * Passes a string to a native iOS function linked into the app. On any other platform, sendMessage
 * does nothing.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ZenvirixCMSBinding : MonoBehaviour
{


	#region Plugin Functionality

	[DllImport ("__Internal")]
	private static extern void _sendMessage (string appSignature);

	#endregion

	public static void sendMessage (string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			// AppleInAppAndCMS bimplemental funkcije za iOS
			_sendMessage (appSignature);
		}
	}
}
