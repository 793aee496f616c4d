/*
 * Boots the game state and checks the launch ad, the switch to the loading scene, when sign-in
 * happens and how often resuming shows an ad.
 */
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest
{
	[Fact]
	public void BootLoadsLoadingSceneStaysSignsInAfterThreeSecondsAndShowsEveryOtherResumeAd()
	{
		GameState boot = new GameObject("Boot").AddComponent<GameState>();
		var sceneObject = new GameObject("Splash");
		Assert.Equal(1, Scene.Count("AdManager: ShowPHContent game_launch"));
		Host.Run(0.2f);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal("Menu", SwitchScreenScript.Target);
		Assert.True(boot);
		Assert.False(sceneObject);

		// Sign-in happens between 2.8 s and 3.2 s after boot.
		Host.Run(2.6f);
		Assert.False(PreferenceManager.HasLogIn);
		Host.Run(0.4f);
		Assert.True(PreferenceManager.HasLogIn);

		// Before 25 s of real time pauses are ignored; the first one after only arms the handler.
		Host.Pause(true);
		Host.Pause(false);
		Host.Run(22f);
		Host.Pause(true);
		for (int resumes = 1; resumes <= 4; resumes++)
		{
			Host.Pause(false);
			// (resumes + 1) / 2 gives 1, 1, 2, 2, so an ad shows on the first and third counted
			// resume.
			Assert.Equal((resumes + 1) / 2, Scene.Count("AdManager: ShowPHContent game_resume"));
			Host.Pause(true);
		}
	}
}
