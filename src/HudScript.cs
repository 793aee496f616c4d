/*
 * Pausing and resuming go through Methods, which set Time.timeScale to 0 and back to 1, so pausing
 * and declining the pause prompt both end at full speed. Each power-up button turns off its own
 * collider before raising its static event, and resetPowers turns both back on. A shot label shows
 * for one second, and the single hide call clears both labels.
 */
using UnityEngine;

/// <summary>
/// The in-game HUD: pause and resume, the power-up buttons, shot labels and the result panel.
/// </summary>
public class HudScript : MonoBehaviour {
	public GameObject hudItems;
	public GameObject aim;
	public GameObject zoomScope;
	public GameObject TutorialPanel;

	public GameObject shieldButton;
	public GameObject refillButton;
	public GameObject headShotLabel;
	public GameObject wingShotLabel;
	public LevelCompleteFailScript levelCompletePanel;

	public static event System.Action OnShieldPressed;
	public static event System.Action OnRefillBtnPressed;

	public void OnPausePressed() {
		Methods.pauseGame();
	}

	public void OnResumePressed() {
		Methods.resumeGame();
	}

	public void onPauseNo() {
		Methods.resumeGame();
	}

	public void onStoreClosed() {
		hudItems.SetActive(true);
	}

	/** Each power-up can be used once a stage */
	void OnShieldBtnPressed() {
		// With its collider off, the button takes no more presses until resetPowers runs, which
		// keeps a listener from getting a second shield in one stage.
		shieldButton.collider.enabled = false;
		if(OnShieldPressed != null)
			OnShieldPressed();
	}

	void OnRefillButtonPressed() {
		refillButton.collider.enabled = false;
		if(OnRefillBtnPressed != null)
			OnRefillBtnPressed();
	}

	public void resetPowers() {
		shieldButton.collider.enabled = true;
		refillButton.collider.enabled = true;
	}

	public void lvlComplete() {
		levelCompletePanel.gameObject.SetActive(true);
	}

	public void ShowHeadShot() {
		headShotLabel.SetActive(true);
		// Invoke counts scaled time, so a label shown just before a pause stays on screen until
		// play resumes. A second shot within the second hides both labels at the first call's
		// deadline.
		Invoke("hideShotLabels", 1f);
	}

	public void ShowWingShot() {
		wingShotLabel.SetActive(true);
		Invoke("hideShotLabels", 1f);
	}

	void hideShotLabels() {
		headShotLabel.SetActive(false);
		wingShotLabel.SetActive(false);
	}
}
