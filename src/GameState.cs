/*
 * Boots the game from an object that survives scene loads. It schedules the switch to the menu
 * through the loading scene, can wipe saved preferences, activates Play Games, shows launch
 * content, requests an interstitial and signs in after a delay. Once the app has run 25 seconds,
 * it shows resume content on every other return from pause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

public class GameState : MonoBehaviour {
	private const float INIT_TIME = 25f;

	private bool doneInit;
	private bool shownOnce;

	public bool clearPref;
	
	void Awake(){
		// Runs 0.1 s later, after the rest of Awake, so DontDestroyOnLoad is already in place when
		// the scene changes.
		Invoke("loadGameplayScene" , 0.1f);

		if(clearPref)
		{
			PlayerPrefs.DeleteAll();
		}

		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
		AdManager.ShowPHContent("game_launch");
		DontDestroyOnLoad(gameObject);	
		StartCoroutine("LoginPlayServices");


		AdManager.RequestAdMobInterstitial();

	}


	IEnumerator LoginPlayServices()
	{
		yield return new WaitForSeconds(3f);

		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate((bool success) =>
			                              {
				if (success) {
					Debug.Log("Log In successfull with google play games");
					PreferenceManager.HasLogIn = true;
					Social.LoadAchievements(OnLoadAC);
				} else {
					Debug.Log("Failed to sign in with Google Play Games.");
				}
			});
		}
	}

	public void OnLoadAC(IAchievement[] achievements)
	{
		Debug.Log("GPGUI: Loaded Achievements: " + achievements.Length);
	}

	void OnEnable()
	{
		Debug.Log("*********Enable");
	}
	void OnDisable()
	{

	}

	void onAdLoaded(object sender, System.EventArgs args) {
		print("HandleAdLoaded event received.");
		
	}

	void loadGameplayScene(){
		SwitchScreenScript.Target = "Menu";
		Application.LoadLevel("LoadingScene");
	}

	void OnApplicationPause(bool pauseStatus){
		
		if(Time.realtimeSinceStartup < INIT_TIME){
			Debug.Log("returning, realtime is : " + Time.realtimeSinceStartup);
			return;
		}

		// The first event after 25 s only sets doneInit. Later resumes alternate: the 1st shows
		// game_resume, the 2nd only clears shownOnce, and the 3rd shows it again.
		if(!doneInit){
			doneInit = true;
		}else if(pauseStatus == false){			
			if(!shownOnce){
				shownOnce = true;
				AdManager.ShowPHContent("game_resume");
			}else{
				shownOnce = false;
			}

		}		
	}	
	
	void Update () {
	
	}
}
