/*
 * Builds a minimal tutorial scene and walks TutorialScript through its level 1 sequence of
 * dialogs, then through the warnings of levels 3 and 5. The helper wires the HUD, player, look,
 * spawner and tutorial under an inactive root, then activates the root so every component starts
 * with its fields set.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	static TutorialScript Tutorial(int level)
	{
		Constants.Selected_Level = level;
		Constants.BeginPressed = true;
		GameObject root = Scene.Root();
		HudScript hud = Scene.Add<HudScript>("Hud", root.transform, "Hud");
		hud.shieldButton = Scene.Add<Collider>("Shield", hud.transform).gameObject;
		hud.refillButton = Scene.Add<Collider>("Refill", hud.transform).gameObject;
		Scene.Wire(hud).levelCompletePanel.gameObject.SetActive(false);
		PlayerScript player = Scene.Add<PlayerScript>("Player", root.transform, "Player");
		MouseLook look = player.controlScript = Scene.Add<MouseLook>("Look", player.transform);
		look.drag = Scene.Add<DragRecognizer>("Drag", root.transform);
		look.scopeSlider = Scene.Add<ScopeZoomScript>("Slider", root.transform);
		look.scopeSlider.look = look;
		Scene.Wire(Scene.Wire(look).bulletPrefab);
		EnemySpawnManager spawner = Scene.Add<EnemySpawnManager>("Spawn", root.transform, "SpawnManager");
		// There is one classic enemy prefab with a 1000 s interval, and the level 1 flow later
		// expects exactly one spawn.
		spawner.spawnInterval = 1000f;
		spawner.enemyPrefabs = new EnemyScript[] { Scene.EnemyPrefab<EnemyClassic1Script>(root.transform) };
		TutorialScript tutorial = Scene.Add<TutorialScript>("Tutorial", root.transform);
		tutorial.hud = hud;
		tutorial.player = player;
		tutorial.btnInVul = hud.shieldButton;
		tutorial.btnPowerUp = hud.refillButton;
		tutorial.btnHealthUp = Scene.Add<Collider>("Health", hud.transform).gameObject;
		Scene.Wire(tutorial);
		// ArrowZoomOut starts at y −50, and the zoom step later checks that it stays within 5
		// below that.
		tutorial.ArrowZoom.transform.localPosition = new Vector3(0f, 100f, 0f);
		tutorial.ArrowZoomOut.transform.localPosition = new Vector3(0f, -50f, 0f);
		root.SetActive(true);
		return tutorial;
	}

	[Fact]
	public void LevelOneRunsFromWelcomeThroughEveryStepToCompletion()
	{
		TutorialScript tutorial = Tutorial(1);
		HudScript hud = tutorial.hud;
		// Three seconds in, the welcome dialog has paused the game.
		Host.Run(3f);
		Assert.True(Methods.isPaused());
		tutorial.OnWelcomeContinuePressed();
		Host.Run(2.1f);
		Assert.True(tutorial.moveDialog.activeSelf);
		tutorial.OnTouchContinuePressed();
		Assert.False(tutorial.player.controlScript.isMovementDisabled);
		Host.Run(2.1f);
		Assert.True(tutorial.navigationDialogue.activeSelf);
		// Releasing the mouse ends the navigation step and brings up the zoom dialog.
		Host.ReleaseMouse();
		Host.Run(1.6f);
		Assert.False(tutorial.navigationDialogue.activeSelf);
		Assert.True(tutorial.ZoomDialogue.activeSelf);
		Constants.ZoomPressed = true;
		Host.Run(0.7f);
		Assert.True(tutorial.ZoomInOutDialogue.activeSelf);
		Assert.InRange(tutorial.ArrowZoomOut.transform.position.y, -55f, -50f);
		MouseLook look = tutorial.player.controlScript;
		look.scopeSlider.gameObject.SendMessage("OnSliderPressed");
		// Dragging while the scope slider is held completes the zoom in-out step.
		Host.Drag(look.drag, new Vector2(0f, 100f));
		Host.Run(1.1f);
		Assert.True(tutorial.FireDialogue.activeSelf);
		Constants.PlayerHasFired = true;
		Host.Run(0.6f);
		Assert.True(tutorial.ShootAgainDialogue.activeSelf);

		tutorial.onShootAgainPressed();
		Host.Run(5.1f);
		Assert.True(tutorial.airstrikeDialog.activeSelf);
		// Continuing from the airstrike dialog enables the shield button, and pressing it hides
		// the airstrike arrow.
		tutorial.OnAirstrikeContinuePressed();
		Assert.True(hud.shieldButton.collider.enabled);
		hud.gameObject.SendMessage("OnShieldBtnPressed");
		Assert.False(tutorial.airstrikeArrow.activeSelf);
		Host.Run(8.1f);
		Assert.True(tutorial.refillDialog.activeSelf);
		tutorial.OnRefillContinuePressed();
		hud.gameObject.SendMessage("OnRefillButtonPressed");
		Assert.False(tutorial.refillArrow.activeSelf);
		// After the refill step, exactly one enemy has spawned and the instruction arrow is shown.
		Host.Run(10.1f);
		Assert.Equal(1, Constants.totalSpawn);
		Assert.True(tutorial.instructionArrow.activeSelf);
		tutorial.OnRojerThat();
		Host.Run(3.1f);
		Assert.True(PreferenceManager.getGameTutorialShowin());
		Assert.True(tutorial.tutorialCompleteDialog.activeSelf);
		// The final continue deactivates the tutorial, unpauses the game and re-enables the refill
		// button.
		tutorial.onTutorialContinuePressed();
		Assert.False(tutorial.gameObject.activeSelf);
		Assert.False(Methods.isPaused());
		Assert.True(hud.refillButton.collider.enabled);
	}

	[Fact]
	public void LevelThreeAndFiveWarningsShowUntilAcknowledged()
	{
		foreach (int level in new[] { 3, 5 })
		{
			Host.Reset();
			TutorialScript tutorial = Tutorial(level);
			AnimateTweenUsingPositionArray warning = level == 3 ? tutorial.WarningDialogue : tutorial.WarningFire;
			Host.Run(3f);
			// The panel sits at y 0, its shown position, until acknowledged, and then slides to
			// 1000, its hidden one.
			Assert.Equal(0f, warning.transform.localPosition.y);
			Assert.True(Methods.isPaused());
			if (level == 3) tutorial.OnLevel3WarningPressed(); else tutorial.OnLevel5WarningPressed();
			Host.Run(1f);
			Assert.Equal(1000f, warning.transform.localPosition.y);

			// Re-enabling the tutorial neither shows the warning again nor pauses the game.
			tutorial.gameObject.SetActive(false);
			tutorial.gameObject.SetActive(true);
			Host.Run(3f);
			Assert.Equal(1000f, warning.transform.localPosition.y);
			Assert.False(Methods.isPaused());
		}
	}
}
