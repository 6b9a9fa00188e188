// Stand-ins for the Facebook SDK (FB) and the game's Facebook menu (FBMainMenu) that the login button
// talks to: logging in always succeeds, and each call is logged.
using System;
using UnityEngine;

public static class FB
{
	static bool loggedIn;

	public static bool IsLoggedIn { get { return loggedIn; } }

	/// <summary>
	/// Logs in at once and calls back with no result; the Facebook SDK's login is asynchronous and
	/// can fail.
	/// </summary>
	public static void Login(string scope, Action callback)
	{
		Debug.Log("FB.Login(" + scope + ")");
		loggedIn = true;
		if (callback != null) callback();
	}

	public static void LogOut()
	{
		Debug.Log("FB.LogOut()");
		loggedIn = false;
	}
}

public class FBMainMenu : MonoBehaviour
{
	public static FBMainMenu Instance;
	public static bool IsFBPopupOpened;
	public static bool IsShareOnLoggedIn;
	public static bool OpenPopupOnLoggedIn;
	public static bool ShoouldShowScores;
	public static event Action<bool> LoggedInEvent;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		FBLoginButton.LoginEvent += Connect;
	}

	void OnDisable()
	{
		FBLoginButton.LoginEvent -= Connect;
	}

	void Connect()
	{
		if (FB.IsLoggedIn)
		{
			Disconnect();
		}
		else
		{
			FB.Login("public_profile,email", OnLoggedIn);
		}
	}

	void OnLoggedIn()
	{
		if (LoggedInEvent != null) LoggedInEvent(true);
		if (IsShareOnLoggedIn)
		{
			IsShareOnLoggedIn = false;
			ShareLevelComplete();
		}
	}

	void Disconnect()
	{
		FB.LogOut();
		if (LoggedInEvent != null) LoggedInEvent(false);
	}

	public void ShareLevelComplete()
	{
		Debug.Log("FBMainMenu.ShareLevelComplete()");
	}

	public void InviteShare()
	{
		Debug.Log("FBMainMenu.InviteShare()");
	}
}
