// Stand-ins for the ad and configuration SDK: gameConfigs (ad placements, native share and
// feedback) and GameConfigs2015 (its settings); each call is logged.
using System.Collections.Generic;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public const string MENU_page = "MENU_page";
	public const string INGAME_page = "INGAME_page";
	public const string LEVELCOMPLETE_page = "LEVELCOMPLETE_page";
	public const string LEVELFAIL_page = "LEVELFAIL_page";
	public static float LcAdDelay = 2f;
	public static float LfAdDelay = 1f;
	public static bool IsSubscribePopupOpened;
	public string gameName;
	public string shareIconLink;

	void Awake()
	{
		mee = this;
	}

	public void runActions(string page, int level)
	{
		Debug.Log("gameConfigs.runActions(" + page + ", " + level + ")");
	}

	public void ShareNativePopup(string link, string title, string text)
	{
		Debug.Log("gameConfigs.ShareNativePopup(" + link + ", " + title + ", " + text + ")");
	}

	public void sendGmailFeebBack(string subject, string body)
	{
		Debug.Log("gameConfigs.sendGmailFeebBack(" + subject + ", " + body + ")");
	}
}

public class GameConfigs2015 : MonoBehaviour
{
	public static bool ShowAchievementsOnSignIn;
	public static bool ShowLeaderBoardsOnSignIn;
	public static List<int> RateLevels_ex = new List<int>();
	public static List<int> ShareLevels_ex = new List<int>();

	public static void moreGames()
	{
		Debug.Log("GameConfigs2015.moreGames()");
	}
}
