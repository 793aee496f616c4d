using UnityEngine;

/// <summary>
/// The loading scene's script: loads the scene named in Target.
/// </summary>
public class SwitchScreenScript : MonoBehaviour {
	public static string Target = "Menu";

	void Start () {
		Application.LoadLevel(Target);
	}
}
