/*
 * Tests for the hunt result screen. Screen builds a LevelWinFail under a new root with a
 * switched-off MouseLook, wires it and switches the root on, so the screen's results are already
 * in place when Screen returns. Each test sets Constants and saved preferences first. It then
 * checks saved progress, cash, achievements and, through Host.Run, the timed movement of the
 * panels.
 */
using UnityEngine;
using Xunit;

public class HuntResultTests : GameTest
{
	internal static LevelWinFail Screen()
	{
		GameObject root = Scene.Root();
		LevelWinFail screen = Scene.Add<LevelWinFail>("Result", root.transform);
		GameObject look = Scene.Obj("Look", root.transform);
		// The look's object is off, so AddComponent calls no Awake or OnEnable on MouseLook, and
		// the screen only holds the reference.
		look.SetActive(false);
		screen.ControlScript = look.AddComponent<MouseLook>();
		Scene.Wire(screen);
		root.SetActive(true);
		return screen;
	}

	[Fact]
	public void WinOnTheNewestLevelMovesProgressOnAndUnlocksItsAchievement()
	{
		PreferenceManager.setLevelNumber(2);
		Constants.Selected_Level = 2;
		Constants.CashReward = 1000;
		Constants.HeadShots = 2;
		Constants.WingShots = 3;
		LevelWinFail screen = Screen();
		Assert.Equal(3, PreferenceManager.getLevelNumber());
		Assert.Contains("ACHIEVEMENT_ID_LEVEL_2", PlayServicesManager.Unlocked);
		Assert.Equal(1200 + 1000, PreferenceManager.getPlayerCash());
		Assert.Equal(5, PreferenceManager.getXP());
		Assert.Equal("1350", screen.TotalReward.text);
		Assert.True(screen.WinTitle.activeSelf);
		Assert.True(screen.ControlScript.isMovementDisabled);
		// By 1.2 s of game time the main screen has moved to y 0.
		Host.Run(1.2f);
		Assert.Equal(0f, screen.MainScreen.transform.localPosition.y);
		Assert.Equal(1, Scene.Count("GA: Level2:Success"));
	}

	[Fact]
	public void ContractWinCountsTheContractAndLossByBiteWaitsFourSeconds()
	{
		Constants.Selected_Level = -1;
		Screen();
		Assert.Equal(2, PreferenceManager.getRandomLevelNumber());
		Assert.Contains("ACHIEVEMENT_ID_CONTRACT_2", PlayServicesManager.Unlocked);
		Assert.Equal(1, PreferenceManager.getLevelNumber());

		// Constants are not reset here, so the loss case sets each value it depends on.
		Host.Reset();
		Constants.Selected_Level = 4;
		Constants.isGameOver = Constants.isDeadByBite = true;
		Constants.Total_Dragons = 4;
		Constants.KIll_count_dragons = 2;
		Constants.CashReward = 10;
		LevelWinFail screen = Screen();
		Assert.False(Constants.isDeadByBite);
		Assert.Equal(1200 + 375, PreferenceManager.getPlayerCash());
		Assert.True(screen.LoseTitle.activeSelf);
		Assert.True(screen.RetryButton.activeSelf);
		// The bite mark comes first: at 3.5 s it is at y 0 while the main screen is still at 1000,
		// and by 5 s the two have swapped.
		Host.Run(3.5f);
		Assert.Equal(0f, screen.BiteMark.transform.localPosition.y);
		Assert.Equal(1000f, screen.MainScreen.transform.localPosition.y);
		Host.Run(1.5f);
		Assert.Equal(1000f, screen.BiteMark.transform.localPosition.y);
		Assert.Equal(0f, screen.MainScreen.transform.localPosition.y);
	}

	[Fact]
	public void MenuRetryAndNextLoadThroughTheLoadingScene()
	{
		PreferenceManager.setGameTutorialShown();
		string[] buttons = { "OnMainMenu", "OnRetry", "OnNext" };
		string[] targets = { "Menu", "Hunt", "Menu" };
		for (int i = 0; i < 3; i++)
		{
			// Each round starts from the Hunt scene with isComingFromGameplay false, so only
			// OnNext is seen setting it.
			Application.LoadLevel("Hunt");
			Constants.isComingFromGameplay = false;
			LevelWinFail screen = Screen();
			screen.gameObject.SendMessage(buttons[i]);
			Assert.Equal("LoadingScene", Application.loadedLevelName);
			Assert.Equal(targets[i], SwitchScreenScript.Target);
			Assert.Equal(i == 2, Constants.isComingFromGameplay);
			// The screen reads false, which in this stub means it was destroyed.
			Assert.False(screen);
		}
	}
}
