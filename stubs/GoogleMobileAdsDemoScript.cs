// Stand-in for the rewarded video ads script: every video shown is watched to the end.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript myScript;
	public event Action onvideoViewed;

	void Awake()
	{
		myScript = this;
	}

	public void ShowRewardBasedVideo()
	{
		Debug.Log("GoogleMobileAdsDemoScript.ShowRewardBasedVideo()");
		if (onvideoViewed != null) onvideoViewed();
	}
}
