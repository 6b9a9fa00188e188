/*
 * Central hub that other scripts reach through the static myScript or its static methods, kept
 * alive across scene loads. On Android only, ad requests go to gameConfigs.mee.runActions with a
 * page constant and the level. Level-complete and level-fail ads are deferred through Invoke, and
 * LevelCount holds the level until the delayed method runs. Play Games calls submit scores, sign
 * in and open achievements or the leaderboard, setting GameConfigs2015 flags when sign-in must
 * come first. It also adds purchase rewards, unlocks worlds, levels or characters, schedules rate
 * and share popups and calls native Android helpers.
 */
using UnityEngine;
using GameFramework.GameStructure;

public class AdsManager : MonoBehaviour {
	/// <summary>
	/// Carries the level from LevelCompAd or LevelFailAd to LC_WITH_DELAY or LF_WITH_DELAY; a
	/// second call before the delay ends overwrites it, so the delayed ad sees the newest level.
	/// </summary>
	int LevelCount;
	public static AdsManager myScript;

	void Awake()
	{
		myScript = this;
		// Keeps this object, and so myScript, valid after scene changes.
		DontDestroyOnLoad(this.gameObject);
	}
	// Use this for initialization    
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void Call_MenuAdStuff(int  CurrentLevel)
	{	

	}
	//------------------Ads Manage Section-------------------//
	public void MenuAd(int CurrentLevel)
	{
		// Off Android nothing is requested and LevelCount is left unchanged.
		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			if(gameConfigs.mee)
			{
				gameConfigs.mee.runActions(gameConfigs.MENU_page,CurrentLevel);
			}
			
		}
	}
	public void IngameAd(int CurrentLevel)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			
			if(gameConfigs.mee)
			{
				gameConfigs.mee.runActions(gameConfigs.INGAME_page,CurrentLevel);
			}
		}
	}
	public void LevelCompAd(int CurrentLevel)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			// Invoke looks the method up by its name string, so renaming LC_WITH_DELAY stops the
			// ad without a compile error; the wait is LcAdDelay plus one second, e.g. 2 s becomes
			// 3 s.
			Invoke("LC_WITH_DELAY",gameConfigs.LcAdDelay+1.0f);   

		}
	}
	public void LevelFailAd(int CurrentLevel)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount = CurrentLevel;
			// Level-fail ads wait LfAdDelay plus a quarter second.
			Invoke("LF_WITH_DELAY",gameConfigs.LfAdDelay+0.25f);
		}
	}
	public void LC_WITH_DELAY()
	{
		
		// Tested when the delay ends, so the ad is skipped if gameConfigs.mee is null or destroyed
		// by then.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,LevelCount);
		}
	}
	public void LF_WITH_DELAY()
	{
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,LevelCount);
		}
		
	}
	//------------------Ads Manage Section-------------------//
	//-------------------GP Section-------------------------//
	public void PushLeaderBoardScore(long score)
	{
		Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID,score,string.Empty);
	}
	public void Call_GPAuthenticate()
	{
		// The flag is set only when authentication is started here, marking that achievements were
		// asked for, and is cleared when the player is already signed in.
		if(Prime31.PlayGameServices.isSignedIn())
		{
			GameConfigs2015.ShowAchievementsOnSignIn = false;
		}
		else
		{
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}
	public void GP_Authentication()
	{
		// The PlayingForFirstTime key limits this prompt to the first call: afterwards the key
		// exists and later calls do nothing.
		if (!PlayerPrefs.HasKey ("PlayingForFirstTime")) {
			Prime31.PlayGameServices.authenticate();
			PlayerPrefs.SetInt("PlayingForFirstTime",1);
		}
	}
	public static void ShowAchievements()
	{  


		// Without a sign-in nothing opens now; authentication starts and the flag records the
		// request.
		if(Prime31.PlayGameServices.isSignedIn()){
			GameConfigs2015.ShowAchievementsOnSignIn = false;
			Prime31.PlayGameServices.showAchievements();
		}else{
			GameConfigs2015.ShowAchievementsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}

	}
	public static void ShowLeaderBoard()
	{
		
		// Same pattern as ShowAchievements, with its own leaderboard flag.
		if(Prime31.PlayGameServices.isSignedIn()){
			GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
			Prime31.PlayGameServices.showLeaderboard(GSConfig.LeaderBoardID);
		}else{
			GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
			Prime31.PlayGameServices.authenticate();
		}
	}
	public static void ShowGPlusBtn()
	{
		PlusButtonsAPIExample.mee.ShoweButtons();
	}
	public static void HideGPlusBtn()
	{
		PlusButtonsAPIExample.mee.HideButtons();
	}
	//-------------------GP Section-------------------------//


	//--------------------------Purchase Section--------------------//
	public void InAppPacks_Succes(int CoinsCount)
	{
		// Adds to the stored total instead of replacing it; a missing key reads as 0, so a first
		// 500-coin pack stores 500 and a second stores 1000.
		PlayerPrefs.SetInt(MyGamePrefs.RewardRecieved,PlayerPrefs.GetInt(MyGamePrefs.RewardRecieved)+CoinsCount);
		
	}
	public void UnlockAll_Levels()
	{ 
		print ("Unlock all level");
		// Unity's object check skips all unlocking when no GameManager exists; worlds are unlocked
		// before levels.
		if(GameManager.Instance)
		{
			for(int i=0;i<GameManager.Instance.Worlds.Items.Length;i++)
			{
				GameManager.Instance.Worlds.Unlocked(GameManager.Instance.Worlds.Items[i]);
			}
			for(int i = 0;i<GameManager.Instance.Levels.Items.Length;i++)
			{
				GameManager.Instance.Levels.Unlocked(GameManager.Instance.Levels.Items[i]);
			}
		}
	}
	public void UnlockAll_Upgrades()
	{
		print ("Unlock all guns");
		if(GameManager.Instance)
		{
			for(int j=0;j<GameManager.Instance.Characters.Items.Length;j++)
			{
				GameManager.Instance.Characters.Unlocked(GameManager.Instance.Characters.Items[j]);
			}
		}
	}
	public void UnlockAll_UpgradesnLevels()
	{
		print ("Unlock all");
		if(GameManager.Instance)
		{
			// Sets one flag on GameManager instead of unlocking each item as the two methods above
			// do.
			GameManager.Instance.IsUnlocked=true;

		}
	}
	public void CheckAch()
	{
		AchievementUnlocker.myScript.CheckAch_Unlock();
	}
	public void Push_LB(int Value)
	{
		Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID,Value,string.Empty);
		print("Score Push Here");
	}
	//------------------------Purchase Section--------------------//

	//------------------Native Popups-------------------//
	public void CheckRate(int CurrentLevel,float Delay)
	{	if(!PlayerPrefs.HasKey(MyGamePrefs.Is_Rated))
		{
			// Compares the level with each configured rate level; once the Is_Rated key exists
			// nothing is scheduled.
			for (int i = 0; i < GameConfigs2015.RateLevels_ex.Count; i++) 
			{
				if(GameConfigs2015.RateLevels_ex[i]==CurrentLevel)
				{
					Invoke("CallRateAfterDelay",Delay);
				}

			}
		}
	}
	public void CheckShare(int CurrentLevel,float Delay)
	{
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_Shared))
		{
			for (int i = 0; i < GameConfigs2015.ShareLevels_ex.Count; i++) 
			{
				if(GameConfigs2015.ShareLevels_ex[i]==CurrentLevel)
				{
					Invoke("CallShareAfterDelay",Delay);
				}	
			}
		}

	}
	void CallRateAfterDelay()
	{	
		// Checked again when the delay ends, so a rating saved meanwhile stops the popup.
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_Rated))
		{
			NativePopUp.myScript.Show_Rate1();
		}
	}
	void CallShareAfterDelay()
	{	
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_Shared))
		{
			NativePopUp.myScript.Show_Share();
		}
	}
	public void ShowPromoPopup(string Description)
	{
		
		Debug.Log("Showing Rate popup");
		
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			// Besides the game name and description, names the object and method the native side
			// is given for its reply.
			jc.CallStatic("showPromo", string.Empty+gameConfigs.mee.gameName, "GameConfigs2015", "OnPromoCodeCallFromNative",Description);
		}
	}
	public void ShowToast(string message)
	{
		Debug.Log("Showing Rate popup");
		
		using (AndroidJavaClass jc = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			jc.CallStatic("showToastMessage", message);
		}
	}
}
