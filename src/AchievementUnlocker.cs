/*
 * Counts how many of the game manager's levels are unlocked and unlocks one Play Games achievement
 * for each step of that count, from ACH_1 at one unlocked level up to ACH_10 at ten. Awake stores
 * the instance in the static myScript, and other scripts such as AdsManager.CheckAch reach
 * CheckAch_Unlock through it, so myScript stays null until this object has woken.
 */
using UnityEngine;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components.Gui.Labels;

public class AchievementUnlocker : MonoBehaviour {

	public static AchievementUnlocker myScript;
	// Use this for initialization

	void Awake()
	{
		myScript = this;

	}
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void CheckAch_Unlock()
	{	
		int UnlockedLevels = 0;

		for(int i = 0;i<GameManager.Instance.Levels.Items.Length;i++)
		{
			if(GameManager.Instance.Levels.Items[i].IsUnlocked)
			{
				UnlockedLevels ++;
			}	
		}

		// The checks are cumulative, not exclusive: with 4 unlocked levels the first four ifs
		// pass, so ACH_1 to ACH_4 are all sent again on every call, and counts above 10 still stop
		// at ACH_10.
		if(UnlockedLevels >= 1)
		{			
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_1,true);
		}
		if(UnlockedLevels >= 2)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_2,true);
		}
		if(UnlockedLevels >= 3)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_3,true);
		}
		if(UnlockedLevels >= 4)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_4,true);
		}
		if(UnlockedLevels >= 5)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_5,true);
		}
		if(UnlockedLevels >= 6)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_6,true);
		}
		if(UnlockedLevels >= 7)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_7,true);
		}
		if(UnlockedLevels >= 8)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_8,true);
		}
		if(UnlockedLevels >= 9)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_9,true);
		}
		if(UnlockedLevels >= 10)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_10,true);
		}

	}
}
