/*
 * Drives the in-game tutorials as a chain of timed steps. Each step shows a dialog or arrow and
 * usually pauses the HUD; a button handler or a Constants flag polled in Update then hides it and
 * schedules the next step with Invoke. When Begin was pressed, OnEnable picks the chain by
 * selected level: level 1 runs the full basic tutorial, and levels 3 and 5 show a dive warning
 * unless it is saved as already shown. Tutorial buttons are locked and unlocked by toggling their
 * colliders.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	public PlayerScript player;
	public HudScript hud;

	public TextMesh WelcomeText;
	public GameObject bg;

	public AnimateTweenUsingPositionArray welcomeDialog;
	public GameObject moveDialog;	
	public GameObject airstrikeDialog;
	public GameObject refillDialog;
	public GameObject tutorialCompleteDialog;
	public GameObject navigationDialogue;

	public GameObject airstrikeArrow;
	public GameObject refillArrow;
	public GameObject instructionArrow;
	public GameObject AimTexture;

	/// <summary>
	/// Set while the navigation dialog waits for a mouse or finger release; Update clears it so the
	/// step fires once.
	/// </summary>
	bool CanCHeckFingerUp;


	/// <summary>
	/// Each flag arms one polling check in Update, and the matching Constants flag is reset when
	/// consumed so a later check cannot consume the same press again.
	/// </summary>
	bool CanCheckZoom;
	bool CanCheckZoomController;
	bool CanCheckFire;
	/// <summary>
	/// Shared by the level 3 and level 5 checks; whichever attack flag is seen first clears it, so
	/// only one attack dialog shows.
	/// </summary>
	bool CanCheckDive;
	
	public AnimateTweenUsingPositionArray FireButton;
	public AnimateTweenUsingPositionArray ZoomButton;
	public AnimateTweenUsingPositionArray Fire2;
	public AnimateTweenUsingPositionArray WarningDialogue;
	public AnimateTweenUsingPositionArray AttackDialogue;
	public AnimateTweenUsingPositionArray WarningFire;
	public AnimateTweenUsingPositionArray AttackFire;
	
	public GameObject Arrow1;
	public GameObject Arrow2;
	public GameObject ArrowZoom;
	public GameObject ArrowZoomOut;
	public GameObject ArrowFire;
	
	public GameObject btnAirstrike;
	public GameObject btnInVul;
	public GameObject btnMines;
	public GameObject btnHealthUp;
	public GameObject btnPowerUp;

	public GameObject ZoomDialogue;
	public GameObject ZoomInOutDialogue;
	public GameObject FireDialogue;
	public GameObject tutorial2Dialog;
	public GameObject ShootAgainDialogue;
	


	void Start () {}
	void Update () {

		if(CanCHeckFingerUp)
		{
			if (Input.GetMouseButtonUp(0))
			{
				CanCHeckFingerUp = false;
				navigationDialogue.SetActive(false);
				Invoke("showZoomDialogue" , 1.5f);
			}
		}

		if(CanCheckZoom)
		{
			if (Constants.ZoomPressed)
			{
				CanCheckZoom = false;
				ZoomButton.MoveToPostion(1);
				Constants.ZoomPressed = false;
				ZoomDialogue.SetActive(false);
				
				Invoke("ShowZoomInOutDialogue" , 0.5f);
			}
		}

		if(CanCheckZoomController)
		{
			if (Constants.ZoomControllerPressed)
			{
				CanCheckZoomController = false;
				Constants.ZoomControllerPressed = false;
				ZoomInOutDialogue.SetActive(false);
				
				Invoke("ShowFireDialogue" , 1f);
			}
		}
		
		if(CanCheckFire)
		{
			if(Constants.PlayerHasFired)
			{
				CanCheckFire = false;
				Constants.PlayerHasFired = false;
				FireDialogue.SetActive(false);
				Invoke("ShowFireAgainDialogue" , 0.5f);
			}
		}

		if(CanCheckDive)
		{
			if(Constants.FlyingDragonAttackStart)
			{
				CanCheckDive = false;
				Constants.FlyingDragonAttackStart = false;
				// hud.OnPausePressed is passed to MoveToPostion as a callback, and
				// OnLevel3AttackPressed later resumes the game and moves this dialog to position
				// 1.
				AttackDialogue.MoveToPostion(0, false, 0f, hud.OnPausePressed);
			}
		}

		if(CanCheckDive)
		{
			if(Constants.FireDragonAttackStart)
			{
				CanCheckDive = false;
				Constants.FireDragonAttackStart = false;
				AttackFire.MoveToPostion(0, false, 0f, hud.OnPausePressed);
			}
		}
	}
	void OnEnable(){
		HudScript.OnShieldPressed += OnAirStrikePressed;
		HudScript.OnRefillBtnPressed += OnRefillPressed;
		Debug.Log("Begin" + Constants.BeginPressed);
		if(Constants.BeginPressed && PreferenceManager.getGameTutorialShowin() && (Constants.Selected_Level == 1))
		{
		}
		
		if(Constants.BeginPressed && PreferenceManager.getGameTutorialShowin() && PreferenceManager.getLevelNumber() == 1)
		{
		}

		// Levels are tested in the order 3, 5, 1, and only the first match applies.
		if(Constants.Selected_Level == 3 && Constants.BeginPressed)
		{
			if(!PreferenceManager.getLevel3TutorialShowin())
			{
				bg.SetActive(false);
				Invoke("ShowWelcome1" , 2f);
			}
		}else if((Constants.Selected_Level == 5) && Constants.BeginPressed){
			if(!PreferenceManager.getLevel5TutorialShowin())
			{
				bg.SetActive(false);
				Invoke("ShowWelcome2" , 2f);
			}
		}else if(Constants.Selected_Level == 1 && Constants.BeginPressed){
			WelcomeText.text = "In these modern times, a mysterious island has been discovered where species of fire \n" +
				"breathing dragons have settled. Before they set fire to everything and establish their \n" +
				"dominance over planet, we need to make quick work of them by hunting them down one\n" +
				"by one and eliminate them once and for all.";

			bg.SetActive(false);
			Invoke("ShowWelcome" , 2f);
		}else{
			// Any other level, or Begin not pressed, hides the whole object; this also runs
			// OnDisable and drops the HUD subscriptions.
			this.gameObject.SetActive(false);
		}
	}
	void OnDisable()
	{
		// Removes the handlers from the static HUD events so they stop calling into an inactive
		// tutorial.
		HudScript.OnShieldPressed -= OnAirStrikePressed;
		HudScript.OnRefillBtnPressed -= OnRefillPressed;
	}

	void showTutorialTwo()
	{
		tutorial2Dialog.SetActive(true);
	}
	void onTutorial2DialogPressed()
	{
		enableAllBtns();
		tutorial2Dialog.SetActive(false);
		hud.OnResumePressed();
		bg.SetActive(false);
	}
	
	void ShowWelcome(){
		bg.SetActive(true);
		welcomeDialog.MoveToPostion(0, false, 0f, PauseHud);
	}

	void ShowWelcome1()
	{
		bg.SetActive(true);
		WarningDialogue.MoveToPostion(0, false, 0f, hud.OnPausePressed);
	}
	void ShowWelcome2()
	{
		bg.SetActive(true);
		WarningFire.MoveToPostion(0 , false , 0f , hud.OnPausePressed);
	}
	void PauseHud(){
		hud.OnPausePressed();
	}

	/// <summary>
	/// Resumes, slides the welcome dialog away and starts the movement step 2 s later.
	/// </summary>
	public void OnWelcomeContinuePressed(){		
		hud.OnResumePressed();
		welcomeDialog.MoveToPostion(1);
		bg.SetActive(false);
		hud.onStoreClosed();
		disableAllBtns();
		Invoke("showMovementDialog", 2f);
	}
	
	public void showMovementDialog()
	{
		bg.SetActive(true);
		moveDialog.SetActive(true);
		hud.OnPausePressed();
	}
	
	public void OnTouchContinuePressed()
	{		
		bg.SetActive(false);
		moveDialog.SetActive(false);
		// Player movement is unlocked here, before the HUD resumes.
		player.controlScript.isMovementDisabled = false;
		hud.OnResumePressed();
		// Both run 2 s later, so the navigation prompt appears while the player turns toward an
		// enemy.
		Invoke("showNavigationDialogue", 2f);
		Invoke("seeAtEnemy",2);
	}
	
	public void showNavigationDialogue()
	{
		navigationDialogue.SetActive(true);
		CanCHeckFingerUp = true;
		// Ping-pong loops sway each arrow 50 units left and back, 0.2 s per leg; an arrow at x=300
		// swings between 300 and 250.
		LeanTween.moveX(Arrow1,Arrow1.transform.position.x - 50, 0.2f).setLoopPingPong();
		LeanTween.moveX(Arrow2,Arrow2.transform.position.x - 50, 0.2f).setLoopPingPong();
	}
	public void showZoomDialogue()
	{ 
		CanCheckZoom = true;
		ZoomDialogue.SetActive(true);
		ZoomButton.MoveToPostion(0);
		LeanTween.moveX(ArrowZoom,ArrowZoom.transform.position.x - 30, 0.5f).setLoopPingPong();
	}
	public void ShowZoomInOutDialogue()
	{
		CanCheckZoomController = true;
		ZoomInOutDialogue.SetActive(true);
		LeanTween.moveY(ArrowZoomOut,ArrowZoomOut.transform.position.y - 5, 0.5f).setLoopPingPong();
	}
	public void ShowFireDialogue()
	{
		CanCheckFire = true;
		FireDialogue.SetActive(true);
		Fire2.MoveToPostion(0);
		LeanTween.moveX(ArrowFire,ArrowFire.transform.position.x - 30, 0.5f).setLoopPingPong();
	}
	public void ShowFireAgainDialogue()
	{
		ShootAgainDialogue.SetActive(true);
		hud.OnPausePressed();
	}

	/// <summary>
	/// Closes the shoot-again prompt; spawnEnemiesForTutorial only schedules the airstrike step 5 s
	/// later.
	/// </summary>
	public void onShootAgainPressed()
	{
		hud.onPauseNo();
		ShootAgainDialogue.SetActive(false);
		spawnEnemiesForTutorial();
	}

	/// <summary>
	/// Level 3 path: resumes, arms the dive check polled in Update, hides the warning and saves it
	/// as shown so it is skipped next time.
	/// </summary>
	public void OnLevel3WarningPressed()
	{
		bg.SetActive(false);
		CanCheckDive = true;
		Methods.resumeGame();
		WarningDialogue.MoveToPostion(1);
		PreferenceManager.setLevel3TutorialShown();
	}
	
	public void OnLevel3AttackPressed()
	{
		Methods.resumeGame();
		AttackDialogue.MoveToPostion(1);
	}

	public void OnLevel5WarningPressed()
	{
		bg.SetActive(false);
		CanCheckDive = true;
		Methods.resumeGame();
		WarningFire.MoveToPostion(1);
		PreferenceManager.setLevel5TutorialShown();
	}
	
	public void OnLevel5AttackPressed()
	{
		Methods.resumeGame();
		AttackFire.MoveToPostion(1);
	}

	void seeAtEnemy()
	{
		player.seeAtEnemy();
	}
	
	public void spawnEnemiesForTutorial()
	{
		Invoke("useAirStrike", 5f);
	}
	public void useAirStrike()
	{	
		bg.SetActive(true);		
		hud.OnPausePressed();
		airstrikeDialog.SetActive(true);
	}
	
	public void OnAirstrikeContinuePressed()
	{
		// Only the invulnerability button is made clickable. Its pulse and arrow use estimated
		// time, so they animate independently of Time.timeScale.
		enableCollider(btnInVul, true);
		bg.SetActive(false);
		airstrikeDialog.SetActive(false);
		airstrikeArrow.SetActive(true);
		LeanTween.scale(btnInVul, new Vector3(1.2f,1.2f , 1.2f), 0.2f).setLoopPingPong().setUseEstimatedTime(true);
		// Moves the arrow to the absolute x of 145 and back, unlike the navigation arrows, which
		// move by an offset.
		LeanTween.moveX(airstrikeArrow,145, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
	}
	
	/// <summary>
	/// Reached through HudScript.OnShieldPressed, subscribed in OnEnable; it locks the button again
	/// and waits 8 s before the refill step.
	/// </summary>
	public void OnAirStrikePressed()
	{
		hud.OnResumePressed();
		airstrikeArrow.SetActive(false);
		Invoke("showRefillDialog", 8f);	
		enableCollider(btnInVul, false);
		// Scale is reset because cancelling can stop the pulse part-way, for example at 1.1.
		btnInVul.transform.localScale = Vector3.one;
		LeanTween.cancel(btnInVul);
	}
	public void showRefillDialog()
	{
		bg.SetActive(true);
		hud.OnPausePressed();
		refillDialog.SetActive(true);
		enableCollider(btnPowerUp, true);
	}
	
	public void OnRefillContinuePressed()
	{
		enableCollider(btnPowerUp, true);
		bg.SetActive(false);
		refillDialog.SetActive(false);
		refillArrow.SetActive(true);
		LeanTween.scale(btnPowerUp, new Vector3(1.2f,1.2f , 1.2f), 0.2f).setLoopPingPong().setUseEstimatedTime(true);
		LeanTween.moveX(refillArrow,225, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
	}
	/// <summary>
	/// Reached through HudScript.OnRefillBtnPressed; it undoes the pulse and schedules the
	/// instruction step after 10 s.
	/// </summary>
	public void OnRefillPressed()
	{
		LeanTween.cancel(btnPowerUp);
		btnPowerUp.transform.localScale = Vector3.one;
		enableCollider(btnPowerUp, false);
		hud.OnResumePressed();	
		refillArrow.SetActive(false);
		Invoke("showInsctructionDialog", 10f);
	}
	public void showInsctructionDialog()
	{
		// Requires an object tagged SpawnManager that carries an EnemySpawnManager; without one,
		// GetComponent is called on null and throws.
		EnemySpawnManager es = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
		es.spawnEnemyWithDirection();
		instructionArrow.SetActive(true);
		LeanTween.moveX(instructionArrow,-100, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
		hud.OnPausePressed();	
	}
	
	public void OnRojerThat()
	{
		hud.OnResumePressed();
		instructionArrow.SetActive(false);
		Invoke("showTutorialCompleteDialog", 3f);	
	}
	public void showTutorialCompleteDialog()
	{	
		bg.SetActive(true);
		// The basic tutorial is recorded as completed when this dialog appears, before the player
		// dismisses it.
		PreferenceManager.setGameTutorialShown();
		hud.OnPausePressed();
		tutorialCompleteDialog.SetActive(true);
	}
	
	public void onTutorialContinuePressed()
	{
		bg.SetActive(false);
		hud.OnResumePressed();
		tutorialCompleteDialog.SetActive(false);
		// Deactivating the object runs OnDisable and removes the HUD subscriptions; enableAllBtns
		// still runs afterward in this call.
		this.gameObject.SetActive(false);
		enableAllBtns();
	}

	void disableAllBtns()
	{
	}

	/// <summary>
	/// Restores the three tutorial-gated buttons; btnAirstrike and btnMines are left untouched.
	/// </summary>
	public void enableAllBtns()
	{
		enableCollider(btnInVul, true);
		enableCollider(btnHealthUp, true);
		enableCollider(btnPowerUp, true);
	}
	void enableCollider(GameObject btn, bool flag)
	{
		// Uses the legacy collider shortcut, so each button passed in must have a Collider or this
		// throws.
		btn.collider.enabled	=	flag;
	}
}
