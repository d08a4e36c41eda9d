/*
 * Hands a string to a native iOS function. Any platform other than iPhone skips the call.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ZenvirixOtherMessagesBinding : MonoBehaviour
{
	#region Plugin Functionality

	[DllImport ("__Internal")]
	private static extern void _sendMessageOther (string appSignature);

	#endregion

	public static void sendMessage (string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_sendMessageOther (appSignature);
		}
	}
}
