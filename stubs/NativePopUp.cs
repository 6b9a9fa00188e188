// Stand-in for the native Android dialogs plug-in: logs each dialog it is asked to open.
using UnityEngine;

public class NativePopUp : MonoBehaviour
{
	public static NativePopUp myScript;

	void Awake()
	{
		myScript = this;
	}

	public void Show_Rate1()
	{
		Debug.Log("NativePopUp.Show_Rate1()");
	}

	public void Show_Share()
	{
		Debug.Log("NativePopUp.Show_Share()");
	}
}
