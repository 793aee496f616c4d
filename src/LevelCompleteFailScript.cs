/*
 * Runs the end-of-stage results screen for both failed and completed stages, and it rebuilds
 * everything each time its object is enabled. On enable it silences enemy audio, starts the stat
 * and button tweens, picks a medal from the player's timer, pays cash and coins through
 * PreferenceManager, and fills in the kill counts. The button handlers then reset the shared
 * Constants and load another scene, open level selection, or raise OnContinuePressed so a
 * subscriber can move the player on before this screen hides itself.
 */
using UnityEngine;

public class LevelCompleteFailScript : MonoBehaviour {
	public RateUsScript rateUs;
	bool IslevelFail =true;
	int Cash =200;
	int Coins = 3;
	int PlayerHealth = 100;
	int EnemyScore = 20;
	int TankScore = 3;
	int HelicopterScore = 2;
	public HudScript hud;
	public PlayerScript player;
	public AudioSource failSound;
	public AudioSource completeSound;
	
	private EnemySpawnManager spawnManager;
	
	public TextMesh CashText;
	public TextMesh CoinsText;
	
	public TextMesh PlayerHealthText;
	public TextMesh Plane1KillCount;
	public TextMesh Plane2KillCount;
	public TextMesh Plane3KillCount;
	public TextMesh Plane4KillCount;
	public TextMesh Plane5KillCount;
	public TextMesh Plane6KillCount;
	
	public float tweenTime =0.5f;
	public GameObject WinText;
	public GameObject FailText;
	
	public GameObject btnRetry;
	public GameObject btnContinue;
	
	public GameObject MedalsRoot;
	public GameObject GoldMedal;
	public GameObject SilverMedal;
	public GameObject BrawnsMedal;
	
	private Constants.Medals MEDAL;
	
	public static event System.Action OnContinuePressed;
	/// <summary>
	/// Index of the next DestroySections entry whose scale-up tween has finished; animDone advances
	/// it.
	/// </summary>
	int counter = 0;
	
	public tk2dCamera CameraLevelWinFail;
	
	public GameObject medalParent;
	
	public GameObject LevelSelectionPanel;
	
	public GameObject OtherRoot;
	
	public GameObject[] DestroySections;
	public GameObject[] DestroyText;
	
	public GameObject Home_Btn, Continue_Btn, Retry_Button;

	void Start () {
		
	}


	void OnEnable () {
		
		Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		stopAllEnemySounds();
		// Resetting before animateStats makes the tween callbacks start again from the first
		// section on every showing.
		counter =0;	
		
		animateStats();
		
		// This must run before the next line clears totalEnemies, because calculateMedals derives
		// its time limits from that count.
		MEDAL = calculateMedals(player.timer.stopTime());
		Constants.totalEnemies =0;
		Constants.totalSpawn =0;
		AdManager.ShowPHContent("level_complete");
		setValues();
		// While the player has not rated, the counter grows on each visit, and the prompt appears
		// whenever it is a multiple of SHOW_RATEUS_VALUE.
		if(PreferenceManager.HasRatedUs == false)
		{
			Constants.RATEUS_COUNTER ++;
			if(Constants.RATEUS_COUNTER % Constants.SHOW_RATEUS_VALUE == 0)
			{
				rateUs.gameObject.SetActive(true);
			}
		}
		
	}


	/// <summary>
	/// The gold limit is half the allowed time and the silver limit is 80%, both rounded up. For
	/// example, an allowance of 45 gives 23 and 36, so a time of 30 earns silver. With zero enemies
	/// both limits are 0, so any positive time gets bronze.
	/// </summary>
	Constants.Medals calculateMedals(float levelTime)
	{
		
		float MaxCompletionTime = Constants.totalEnemies * Constants.TIME_PER_KILL;
		float GoldMedalTime = Mathf.Ceil(MaxCompletionTime * 0.50f);
		float SilverMedalTime = Mathf.Ceil(MaxCompletionTime * 0.80f);
		
		if(levelTime <= GoldMedalTime)
		{
			return Constants.Medals.GOLD;
		}
		else if(levelTime <= SilverMedalTime)
		{	
			return Constants.Medals.SILVER;
		}
		else
		{
			return Constants.Medals.BRONZE;
		}
	}
	
	void animateStats()
	{
		for(int i=0; i< DestroySections.Length; i++)
		{
			// The delays grow by 0.5s per section, so the animDone callbacks fire in array order.
			// Using real time rather than scaled time lets these tweens play even when the game
			// clock is stopped.
			LeanTween.scale(DestroySections[i].gameObject,new Vector3(1.2f,1.2f,1f),0.3f).setUseEstimatedTime(true).setDelay(i*0.5f).setOnComplete(animDone);
		}
		LeanTween.moveLocalX(Continue_Btn,109f,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button,109f,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn,-222f,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);

	}
	void animDone()
	{
		// DestroyText is indexed by the same counter, so it needs at least as many entries as
		// DestroySections.
		DestroyText[counter].SetActive(true);
		LeanTween.scale(DestroySections[counter].gameObject,new Vector3(1f,1f,1f),0.1f).setUseEstimatedTime(true);
		counter++;
	}

