/*
 * Requests a TapjoyPlugin connection on Android at startup with logging turned on. While the
 * component is enabled, it listens to the plugin's static connect success and failure events, and
 * both handlers only write to the log.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomTapJoyScript : MonoBehaviour {
	#region - Vars
	/// <summary>
	/// Key of the connect flag that turns on plugin logging; it is added only on Android.
	/// </summary>
	private static string ENABLE_LOGGING_ANDROID = "enable_logging";
	#endregion
	
	#region - Unity Methods
	void Start ()
	{
		if(Application.platform == RuntimePlatform.Android) {
			// Attaches the current thread to the Java VM before the JNI-backed plugin is called on
			// Android.
			AndroidJNI.AttachCurrentThread();
		}
		
		Dictionary<string, object> flags = new Dictionary<string, object>();
		if(Application.platform == RuntimePlatform.Android) {
			flags.Add (ENABLE_LOGGING_ANDROID, true);
			TapjoyPlugin.RequestTapjoyConnect("TAPJOY_APP_ID","TAPJOY_SECRET_KEY", flags);
		}
	}
	
	void OnEnable()
	{
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
	}
	
	void OnDisable()
	{
		// The events are static, so without unsubscribing they would keep calling handlers on a
		// disabled or destroyed component.
		TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
	}
	
	#endregion
	#region - Event Handling Methods
	
	public void HandleTapjoyConnectSuccess()
	{
		Debug.Log("C#: HandleTapjoyConnectSuccess");
	}
	
	public void HandleTapjoyConnectFailed()
	{
		Debug.Log("C#: HandleTapjoyConnectFailed");
	}
	#endregion
}
