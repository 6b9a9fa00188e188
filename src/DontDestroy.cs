/*
 * Keeps the GameObject it sits on alive across scene loads.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour 
{	
		void Awake ()
		{
				DontDestroyOnLoad (gameObject);
		}
}
