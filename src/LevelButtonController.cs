/*
 * Sets a level button's look from the player's current level, and for the current level selects it
 * and scrolls the list to it through the LevelButtonsInitializer.
 */
using UnityEngine;

public class LevelButtonController : MonoBehaviour {
	public int level=1;	
	public string message="Kill 2 Dragons.";
	public int reward=10;
	public bool isSniperLevel=true;
	public int xp=0;
	public GameObject playedState;
	public GameObject currentState;
	public GameObject lockedState;

	LevelButtonsInitializer initHandler;
	
	public void init(int levelCurrent ,LevelButtonsInitializer initalizer){
		initHandler=initalizer;
		// With levelCurrent 5, button 5 is current, buttons 1 to 4 are played and 6 onward are
		// locked.
		if(level==levelCurrent){
			currentState.SetActive(true);
			playedState.SetActive(false);
			OnSerialHuntPressed();
			initHandler.setScrollPos(this);
			
		}
		else if(level<levelCurrent){
			playedState.SetActive(true);
		}else{
			lockedState.SetActive(true);
			playedState.SetActive(false);
		}
	}
	
	void OnSerialHuntPressed(){
	
		initHandler.LevelSelected(this);
	}

}
