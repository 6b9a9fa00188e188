// Stand-ins for the Google+ buttons (PlusButtonsAPIExample) and the Google sign-in button
// (GoogleAuthSign): each call is logged.
using UnityEngine;

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;

	void Awake()
	{
		mee = this;
	}

	public void ShoweButtons()
	{
		Debug.Log("PlusButtonsAPIExample.ShoweButtons()");
	}

	public void HideButtons()
	{
		Debug.Log("PlusButtonsAPIExample.HideButtons()");
	}
}

public class GoogleAuthSign : MonoBehaviour
{
	public static GoogleAuthSign instance;

	void Awake()
	{
		instance = this;
	}

	public void GooglePlusButton()
	{
		Debug.Log("GoogleAuthSign.GooglePlusButton()");
	}
}
