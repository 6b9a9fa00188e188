/*
 * Button handlers for the UI. Reward-video requests either pay coins or count down toward
 * unlocking the selected character. Thin wrappers forward sign-in, social, achievement,
 * leaderboard, more-games and purchase buttons to GoogleAuthSign or BtnAct_AdsRelated. Rewards
 * hang on GoogleMobileAdsDemoScript.myScript.onvideoViewed, so they pay only after that event
 * fires, and each wrapper does nothing when its target singleton is absent.
 */
using UnityEngine;
using GameFramework.GameStructure;
using GameFramework.GameObjects.Components;

public class AdsetupCalls : MonoBehaviour 
{
		public static AdsetupCalls instance;
		public string FBLikeURL;
		/// <summary>
		/// Reward amount kept between ShowVideoForCoins and ProcessVideoCoins; a second request
		/// before a view finishes replaces it.
		/// </summary>
		int Coins;
		void Awake()
		{
				instance = this;
		}
		// Use this for initialization
		void Start () 
		{
	
		}
	
		// Update is called once per frame
		void Update () 
		{
	
		}

		/// <summary>
		/// The reward is paid only when onvideoViewed fires; each handler removes itself, and a
		/// request first removes the one that a video closed before its end left, so one view pays
		/// one reward.
		/// </summary>
		public void ShowVideoForCoins(int coins)
		{
				print ("ShowVideoCoins");
				Coins = coins;
				GoogleMobileAdsDemoScript.myScript.onvideoViewed -= ProcessVideoCoins;
				GoogleMobileAdsDemoScript.myScript.onvideoViewed += ProcessVideoCoins;
				GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo();
		}
		private void ProcessVideoCoins()
		{	Debug.Log ("Watch video Coins");
				GoogleMobileAdsDemoScript.myScript.onvideoViewed -= ProcessVideoCoins;
				GameManager.Instance.Player.AddCoins (Coins);
				// Runs after AddCoins so it sees the new total.
				GameManager.Instance.Player.UpdatePlayerPrefs ();
		}

		public void ShowVideoForUpgrade()
		{

			GoogleMobileAdsDemoScript.myScript.onvideoViewed -= ProcessVideoUpgrade;
			GoogleMobileAdsDemoScript.myScript.onvideoViewed += ProcessVideoUpgrade;
			GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo();
		}
		private void ProcessVideoUpgrade()
		{			
			Debug.Log ("Watch video unlock");
			GoogleMobileAdsDemoScript.myScript.onvideoViewed -= ProcessVideoUpgrade;
			// The countdown is stored per character name and starts at the character's Number plus
			// one, so character 2 needs 3 views: the first stores 2, the second 1, and the third
			// reaches 0 and unlocks it.
			int CurrentCount = PlayerPrefs.GetInt (GameManager.Instance.Characters.Selected.Name + "VideoCount", GameManager.Instance.Characters.Selected.Number + 1);
			CurrentCount--;
			
			if (CurrentCount <= 0) {
				// Clamped so later views read 0, stay at 0 and call Unlocked again.
				CurrentCount =0;
				GameManager.Instance.Characters.Unlocked (GameManager.Instance.Characters.Selected);
			}
			PlayerPrefs.SetInt (GameManager.Instance.Characters.Selected.Name + "VideoCount", CurrentCount);
			// Writes the prefs to disk now rather than at a normal quit.
			PlayerPrefs.Save ();
		}
		public void ShowVideoForResume()
		{
			GoogleMobileAdsDemoScript.myScript.onvideoViewed += WatchVideoResume;
			GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo();
		}
		private void WatchVideoResume()
		{
			GoogleMobileAdsDemoScript.myScript.onvideoViewed -= WatchVideoResume;
		}
		///----------------Button functions----------------
		public void GoogleSignIn()    
		{
				print ("GoogleSignIn");
				// Unity's object check skips the call when no GoogleAuthSign instance exists.
				if (GoogleAuthSign.instance) {
						GoogleAuthSign.instance.GooglePlusButton ();
				}

		}
		public void FacebookLike()
		{
				if (BtnAct_AdsRelated.myScript) 
				{
						BtnAct_AdsRelated.myScript.Call_FBLike (FBLikeURL);
				}
				print ("FacebookLike");

		}
		public void FacebookShare()
		{
				if (BtnAct_AdsRelated.myScript) 
				{
						BtnAct_AdsRelated.myScript.Call_FbShare ();
				}
				Debug.Log ("FaceBookShare");

		}
		public void ShowAchievements()
		{	

			print ("ShowAchievements");
				if (BtnAct_AdsRelated.myScript) 
				{
						BtnAct_AdsRelated.myScript.Call_AchShow ();
				}

		}
		public void ShowLeaderBoard()
		{	
			print ("ShowLeaderBoard");
				if (BtnAct_AdsRelated.myScript) 
				{
						BtnAct_AdsRelated.myScript.Call_LbShow ();
				}
		}
		public void MoreGames()
		{
				print ("MoreGames");
				if (BtnAct_AdsRelated.myScript) {
						BtnAct_AdsRelated.myScript.Call_MoreGames ();
				}
		}
		public void UnlockAds()
		{
			print ("UnlockAds");
				if(BtnAct_AdsRelated.myScript)
				{
					// Indexes InAppPurchaseManager.allSkus: 3 here, 0 for guns, 1 for levels and 2
					// for all.
					BtnAct_AdsRelated.myScript.Puchase_Check(3);
				}
		}
		public void UnlockGuns()
		{	
			print ("UnlockGuns");
				if(BtnAct_AdsRelated.myScript)
				{	
						BtnAct_AdsRelated.myScript.Puchase_Check(0);
				}
		}
		public void UnlockLevels()
		{
			print ("UnlockLevels");
				if(BtnAct_AdsRelated.myScript)
				{	
						BtnAct_AdsRelated.myScript.Puchase_Check(1);
				}
		}
		public void UnlockAll()
		{
			print ("UnlockAll");
			if(BtnAct_AdsRelated.myScript)
			{	
					BtnAct_AdsRelated.myScript.Puchase_Check(2);
			}
		}
}
