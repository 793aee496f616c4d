/*
 * Handles the rate prompt's three buttons: each moves the panel to position 1 with MoveToPostion,
 * and Yes and DontShow also set HasRatedUs.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {

    public AnimateTweenUsingPositionArray self;
    
	public void OnYes() 
    {
		Application.OpenURL("market://details?id=YOUR_APP_ID");
        PreferenceManager.HasRatedUs = true;
        // Yes also grants RATE_US_COINS.
        PreferenceManager.incrementPlayerCoins(PreferenceManager.RATE_US_COINS);
        self.MoveToPostion(1, false, 0.0f);
    }
    public void OnMayBe()
    {
        // Leaves HasRatedUs unchanged, unlike the other two handlers.
        self.MoveToPostion(1, false, 0.0f);
    }
    public void OnDontShow()
    {
        PreferenceManager.HasRatedUs = true;
        self.MoveToPostion(1, false, 0.0f);
    }
}
