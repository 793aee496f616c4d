using UnityEngine;

/// <summary>
/// The scope's zoom slider: its z rotation between lowZRot and topZRot sets the zoom level.
/// </summary>
public class ScopeZoomScript : MonoBehaviour {
	public MouseLook look;
	public float rotTol = 10f;
	public float lowZRot = 0f;
	public float topZRot = 90f;

	public void UpdateZoomLevel() {
		look.zoomLevel = Mathf.InverseLerp(lowZRot, topZRot, transform.localRotation.eulerAngles.z);
		Constants.ZoomControllerPressed = true;
	}

	void OnSliderPressed() {
		look.isZoomSlider = true;
	}

	void OnSliderReleased() {
		look.isZoomSlider = false;
	}
}
