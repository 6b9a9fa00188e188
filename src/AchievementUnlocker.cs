using UnityEngine;
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components.Gui.Labels;

/// <summary>
/// Grants Play Games achievements by how many levels are unlocked; the result is cumulative, so
/// calling it again re-sends the lower achievements too.
/// </summary>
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
		// Counts unlocked levels, not completed ones, despite the name.
		int LCompleted = 0;

		for(int i = 0;i<GameManager.Instance.Levels.Items.Length;i++)
		{
			if(GameManager.Instance.Levels.Items[i].IsUnlocked)
			{
				LCompleted ++;
			}	
		}

		// Each threshold is checked on its own, so for example 4 unlocked levels unlock ACH_1 to
		// ACH_4; counts above 10 add nothing more.
		if(LCompleted >= 1)
		{			
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_1,true);
		}
		if(LCompleted >= 2)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_2,true);
		}
		if(LCompleted >= 3)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_3,true);
		}
		if(LCompleted >= 4)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_4,true);
		}
		if(LCompleted >= 5)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_5,true);
		}
		if(LCompleted >= 6)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_6,true);
		}
		if(LCompleted >= 7)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_7,true);
		}
		if(LCompleted >= 8)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_8,true);
		}
		if(LCompleted >= 9)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_9,true);
		}
		if(LCompleted >= 10)
		{
			Prime31.PlayGameServices.unlockAchievement(GSConfig.ACH_10,true);
		}

	}
}
