/*
 * Slides the level grid into view and marks its twelve buttons as played, current or locked from
 * the saved level. It leaves either by loading the loading scene or by handing control back to
 * LevelScript. Constants.LevelSwitchFromMenu picks both the slide offsets and the exit path.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {


	public GameObject[] levels;
	public float tweenTime;
	int currentLevel;
	public LevelCompleteFailScript LevelScript;
	void Start () {
	
	}

	void Update () {
	
	}
	void OnEnable()
	{
		AdManager.RequestAdMobInterstitial();
		if(Constants.LevelSwitchFromMenu)
		{
			LeanTween.moveLocalY(gameObject,0f,tweenTime).setEase(LeanTweenType.easeOutBack);
			
		}
		else
		{
			LeanTween.moveLocalY(gameObject,-270f,tweenTime).setEase(LeanTweenType.easeOutBack);
		}
		// levels needs at least twelve entries. With a saved level of 0, (0-1)%12 is -1 in C#, so
		// every slot falls into the last branch.
		currentLevel=PreferenceManager.getLevelNumber();

		// The grid shows twelve levels at a time; (currentLevel-1)%12 is the slot of the current
		// level on its page, so level 14 lands in slot 1 with slot 0 drawn as played.
		for(int i=0;i<12;i++)
		{
			if(i<(currentLevel-1)%12){
				levels[i].collider.enabled=false;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(2);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text=string.Empty;
				// Cancelling stops any tween still running on this button, such as a pulse from an
				// earlier enable.
				LeanTween.cancel(levels[i]);
			}

			else if(i==(currentLevel-1)%12)
			{
				levels[i].collider.enabled=true;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(0);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text=(currentLevel).ToString();
				// Loops between normal size and 1.2 scale every 0.3 seconds to mark the playable
				// level.
				LeanTween.scale(levels[i].gameObject,new Vector3(1.2f,1.2f,1f),0.3f).setLoopPingPong();
			}
			else if(i> (currentLevel-1)%12)
			{
				levels[i].collider.enabled=false;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(5);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text=string.Empty;
				LeanTween.cancel(levels[i]);
			}
		}
	}
	public void onBack()
	{
		gameObject.SetActive(false);
		if(Constants.LevelSwitchFromMenu)
		{
			LeanTween.moveLocalY(gameObject,538.4f,tweenTime).setEase(LeanTweenType.easeOutBack);
			
		}
		else
		{
			LeanTween.moveLocalY(gameObject,270.4f,tweenTime).setEase(LeanTweenType.easeOutBack);
		}
	}
	public void onLevelButton()
	{
		if(Constants.LevelSwitchFromMenu)
		{
			Constants.Current_Scene=Constants.Android_Scene.LOADING;
			Application.LoadLevel("LoadingScene");
		}
		else
		{
			// Outside the menu no scene is loaded: the grid slides away, LevelScript.OnNext runs
			// and its OtherRoot is shown again.
			LeanTween.moveLocalY(gameObject,270.4f,tweenTime).setEase(LeanTweenType.easeOutBack);
			LevelScript.OnNext();
			LevelScript.OtherRoot.SetActive(true);
			gameObject.SetActive(false);
		}

	}
}
