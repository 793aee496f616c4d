/*
 * Tests for the menu screens and the store. Each test builds its objects under a root, wires them
 * with Scene.Wire, switches them on and advances game time with Host.Run. It then checks object
 * states, Constants, saved preferences and counts of logged lines. The level list and grid tests
 * fix the saved level and check which slots show as played, current or locked. The store and
 * rate-us tests check balances and which actions credit coins or cash.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Reward is 100 per level; the three state objects are read after Wire and switched off, so
	/// only the list's own drawing switches one on.
	/// </summary>
	static LevelButtonController Button(int level, Transform list, float x)
	{
		LevelButtonController button = Scene.Add<LevelButtonController>("Level" + level, list);
		button.level = level;
		button.reward = level * 100;
		button.message = "Kill " + level;
		button.transform.localPosition = new Vector3(x, 0f, 0f);
		Scene.Wire(button);
		button.playedState.SetActive(false);
		button.currentState.SetActive(false);
		button.lockedState.SetActive(false);
		return button;
	}

	[Fact]
	public void LevelListDrawsStatesSelectsTheSavedLevelScrollsToItAndPulsesOneButton()
	{
		PreferenceManager.setLevelNumber(2);
		GameObject root = Scene.Root();
		LevelButtonsInitializer list = Scene.Add<LevelButtonsInitializer>("List", root.transform);
		list.content = Scene.Obj("Content", root.transform).transform;
		list.scroll = Scene.Add<tk2dUIScrollableArea>("Scroll", root.transform);
		list.scroll.ContentLength = 1200f;
		list.message = Scene.Add<TextMesh>("Message", root.transform);
		list.reward = Scene.Add<TextMesh>("Reward", root.transform);
		LevelButtonController[] buttons = { Button(1, list.transform, 0f), Button(2, list.transform, 300f), Button(3, list.transform, 600f) };
		root.SetActive(true);
		Host.Run(0.5f);

		Assert.True(buttons[0].playedState.activeSelf);
		Assert.True(buttons[1].currentState.activeSelf);
		Assert.False(buttons[1].playedState.activeSelf);
		Assert.True(buttons[2].lockedState.activeSelf);
		Assert.Equal(2, Constants.Selected_Level);
		Assert.Equal(200, Constants.CashReward);
		Assert.Equal("Kill 2", list.message.text);
		// 0.25 matches the current button's x of 300 over the content length of 1200.
		Assert.Equal(0.25f, list.scroll.Value, 4);
		// A scale away from 1 shows that the current button is pulsing.
		Assert.NotEqual(1f, buttons[1].transform.localScale.x);

		buttons[2].gameObject.SendMessage("OnSerialHuntPressed");
		Assert.Equal(3, Constants.Selected_Level);
		// Selecting level 3 moves the pulse: button 2 loses its ScaleAnimation and is back at
		// scale 1, and button 3 has exactly one.
		Assert.Null(buttons[1].GetComponent<ScaleAnimation>());
		Assert.Equal(1f, buttons[1].transform.localScale.x);
		Assert.Single(buttons[2].GetComponents<ScaleAnimation>());
	}

	[Fact]
	public void LevelGridDrawsPlayedCurrentAndLockedSlotsAndItsButtonContinuesTheStage()
	{
		var game = new Gameplay();
		LevelSelection grid = Scene.Add<LevelSelection>("Grid", game.root.transform);
		grid.gameObject.SetActive(false);
		grid.LevelScript = game.result;
		grid.levels = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			grid.levels[i] = Scene.Obj("Slot" + i, grid.transform);
			grid.levels[i].AddComponent<Collider>();
			grid.levels[i].AddComponent<tk2dSprite>();
			Scene.Add<TextMesh>("Label", grid.levels[i].transform);
		}
		game.Play();

		foreach (int level in new[] { 5, 12 })
		{
			PreferenceManager.setLevelNumber(level);
			grid.gameObject.SetActive(true);
			for (int i = 0; i < 12; i++)
			{
				// Level 5 gives slot 4 and level 12 gives slot 11. Earlier slots show sprite 2;
				// the slot itself shows sprite 0, its number and the only enabled collider; later
				// slots show sprite 5.
				int slot = (level - 1) % 12;
				Assert.Equal(i < slot ? 2 : i == slot ? 0 : 5, grid.levels[i].GetComponent<tk2dSprite>().spriteId);
				Assert.Equal(i == slot, grid.levels[i].collider.enabled);
				Assert.Equal(i == slot ? level.ToString() : "", grid.levels[i].GetComponentInChildren<TextMesh>().text);
			}
			grid.onBack();
		}

		game.look.OnBeginPressed();
		grid.gameObject.SetActive(true);
		grid.onLevelButton();
		Assert.False(grid.gameObject.activeSelf);
		Assert.True(game.result.OtherRoot.activeSelf);
		Assert.True(game.managers[1].gameObject.activeSelf);
		Assert.Equal(Constants.Android_Scene.GAMEPLAY, Constants.Current_Scene);
	}

	[Fact]
	public void RateUsYesCreditsCoinsAndOpensTheStoreDontShowOnlyMarksIt()
	{
		RateUsScript rate = Scene.Wire(Scene.Add<RateUsScript>("RateUs", null));
		rate.self.transform.localPosition = Vector3.zero;
		rate.OnYes();
		Assert.True(PreferenceManager.HasRatedUs);
		// 24 coins at start, as the store test also shows, plus 30 for rating.
		Assert.Equal(24 + 30, PreferenceManager.getPlayerCoins());
		Assert.Equal(1, Scene.Count("Application: open market://details?id=YOUR_APP_ID"));
		Host.Run(1f);
		Assert.Equal(1000f, rate.self.transform.localPosition.y);

		Host.Reset();
		rate = Scene.Wire(Scene.Add<RateUsScript>("RateUs", null));
		rate.OnDontShow();
		Assert.True(PreferenceManager.HasRatedUs);
		Assert.Equal(24, PreferenceManager.getPlayerCoins());
	}

	static InAppScreenHandler Store()
	{
		GameObject root = Scene.Root();
		InAppScreenHandler store = Scene.Wire(Scene.Add<InAppScreenHandler>("Store", root.transform));
		root.SetActive(true);
		Host.Run(0.05f);
		return store;
	}

	[Fact]
	public void StoreShowsBalancesCreditsOnlyPaidPurchasesRemovesAdsAndCloses()
	{
		InAppScreenHandler store = Store();
		Assert.Equal("24", store.coinCurrency.text);
		Assert.Equal("1200", store.cashCurrency.text);
		Assert.True(store.CoinsPanel.activeSelf);
		Assert.False(store.CashPanel.activeSelf);

		store.gameObject.SendMessage("Offer1Selected");
		// Without PayForTest the offer adds no coins, yet the GA line is still logged once.
		Assert.Equal(24, PreferenceManager.getPlayerCoins());
		Assert.Equal(1, Scene.Count("GA: Level1:Store:Coins25"));

		InAppHandler.PayForTest();
		store.gameObject.SendMessage("Offer2Selected");
		store.gameObject.SendMessage("Offer5Selected");
		// Together the paid offers raise coins by 75 (24 to 99) and cash by 50000 (1200 to 51200);
		// ads stay on until the store opens again.
		Assert.Equal("99", store.coinCurrency.text);
		Assert.Equal("51200", store.cashCurrency.text);
		Assert.False(PreferenceManager.AdsRemoved);

		store.OnClosePressed();
		Assert.False(store.gameObject.activeSelf);
		Assert.Equal(1, Scene.Count("AdManager: showAdmob"));
		// After closing, an offer message no longer changes the shown balance.
		store.gameObject.SendMessage("Offer1Selected");
		Assert.Equal("99", store.coinCurrency.text);

		Store();
		// Ad removal takes effect in a newly opened store, which hides the ad once.
		Assert.True(PreferenceManager.AdsRemoved);
		Assert.Equal(1, Scene.Count("AdManager: hideAdmob"));
	}

	[Fact]
	public void TapjoyConnectsWithLoggingOnAndroidOnly()
	{
		new GameObject("Tapjoy").AddComponent<CustomTapJoyScript>();
		Host.Run(0.05f);
		Assert.Equal(1, Scene.Count("TapjoyPlugin: connect TAPJOY_APP_ID flags enable_logging=True"));
		Assert.Equal(1, Scene.Count("C#: HandleTapjoyConnectSuccess"));

		Host.Reset();
		// On IPhonePlayer the plug-in logs nothing.
		Application.platform = RuntimePlatform.IPhonePlayer;
		new GameObject("Tapjoy").AddComponent<CustomTapJoyScript>();
		Host.Run(0.05f);
		Assert.Empty(Host.Logged.FindAll(l => l.StartsWith("TapjoyPlugin")));
	}
}
