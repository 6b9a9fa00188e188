using System;
using System.IO;
using System.Linq;
using GameFramework.GameStructure;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a job where the game starts it, on a fresh engine with only the objects the job
// needs, and checks what the scripts computed: the services' log, PlayerPrefs and the objects' state.
public class GameTests : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public GameTests()
	{
		Clock.Reset();
		// Clock.Reset clears neither service's sign-in flag, and the rate and share lists are
		// refilled with the host's levels 3 and 4.
		Prime31.PlayGameServices.signOut();
		FB.LogOut();
		GameConfigs2015.ShowAchievementsOnSignIn = GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
		GameConfigs2015.RateLevels_ex.Clear();
		GameConfigs2015.RateLevels_ex.Add(3);
		GameConfigs2015.ShareLevels_ex.Clear();
		GameConfigs2015.ShareLevels_ex.Add(4);
		gameConfigs.IsSubscribePopupOpened = FBMainMenu.IsShareOnLoggedIn = false;
		// Redirected last, so the signOut and LogOut lines above stay out of Log and the check for
		// signOut() sees only the test's own call.
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	string Log { get { return output.ToString(); } }

	int Count(string text)
	{
		// Counts non-overlapping occurrences: a log holding authenticate() twice splits into three
		// parts, giving 2.
		return Log.Split(text).Length - 1;
	}

	static T Add<T>(string objectName = "Managers") where T : Component, new()
	{
		// Reuses an active object of that name, so several scripts share Managers or Buttons; each
		// added script wakes at once.
		return (GameObject.Find(objectName) ?? new GameObject(objectName)).AddComponent<T>();
	}

	static GameManager Game()
	{
		GameManager game = Add<GameManager>();
		game.Levels = new GameItemsManager("Level", 10);
		game.Worlds = new GameItemsManager("World", 2);
		game.Characters = new GameItemsManager("Character", 3);
		game.Characters.Selected = game.Characters.Items[2];
		return game;
	}

	static AdsetupCalls Buttons()
	{
		Add<BtnAct_AdsRelated>("Buttons");
		gameConfigs configs = Add<gameConfigs>();
		configs.gameName = "Train";
		configs.shareIconLink = "icon.png";
		// gameName, shareIconLink and FBLikeURL are set after their scripts' Awake, as in the
		// host, and these values reappear in the share and promo checks.
		AdsetupCalls calls = Add<AdsetupCalls>("Buttons");
		calls.FBLikeURL = "like.url";
		return calls;
	}

	[Fact]
	public void AdPlacementsRunForTheirPageAndLevelAfterTheirDelays()
	{
		AdsManager ads = Add<AdsManager>();
		Add<gameConfigs>();
		ads.MenuAd(1);
		ads.IngameAd(2);
		Assert.Contains("runActions(MENU_page, 1)", Log);
		Assert.Contains("runActions(INGAME_page, 2)", Log);
		ads.LevelCompAd(3);
		// 2.96 s is 148 frames and leaves the ad unrun; two more frames run it, so it is due 2.96
		// to 3 s after the call.
		Clock.Advance(gameConfigs.LcAdDelay + 0.96f);
		Assert.DoesNotContain("LEVELCOMPLETE_page", Log);
		Clock.Advance(0.04f);
		Assert.Contains("runActions(LEVELCOMPLETE_page, 3)", Log);
		ads.LevelFailAd(4);
		// Likewise 61 frames leave the fail ad unrun and two more run it, bounding its delay
		// between 1.22 and 1.26 s.
		Clock.Advance(gameConfigs.LfAdDelay + 0.22f);
		Assert.DoesNotContain("LEVELFAIL_page", Log);
		Clock.Advance(0.04f);
		Assert.Contains("runActions(LEVELFAIL_page, 4)", Log);
	}

	[Fact]
	public void NoAdRunsOffAndroid()
	{
		AdsManager ads = Add<AdsManager>();
		Add<gameConfigs>();
		Application.platform = RuntimePlatform.LinuxPlayer;
		ads.MenuAd(1);
		ads.IngameAd(1);
		ads.LevelCompAd(1);
		ads.LevelFailAd(1);
		Clock.Advance(10);
		Assert.DoesNotContain("runActions", Log);
	}

	[Fact]
	public void SignInStartsOnFirstLaunchOnlyAndTheButtonToggles()
	{
		AdsManager ads = Add<AdsManager>();
		BtnAct_AdsRelated buttons = Add<BtnAct_AdsRelated>("Buttons");
		ads.GP_Authentication();
		ads.GP_Authentication();
		ads.Call_GPAuthenticate();
		Assert.Equal(1, Count("authenticate()"));
		// While signed in, the button signs out; pressed again it signs in and sets the flag to
		// show achievements afterwards.
		buttons.Call_Authenticate();
		Assert.Contains("signOut()", Log);
		Assert.False(Prime31.PlayGameServices.isSignedIn());
		buttons.Call_Authenticate();
		Assert.Equal(2, Count("authenticate()"));
		Assert.True(GameConfigs2015.ShowAchievementsOnSignIn);
	}

	[Fact]
	public void ScreensOpenWhenSignedInAndStartSignInOtherwise()
	{
		AdsetupCalls calls = Buttons();
		// The constructor signed out, so this call only starts sign-in and sets the flag; the stub
		// signs in at once, so the next call opens the screen.
		calls.ShowAchievements();
		Assert.True(GameConfigs2015.ShowAchievementsOnSignIn);
		Assert.DoesNotContain("showAchievements()", Log);
		calls.ShowAchievements();
		Assert.False(GameConfigs2015.ShowAchievementsOnSignIn);
		Assert.Contains("showAchievements()", Log);
		Prime31.PlayGameServices.signOut();
		calls.ShowLeaderBoard();
		Assert.True(GameConfigs2015.ShowLeaderBoardsOnSignIn);
		Assert.DoesNotContain("showLeaderboard", Log);
		calls.ShowLeaderBoard();
		Assert.False(GameConfigs2015.ShowLeaderBoardsOnSignIn);
		Assert.Contains("showLeaderboard(" + GSConfig.LeaderBoardID + ")", Log);
		Assert.Equal(2, Count("authenticate()"));
	}

	[Fact]
	public void ScoresGoToTheLeaderboard()
	{
		AdsManager ads = Add<AdsManager>();
		ads.PushLeaderBoardScore(1234);
		ads.Push_LB(56);
		// Nothing between the comma and the closing parenthesis means the tag was empty or null.
		Assert.Contains("submitScore(" + GSConfig.LeaderBoardID + ", 1234, )", Log);
		Assert.Contains("submitScore(" + GSConfig.LeaderBoardID + ", 56, )", Log);
	}

	[Fact]
	public void AchievementsFollowTheUnlockedLevels()
	{
		GameManager game = Game();
		// Levels 0 to 3 unlocked, item 0 already was; exactly four achievements are expected.
		for (int i = 0; i < 4; i++) game.Levels.Items[i].IsUnlocked = true;
		Add<AchievementUnlocker>();
		Add<AdsManager>().CheckAch();
		foreach (string id in new[] { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4 })
			Assert.Contains("unlockAchievement(" + id + ", True)", Log);
		Assert.Equal(4, Count("unlockAchievement("));
	}

	[Fact]
	public void EachWatchedVideoPaysItsOwnCoins()
	{
		GameManager game = Game();
		Add<GoogleMobileAdsDemoScript>();
		AdsetupCalls calls = Buttons();
		// The stub fires the viewed event inside the call, so the coins are already added and
		// saved when it returns.
		calls.ShowVideoForCoins(50);
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		calls.ShowVideoForCoins(20);
		Assert.Equal(70, game.Player.Coins);
		Assert.Equal(70, PlayerPrefs.GetInt("Coins"));
		GoogleMobileAdsDemoScript.myScript.closeNextVideo = true;
		calls.ShowVideoForCoins(10);
		calls.ShowVideoForCoins(10);
		Assert.Equal(80, game.Player.Coins);
	}

	[Fact]
	public void TheSelectedCharacterUnlocksOnItsThirdVideo()
	{
		GameManager game = Game();
		Add<GoogleMobileAdsDemoScript>();
		AdsetupCalls calls = Buttons();
		GoogleMobileAdsDemoScript.myScript.closeNextVideo = true;
		calls.ShowVideoForUpgrade();
		calls.ShowVideoForUpgrade();
		// The key is the selected item's name, Character2, followed by VideoCount; it reads 2 even
		// though the first of the two videos was closed.
		Assert.Equal(2, PlayerPrefs.GetInt("Character2VideoCount"));
		calls.ShowVideoForUpgrade();
		Assert.Equal(1, PlayerPrefs.GetInt("Character2VideoCount"));
		Assert.False(game.Characters.Items[2].IsUnlocked);
		calls.ShowVideoForUpgrade();
		Assert.True(game.Characters.Items[2].IsUnlocked);
		calls.ShowVideoForUpgrade();
		Assert.Equal(0, PlayerPrefs.GetInt("Character2VideoCount", -1));
	}

	[Fact]
	public void ResumeAndPlainVideosAreShown()
	{
		Add<GoogleMobileAdsDemoScript>();
		Buttons().ShowVideoForResume();
		BtnAct_AdsRelated.myScript.Call_RewardVideo(1);
		Assert.Equal(2, Count("ShowRewardBasedVideo()"));
	}

	[Fact]
	public void PurchaseButtonsAskForTheirSkuAndUnlockNothingUnpaid()
	{
		GameManager game = Game();
		AdsetupCalls calls = Buttons();
		calls.UnlockAds();
		calls.UnlockGuns();
		calls.UnlockLevels();
		calls.UnlockAll();
		// Splitting on the newline leaves a carriage return on Windows line ends, hence the
		// TrimEnd below.
		string[] asked = Log.Split('\n').Where(l => l.StartsWith("GoogleIAB.purchaseProduct(")).ToArray();
		// Ads, guns, levels and all map to SKU indexes 3, 0, 1 and 2, in call order.
		Assert.Equal(new[] { 3, 0, 1, 2 }.Select(i => "GoogleIAB.purchaseProduct(" + InAppPurchaseManager.allSkus[i] + "): not paid"), asked.Select(l => l.TrimEnd()));
		Assert.False(game.IsUnlocked);
		Assert.Single(game.Levels.Items, i => i.IsUnlocked);
		Assert.Single(game.Characters.Items, i => i.IsUnlocked);
	}

	[Fact]
	public void PurchaseRewardsAddCoinsAndUnlock()
	{
		GameManager game = Game();
		AdsManager ads = Add<AdsManager>();
		ads.InAppPacks_Succes(100);
		ads.InAppPacks_Succes(150);
		Assert.Equal(250, PlayerPrefs.GetInt(MyGamePrefs.RewardRecieved));
		ads.UnlockAll_UpgradesnLevels();
		Assert.True(game.IsUnlocked);
		Assert.Single(game.Levels.Items, i => i.IsUnlocked);
		ads.UnlockAll_Levels();
		Assert.All(game.Levels.Items.Concat(game.Worlds.Items), i => Assert.True(i.IsUnlocked));
		Assert.Single(game.Characters.Items, i => i.IsUnlocked);
		ads.UnlockAll_Upgrades();
		Assert.All(game.Characters.Items, i => Assert.True(i.IsUnlocked));
	}

	[Fact]
	public void RateAndShareDialogsOpenAfterTheDelayAtListedLevels()
	{
		AdsManager ads = Add<AdsManager>();
		Add<NativePopUp>();
		// Levels 3 and 4 are in the rate and share lists, and the second argument acts as seconds:
		// share shows at 1 s, rate at 2 s.
		ads.CheckRate(3, 2);
		ads.CheckShare(4, 1);
		Clock.Advance(0.9f);
		Assert.DoesNotContain("NativePopUp", Log);
		Clock.Advance(0.2f);
		Assert.Contains("Show_Share()", Log);
		Assert.DoesNotContain("Show_Rate1()", Log);
		Clock.Advance(1);
		Assert.Contains("Show_Rate1()", Log);
	}

	[Fact]
	public void NoDialogAtAnUnlistedLevelOrForAPlayerWhoRatedDuringTheDelay()
	{
		AdsManager ads = Add<AdsManager>();
		Add<NativePopUp>();
		ads.CheckRate(5, 1);
		ads.CheckShare(5, 1);
		Clock.Advance(2);
		ads.CheckRate(3, 1);
		// Set after CheckRate but before its delay ends, and no dialog may open, so the rated flag
		// must be read when the delay ends.
		PlayerPrefs.SetInt(MyGamePrefs.Is_Rated, 1);
		Clock.Advance(2);
		Assert.DoesNotContain("NativePopUp", Log);
	}

	[Fact]
	public void PromoAndToastReachTheAndroidSide()
	{
		Add<AdsManager>();
		Buttons();
		PlayerPrefs.SetString(InAppPurchaseManager.allSkus[3], "$1.99");
		BtnAct_AdsRelated.myScript.Call_Promo();
		Assert.Contains("CallStatic(showPromo, Train, GameConfigs2015, OnPromoCodeCallFromNative, Enter Promo Code to get Coins, worth $1.99)", Log);
		AdsManager.myScript.ShowToast("Saved");
		Assert.Contains("CallStatic(showToastMessage, Saved)", Log);
	}

	[Fact]
	public void PromoWithoutAStoredPriceShowsTheFixedPrice()
	{
		Add<AdsManager>();
		Buttons();
		BtnAct_AdsRelated.myScript.Call_Promo();
		Assert.Contains("worth $5.99)", Log);
	}

	[Fact]
	public void ShareFeedbackMoreGamesAndLikeCarryTheGamesValues()
	{
		AdsetupCalls calls = Buttons();
		BtnAct_AdsRelated.myScript.Call_Share();
		BtnAct_AdsRelated.myScript.Call_Feedback();
		BtnAct_AdsRelated.myScript.Call_MoreGames();
		calls.MoreGames();
		calls.FacebookLike();
		Assert.Contains("ShareNativePopup(icon.png, Train, Best Train Simulator Game Ever)", Log);
		Assert.Contains("sendGmailFeebBack(Feedback Train Simulator Game, )", Log);
		Assert.Equal(2, Count("moreGames()"));
		Assert.Contains("OpenURL(like.url)", Log);
	}

	[Fact]
	public void GoogleSignInAndPlusButtonsReachTheirPlugIns()
	{
		Add<GoogleAuthSign>();
		Add<PlusButtonsAPIExample>();
		Buttons().GoogleSignIn();
		AdsManager.ShowGPlusBtn();
		AdsManager.HideGPlusBtn();
		Assert.Contains("GooglePlusButton()", Log);
		Assert.Contains("ShoweButtons()", Log);
		Assert.Contains("HideButtons()", Log);
	}

	static FBLoginButton FacebookButton()
	{
		Add<FBMainMenu>();
		FBLoginButton button = Add<FBLoginButton>("FBButton");
		button.LoginText = button.gameObject.AddComponent<TextMesh>();
		// One 0.02 s frame, so Start runs after LoginText has been attached; the tests then read
		// Connect from it.
		Clock.Advance(0.02f);
		return button;
	}

	[Fact]
	public void TappingTheFacebookButtonConnectsAndHidesIt()
	{
		FBLoginButton button = FacebookButton();
		Assert.Equal("Connect", button.LoginText.text);
		Clock.Tap(button.gameObject);
		// The login has not happened 0.46 s after the tap but has 0.06 s later, and then the
		// button is relabelled and hidden.
		Clock.Advance(0.46f);
		Assert.False(FB.IsLoggedIn);
		Clock.Advance(0.06f);
		Assert.Equal("Disconnect", button.LoginText.text);
		Assert.False(button.gameObject.activeInHierarchy);
	}

	[Fact]
	public void FacebookShareLogsInFirstThenSharesAtOnce()
	{
		FacebookButton();
		AdsetupCalls calls = Buttons();
		calls.FacebookShare();
		Clock.Advance(0.6f);
		// Logged out, the share first logs in and finishes from the login callback, which clears
		// IsShareOnLoggedIn; the second share needs no login.
		Assert.True(Log.IndexOf("FB.Login(") < Log.IndexOf("FBMainMenu.ShareLevelComplete()"));
		Assert.False(FBMainMenu.IsShareOnLoggedIn);
		calls.FacebookShare();
		Clock.Advance(0.6f);
		Assert.Equal(1, Count("FB.Login("));
		Assert.Equal(2, Count("ShareLevelComplete()"));
		FB.LogOut();
		BtnAct_AdsRelated.myScript.Call_FBWithOutId();
		Assert.True(FB.IsLoggedIn);
	}

	[Fact]
	public void FacebookButtonIgnoresTapsUnderTheSubscribePopupAndStaysWithRefButtonsInMenu()
	{
		FBLoginButton button = FacebookButton();
		gameConfigs.IsSubscribePopupOpened = true;
		Clock.Tap(button.gameObject);
		Clock.Advance(1);
		Assert.False(FB.IsLoggedIn);
		gameConfigs.IsSubscribePopupOpened = false;
		// AddComponent started RefBtn as an empty array; with one entry the connected button stays
		// shown.
		button.RefBtn = new[] { new GameObject("Ref") };
		Clock.Tap(button.gameObject);
		Clock.Advance(1);
		Assert.Equal("Disconnect", button.LoginText.text);
		Assert.True(button.gameObject.activeInHierarchy);
	}

	static void At(GameObject obj, float x, float y)
	{
		Assert.Equal(x, obj.transform.position.x, 3);
		Assert.Equal(y, obj.transform.position.y, 3);
	}

	[Fact]
	public void PromoIconPulsesAndSparksGoRoundInOppositeDirections()
	{
		type3Script promo = Add<type3Script>("PromoIcon");
		promo.transform.position = new Vector3(2, 3, 0);
		promo.MGIcon = new GameObject("MGIcon");
		promo.type3Spark1 = new GameObject("Spark1");
		promo.type3Spark2 = new GameObject("Spark2");
		Clock.Advance(0.5f);
		Assert.Equal(0.7f, promo.MGIcon.transform.localScale.x, 3);
		Clock.Advance(0.5f);
		Assert.Equal(1f, promo.MGIcon.transform.localScale.y, 3);
		// At 1 s the sparks sit at x offsets -1.18 and +1.13 from the icon's x of 2, at y 0 rather
		// than its y of 3.
		At(promo.type3Spark1, 2 - 1.18f, 0);
		At(promo.type3Spark2, 2 + 1.13f, 0);
		Clock.Advance(0.5f);
		At(promo.type3Spark1, 2 - 1.18f, 2.1f + 0.48f);
		Clock.Advance(1);
		// By 2.5 s Spark1 has climbed to 2.58 and crossed right while Spark2 reached the top left,
		// so they go round the same corners in opposite directions.
		At(promo.type3Spark1, 2 + 1.13f, 2.1f + 0.48f);
		At(promo.type3Spark2, 2 - 1.18f, 2.1f + 0.48f);
		Clock.Advance(0.5f);
		At(promo.type3Spark2, 2 - 1.18f, 2.1f + 1.25f);
	}

	[Fact]
	public void SpritesCycleEveryHalfSecond()
	{
		// Unlike the host, no first sprite is set, so frame1 is the first name checked, after 0.5
		// s.
		SpriteRenderer renderer = Add<SpriteRenderer>("Frames");
		Add<type4Script>("Frames").type4SpirteList = Enumerable.Range(0, 5).Select(i => new Sprite { name = "frame" + i }).ToArray();
		foreach (string frame in new[] { "frame1", "frame2", "frame3", "frame4", "frame0", "frame1" })
		{
			Clock.Advance(0.5f);
			Assert.Equal(frame, renderer.sprite.name);
		}
	}

	[Fact]
	public void KeptObjectsOutliveASceneChange()
	{
		Add<AdsManager>();
		Add<DontDestroy>("Keeper");
		GameObject other = new GameObject("Level");
		// LoadLevel destroys every object not marked kept, so Managers and Keeper surviving shows
		// their scripts marked them, while the plain Level object now converts to false.
		Application.LoadLevel("Game");
		Assert.True(GameObject.Find("Managers"));
		Assert.True(GameObject.Find("Keeper"));
		Assert.False(other);
		Assert.Equal("Game", Application.loadedLevelName);
	}
}
