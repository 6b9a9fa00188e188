/*
 * Facebook button that, on a tap or an extClick call, waits half a second and then either raises
 * LoginEvent to request a login, setting FBMainMenu flags that say what to do once logged in, or
 * shares or invites through FBMainMenu.Instance. Its label follows the login state through
 * FBMainMenu.LoggedInEvent, subscribed while enabled, and Start applies the current state once.
 * The Is... flags set in the Inspector decide both the label and the click action.
 */
using UnityEngine;

public class FBLoginButton : MonoBehaviour 
{
	public delegate void Login ();
	/// <summary>
	/// Static, so its handlers are shared by every button instance.
	/// </summary>
	public static event Login LoginEvent;

	public TextMesh LoginText;
	public GameObject[] RefBtn;

	public bool IsAskForLives;
	public bool IsShare;
	public bool IsBeatShare;
	public bool IsFactShare;
	public bool ShouldBeActive;
	public bool InviteFbShare;
	public bool InviteOnly;
	public bool ShowFriendsOnLoggedIn;
	public static FBLoginButton Obj;


	void Awake()
	{
		Obj = this;
	}

	void Start () 
	{
	
		LoggedInEventHandler(FB.IsLoggedIn);
	}

	void openLvlselection ()
	{

		if(PlusButtonsAPIExample.mee)
		{
			PlusButtonsAPIExample.mee.HideButtons ();
		}
	}
	/// <summary>
	/// Only the two named actions do anything; the default "aa" and any other string are ignored,
	/// and Obj is whichever instance woke last.
	/// </summary>
	public void extClick(string action="aa")
	{
		if(action == "shareOnly")
		{
			IsShare = true;
			Invoke("AfterClick",0.5f);

		}
		else if(action == "FBConnect_Login")
		{
			IsShare = false;
			Invoke("AfterClick",0.5f);
		}
	}

	void AfterClick()
	{
		// An open Facebook popup blocks every action.
		if(FBMainMenu.IsFBPopupOpened){return;}
				Debug.Log (" fb : " + FB.IsLoggedIn);
		if(!FB.IsLoggedIn)
		{
			if(IsShare){FBMainMenu.IsShareOnLoggedIn = true;}
			if(IsAskForLives)FBMainMenu.OpenPopupOnLoggedIn = true;
			if(ShowFriendsOnLoggedIn)FBMainMenu.ShoouldShowScores = true;
			if(LoginEvent!=null){LoginEvent();}
			
		}else
		{
			if(IsAskForLives)
			{
				if(FBMainMenu.IsFBPopupOpened){return;}
				
			}else
			if(IsShare)
			{
				if (!InviteFbShare) {
						if (!IsBeatShare && !IsFactShare) {
								FBMainMenu.Instance.ShareLevelComplete ();
						} else if (IsBeatShare) {
					
						} else if (IsFactShare) {
					
						}
						Debug.Log ("sharing..");
				} else {
						Debug.Log ("invitesharing..");
						FBMainMenu.Instance.InviteShare ();
				}
			}else
			{
				if(InviteOnly)
				{
				}else
				LoginEvent();
			}
		}
	}

	void OnMouseDown()
	{
		if(gameConfigs.IsSubscribePopupOpened){}else
		{
			// The 0.5 s punch matches the delay before AfterClick runs.
			iTween.PunchScale(this.gameObject, iTween.Hash("x", 0.2, "y", 0.2, "time", 0.5));
			Invoke("AfterClick",0.5f);
		}
	}

	#region event listeners

	void OnEnable()
	{
		FBMainMenu.LoggedInEvent += LoggedInEventHandler;
	}

	void OnDisable()
	{
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}

	void OnDestroy()
	{
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}

	void LoggedInEventHandler(bool isLoggedIn)
	{
		// Without a label nothing changes, including the self-hiding below.
		if(!LoginText){return;}
		if (isLoggedIn)
		{
			if(IsAskForLives)
			{
				LoginText.text = "Get Lives";
			}else
			if(IsShare)
			{
				LoginText.text = "Share It";
			}else
			{
				LoginText.text = "Disconnect";
			}
			if(gameObject.activeInHierarchy)
			if(!ShouldBeActive)
			{
				// In the Menu scene a button with reference buttons stays visible after login;
				// elsewhere a button not marked ShouldBeActive hides itself.
				if(RefBtn.Length>0)
				{
					if(Application.loadedLevelName == "Menu")
					{
						return;
					}
				}
					gameObject.SetActive(false);
			}
			
		} else
		{
			if(!IsShare)
			LoginText.text = "Connect";
			if(IsAskForLives)
			{
				LoginText.text = "Get Lives";
			}
		}
	}

	#endregion
}
