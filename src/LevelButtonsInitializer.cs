/*
 * Drives the level-selection list. On start it reads the saved level number and passes it, with
 * itself, to the LevelButtonController on each direct child. When a button reports a selection, it
 * shows that level's message and reward and copies the level's data into Constants for later
 * scenes to read. It also moves a pulsing ScaleAnimation onto the chosen button.
 */
using UnityEngine;
public class LevelButtonsInitializer : MonoBehaviour
{
    public TextMesh message;
    public TextMesh reward;
    int selectedLevel;
    public tk2dUIScrollableArea scroll;
    public Transform content;
    ScaleAnimation anim;
    void Start()
    {
        
        selectedLevel = PreferenceManager.getLevelNumber();
        int children = transform.childCount;
        for (int i = 0; i < children; i++)
        {
            // Every direct child must carry a LevelButtonController, or GetComponent returns null
            // and init throws.
            transform.GetChild(i).GetComponent<LevelButtonController>().init(selectedLevel,this);
        }
    }



    public void LevelSelected(LevelButtonController info)
    {
        selectedLevel = info.level;
        message.text = info.message;
        reward.text = info.reward.ToString();

		Constants.CashReward  =info.reward;
		Constants.Level_Message = info.message;
		Constants.Level_XP = info.xp;
		Constants.Selected_Level = selectedLevel;
        Constants.CurrentLevelRequiresSniper = info.isSniperLevel;
        // Removing the previous animation keeps only the newest selected button pulsing.
        if(anim!=null)
        {
            Destroy(anim);
        }
        anim = info.gameObject.AddComponent<ScaleAnimation>();
        anim.intensity = 0.15f;
        anim.limit = 0.05f;
    }

    public void setScrollPos(LevelButtonController info)
    {
        Vector3 scrollPos = content.position;
        Vector3 centerPos = info.transform.position;
        centerPos.y = 0;
        centerPos.z = 0;
        scrollPos.y = 0;
        scrollPos.z = 0;
        float diff = Vector3.Distance(scrollPos, centerPos);
        // Only horizontal distance counts; for example, a button 300 units from the content origin
        // with ContentLength 1200 gives a scroll value of 0.25.
        scroll.Value = diff / scroll.ContentLength;
    }
}
