/*
 * Shows the hunt results screen. On enable it unpauses, counts the hunt, hides HUD and game
 * objects, stops mouse movement, pays reward and XP, logs a design event, and submits leaderboard
 * scores. A lost hunt plays the blood overlays (plus the bite overlay if death was by bite) and
 * delays the panels through Invoke; a won hunt slides the panels in directly and may advance
 * level, contract or special progress and unlock achievements. The menu, retry and next handlers
 * clear the dragon and shot counters and go through LoadingScene, with SwitchScreenScript.Target
 * naming the scene to open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelWinFail : MonoBehaviour {

	private int reward;
	private int xp;
	public AnimateTweenUsingPositionArray MainScreen;
	public AnimateTweenUsingPositionArray BottomArea;
	
	public TextMesh CashReward;
	public TextMesh HeadShots;
	public TextMesh WingShots;
	public TextMesh TotalReward;
	public TextMesh Message;
	
	public GameObject WinTitle;
	public GameObject LoseTitle;
	
	public GameObject MenuButton;
	public GameObject RetryButton;

	public GameObject HudItems;
	public GameObject GameItems;
	
	public MouseLook ControlScript;
	
	private float waitTime = 4f;
	
	public AnimateTweenUsingPositionArray BiteMark;
	public AnimateTweenUsingPositionArray BloodShed;

	void Start () {
	}
	



	void Update () {	
	
	}

	void OnEnable () {

		Methods.resumeGame();
		PreferenceManager.setHuntsNumber(PreferenceManager.getHuntsNumber() + 1);
		HudItems.SetActive(false);
		GameItems.SetActive(false);
		ControlScript.isMovementDisabled = true;
		Constants.BeginPressed = false;
		SetValues();
		// The ad is requested 1.5 seconds after the screen opens, through a coroutine started by
		// name.
		StartCoroutine("ShowAdd");
		
		if(Constants.isGameOver)
		{
			if(Constants.isDeadByBite)
			{
				Constants.isDeadByBite = false;
				BiteMark.MoveToPostion(0, false, 0f);
				BloodShed.MoveToPostion(0, false, 0.5f);
				// A bite death waits longer so both overlays can play before the panels appear.
				waitTime = 4f;
			}else{
				BloodShed.MoveToPostion(0, false, 0f);
				waitTime = 2f;
			}
			Invoke("ShowLevelWinFail",waitTime);

		}else{
			BottomArea.MoveToPostion(0, false, 0.2f);
			MainScreen.MoveToPostion(0, false, 0.6f);
		}
		
		
	}

	/// <summary>
	/// Moves the overlays to their second position and brings both panels in with no delay.
	/// </summary>
	void ShowLevelWinFail()
	{

		BiteMark.MoveToPostion(1, false, 0f);
		BloodShed.MoveToPostion(1, false, 0f);
		
		BottomArea.MoveToPostion(0, false, 0f);
		MainScreen.MoveToPostion(0, false, 0f);
	}

	IEnumerator ShowAdd()
	{
		yield return new WaitForSeconds(1.5f);
		AdManager.ShowPHContent("mopub_ads");
	}

	void OnMainMenu()
	{
		AdManager.ShowAdmonInterstitial();
		Constants.Total_Dragons = 0;
		Constants.KIll_count_dragons = 0;
		Constants.WingShots = 0;
		Constants.HeadShots = 0;
		
		if(PreferenceManager.getGameTutorialShowin() == false)
		{
			Constants.isComingFromTutorial = true;
			
		}
		
		
		SwitchScreenScript.Target = "Menu";
		Application.LoadLevel("LoadingScene");
	}

	void OnRetry()
	{
		AdManager.ShowAdmonInterstitial();
		Constants.Total_Dragons = 0;
		Constants.KIll_count_dragons = 0;
		Constants.WingShots = 0;
		Constants.HeadShots = 0;
		

		
		// Retry reloads the current scene through the loading scene.
		SwitchScreenScript.Target = Application.loadedLevelName;
		Application.LoadLevel("LoadingScene");
	}

	void OnNext()
	{
		AdManager.ShowAdmonInterstitial();
		Constants.Total_Dragons = 0;
		Constants.KIll_count_dragons = 0;
		Constants.WingShots = 0;
		Constants.HeadShots = 0;
		
		if(PreferenceManager.getGameTutorialShowin() == false)
		{
			Constants.isComingFromTutorial = true;
			
		}else{
			Constants.isComingFromGameplay = true;
			
		}
		
		SwitchScreenScript.Target = "Menu";
		Application.LoadLevel("LoadingScene");
	}

	void SetValues()
	{
		
		if(Constants.isGameOver)
		{
			// A negative Selected_Level marks a contract, which is logged by the saved contract
			// number instead.
			if(Constants.Selected_Level < 0)
			{
				GA.API.Design.NewEvent("Contract" + PreferenceManager.getRandomLevelNumber().ToString() + ":Failure");
			}else{
				GA.API.Design.NewEvent("Level" + Constants.Selected_Level.ToString() + ":Failure");
			}
			LoseTitle.SetActive(true);
			WinTitle.SetActive(false);
			MenuButton.SetActive(false);
			RetryButton.SetActive(true);
			
			reward = (int) Mathf.Round(( Constants.KIll_count_dragons / Constants.Total_Dragons) * 100 * 0.75f * Constants.CashReward);
			
			PreferenceManager.incrementPlayerCash(reward);

			// Failure XP is half a percent of the reward; for example, a reward of 2000 gives 10,
			// which is then scaled by the same kill ratio.
			Constants.Level_XP = (int) ( reward * 0.005f);
			xp = (int)Mathf.Round(( Constants.KIll_count_dragons / Constants.Total_Dragons) * 100 * 0.75f * Constants.Level_XP);
			PreferenceManager.addXP_NoLevelUp(xp);
		}else{
			if(Constants.Selected_Level < 0)
			{
				GA.API.Design.NewEvent("Contract" + PreferenceManager.getRandomLevelNumber().ToString() + ":Success");
			}else{
				GA.API.Design.NewEvent("Level" + Constants.Selected_Level.ToString() + ":Success");
			}
			reward = Constants.CashReward;
			
			PreferenceManager.incrementPlayerCash(reward);
			PreferenceManager.addXP_NoLevelUp((int)(reward * 0.005f));
			LoseTitle.SetActive(false);
			WinTitle.SetActive(true);
			MenuButton.SetActive(true);
			RetryButton.SetActive(false);
			
			// Progress advances only when the player beats their highest unlocked level, stops
			// once the saved number is 31, and skips contracts, which have negative levels.
			if(PreferenceManager.getLevelNumber() != 31 && Constants.Selected_Level == PreferenceManager.getLevelNumber() && Constants.Selected_Level > 0)
			{
				PreferenceManager.setLevelNumber(PreferenceManager.getLevelNumber() + 1);
				switch (Constants.Selected_Level)
				{
				case 2:
					PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_2");
					break;
				case 15:
					PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_15");
					break;
				case 30:
					PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_30");
					break;
				default:	
					break;
				}


			}
			else if(Constants.Selected_Level < 0)
			{
				// The contract count is increased before the switch, so finishing with a count of
				// 1 stores 2 and unlocks the CONTRACT_2 achievement.
				PreferenceManager.setRandomLevelNumber(PreferenceManager.getRandomLevelNumber() + 1);

				switch(PreferenceManager.getRandomLevelNumber())
				{
				case 2:
					PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CONTRACT_2");
					break;
				case 6:
					PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CONTRACT_6");
					break;
				case 11:
					PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CONTRACT_11");
					break;
				case 21:
					PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CONTRACT_21");
					break;
				case 51:
					PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CONTRACT_51");
					break;
				default:
					break;
				}

			}else if(Constants.IsSpecialHunt == true)
			{
				// Special progress advances only when replaying the highest unlocked special
				// level, and stops once the saved number is 11.
				if(PreferenceManager.getSpecialLevelNumber() != 11 && Constants.Special_Selected_Level == PreferenceManager.getSpecialLevelNumber())
				{
					PreferenceManager.setSpecialLevelNumber(PreferenceManager.getSpecialLevelNumber() + 1);

					switch(Constants.Special_Selected_Level)
					{
					case 1:
						PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_SPECIAL_1");
						break;
					case 5:
						PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_SPECIAL_5");
						break;
					case 10:
						PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_SPECIAL_10");
						break;
					default:
						break;
					}
				}


			}
			
		}
		
		CashReward.text = reward.ToString();
		HeadShots.text = (Constants.HeadShots * 100).ToString();
		WingShots.text = (Constants.WingShots * 50).ToString();
		
		// For example, a reward of 500 with 2 head shots and 3 wing shots shows 500 + 200 + 150 =
		// 850.
		TotalReward.text = (reward +(Constants.HeadShots * 100) + (Constants.WingShots * 50)).ToString();
		
		Message.text = Constants.Level_Message;
		
		// Submits the saved lifetime totals, not this hunt's numbers.
		PlayServicesManager.SubmitScoreXP(PreferenceManager.getXP());
		PlayServicesManager.SubmitScoreKILLS(PreferenceManager.getKillShots());
		PlayServicesManager.SubmitScoreHUNTS(PreferenceManager.getHuntsNumber());
	}
}
