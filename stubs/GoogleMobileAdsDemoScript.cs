// Stand-in for the rewarded video ads script: every video shown is watched to the end, unless
// closeNextVideo is set, which has the next one closed before its end.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript myScript;
	public event Action onvideoViewed;
	public bool closeNextVideo;

	void Awake()
	{
		myScript = this;
	}

	public void ShowRewardBasedVideo()
	{
		Debug.Log("GoogleMobileAdsDemoScript.ShowRewardBasedVideo()");
		if (closeNextVideo) closeNextVideo = false;
		else if (onvideoViewed != null) onvideoViewed();
	}
}
