/*
 * Singleton behind the UI's social, Play Games and purchase buttons, with each method making one
 * call into Play Games, Facebook, the store or gameConfigs helpers. Other scripts reach it through
 * the static myScript set in Awake.
 */
using UnityEngine;

public class BtnAct_AdsRelated : MonoBehaviour
{
		public static BtnAct_AdsRelated myScript;
		void Awake()
		{
				myScript = this;    	
		}
		void Start ()
		{
	
		}
		
		void Update ()
		{

		}
		public void Call_Authenticate()
		{
				// Acts as a toggle: a signed-in player is signed out; otherwise authentication
				// starts and the flag asks for achievements afterwards.
				if (Prime31.PlayGameServices.isSignedIn ()) {
						GameConfigs2015.ShowAchievementsOnSignIn = false;
						Prime31.PlayGameServices.signOut ();
				} else {
						GameConfigs2015.ShowAchievementsOnSignIn = true;
						Prime31.PlayGameServices.authenticate ();
				}
		}

		public void Call_Share()
		{
				gameConfigs.mee.ShareNativePopup (gameConfigs.mee.shareIconLink, gameConfigs.mee.gameName, "Best Train Simulator Game Ever");
		}

		public void Call_MoreGames()
		{
				GameConfigs2015.moreGames ();
				print ("MG Here");
		}

		public void Call_FBLike(string url)
		{
				Application.OpenURL (url);
				print ("Like Here");
		}

		public void Call_FbShare()
		{
				FBLoginButton.Obj.extClick ("shareOnly");
				print ("Fb Share Here");
		}

		public void Call_Feedback()
		{
				gameConfigs.mee.sendGmailFeebBack ("Feedback Train Simulator Game", string.Empty);
				print ("Feed Back Here");
		}

		public void Call_AchShow()
		{
				AdsManager.ShowAchievements ();
		}

		public void Call_LbShow()
		{
				AdsManager.ShowLeaderBoard ();
		}

		public void Call_Promo()
		{
				// A string stored under the SKU at index 3 is shown as the price; when it is
				// missing or empty the fixed $5.99 text is used.
				if (!string.IsNullOrEmpty (PlayerPrefs.GetString (InAppPurchaseManager.allSkus [3]))) {
						AdsManager.myScript.ShowPromoPopup ("Enter Promo Code to get Coins, worth " + PlayerPrefs.GetString (InAppPurchaseManager.allSkus [3]));
				} else {
						AdsManager.myScript.ShowPromoPopup ("Enter Promo Code to get Coins, worth $5.99");
				}
		}

		public void Puchase_Check(int SkuIndex)
		{
				// SkuIndex must be inside allSkus, or the array access throws before any purchase
				// starts.
				GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [SkuIndex]);
				print (InAppPurchaseManager.allSkus [SkuIndex]);
		}

		public void Call_FBWithOutId()
		{
				// No callback is passed, so the login result is not handled here.
				FB.Login("public_profile,email", null);
				
		}

public void Call_RewardVideo(int Count)
{
	GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo();
}

}