	void ShowMopub()
	{
		Debug.Log ("****************Mopub");
		AdManager.ShowMopubInterstitial();
	}
	void setValues()
	{
		
		
		float health = player.getHealth();
		spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
		// Kill bonus is always paid, and stage-completion cash is added only when the stage was
		// not lost.
		int cash = Constants.killBonus +(Constants.isGameOver ?0 :spawnManager.getLevelManager().calculateStageCompletionCash());
		int coins = spawnManager.getLevelManager().calculateStagebonus(health);

			
		CashText.text = cash.ToString() ;
		CoinsText.text = coins.ToString();
		
		if(health<0f)
		{
			health=0f;
		}
		
		
		if(Constants.isGameOver)
		{
			//GameOver
			
			coins =0;
			WinText.gameObject.SetActive(false);
			btnRetry.SetActive(true);
			btnContinue.SetActive(false);
			
			FailText.gameObject.SetActive(true);
			WinText.gameObject.SetActive(false);
			
			CoinsText.text = coins.ToString();
			

			
		}else{
			
			WinText.gameObject.SetActive(true);
			FailText.gameObject.SetActive(false);
			
			btnRetry.SetActive(false);
			btnContinue.SetActive(true);
			
			MedalsRoot.gameObject.SetActive(true);
			
			
			
			if(MEDAL == Constants.Medals.BRONZE)
			{
				BrawnsMedal.gameObject.SetActive(true);
				GoldMedal.gameObject.SetActive(false);
				SilverMedal.gameObject.SetActive(false);
			}else if(MEDAL == Constants.Medals.GOLD){
				
				GoldMedal.gameObject.SetActive(true);
				BrawnsMedal.gameObject.SetActive(false);
				SilverMedal.gameObject.SetActive(false);
				
			}else if(MEDAL == Constants.Medals.SILVER){
				
				SilverMedal.gameObject.SetActive(true);
				GoldMedal.gameObject.SetActive(false);
				BrawnsMedal.gameObject.SetActive(false);
			}
			// The medal panel drops in after a one-second delay.
			LeanTween.moveY(medalParent,-70f,1f).setEase(LeanTweenType.easeInBack).setDelay(1f).setUseEstimatedTime(true);

			

		
		}
		
		
		
		
		// These run for both outcomes; on failure the coin increment is zero.
		PreferenceManager.incrementPlayerCoins(coins);
		PreferenceManager.incrementPlayerCash(cash);
		
		
		
		Plane1KillCount.text = Constants.kill_count_classic1.ToString();
		Plane2KillCount.text = Constants.kill_count_classic2.ToString();
		Plane3KillCount.text = Constants.kill_count_planeMg.ToString();
		Plane4KillCount.text = Constants.kill_count_planeRocket.ToString();
		Plane5KillCount.text = Constants.kill_count_copter.ToString();
		Plane6KillCount.text = Constants.kill_count_bomberMirage.ToString();
	}
	public void OnRetry()
	{
		// Slides the buttons back out past the positions animateStats moved them to, and lifts the
		// medal panel off screen.
		LeanTween.moveLocalX(Continue_Btn,525f,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button,525f,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn,-570f,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveY(medalParent,240f,0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		
		// The shared static state is cleared and the game clock restored before leaving, because
		// Constants outlives the scene load.
		Constants.isGotHit =false;		
		
		Constants.reset();
		Methods.resumeGame();
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
		AdManager.LoadMopubInterstitial();
		Application.LoadLevel("LoadingScene");
	}
	public void OnHome()
	{
		LeanTween.moveY(medalParent,240f,0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		
		Constants.isGotHit =false;	
		Constants.reset();
		Methods.resumeGame();		
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		Application.LoadLevel("Menu");


	}

	public void onLevelSelection()
	{	    LeanTween.moveLocalX(Continue_Btn,525f,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Retry_Button,525f,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		LeanTween.moveLocalX(Home_Btn,-570f,0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
		// Marks that level selection was opened from the results screen rather than from the menu.
		Constants.LevelSwitchFromMenu = false;
		LevelSelectionPanel.SetActive(true);
		OtherRoot.SetActive(false);
		
	}



	public void OnNext()
	{
		LeanTween.moveY(medalParent,240f,0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		
		Constants.isGotHit =false;	
		// The gameplay scene state is set only when someone is listening; the screen still hides
		// either way.
		if (OnContinuePressed != null)
		{
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
			OnContinuePressed();
		}
		Methods.stopSound(completeSound);
		
		gameObject.SetActive(false);
	}






	void animateText(TextMesh txt,float val)
	{
		// Counts the text up from 0 to val over two seconds after a one-second delay, passing the
		// TextMesh to each update.
		LeanTween.value(this.gameObject,valueChanged,0,val,2f).setUseEstimatedTime(true).setOnUpdateParam(txt).setDelay(1f);
	}



	void valueChanged(float val,object obj)
	{
		TextMesh tex = obj as TextMesh;
		// Each tweened value is truncated to an integer before display.
		tex.text =((int)val).ToString();
	}





	void stopAllEnemySounds()
	{
		// Only AudioSources on the tagged objects themselves are stopped, not those on their
		// children.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");

		for(int i=0; i< enemies.Length; i++)
		{
			AudioSource[] src = enemies[i].GetComponents<AudioSource>();
			for(int j=0; j< src.Length; j++)
			{
				Methods.stopSound(src[j]);
			}
		}
	}



}
