using UnityEngine;

/// <summary>
/// Cycles the sprite every 0.5 s through indices 0 to 4, so type4SpirteList needs at least five
/// entries.
/// </summary>
public class type4Script : MonoBehaviour {

	public Sprite[] type4SpirteList;
	int textureIndex;

	// Use this for initialization
	void Start ()
	{
		// Starts at 1 because the sprite already set in the scene is taken to be frame 0.
		textureIndex = 1;
		Invoke ("changeTexture", 0.5f);
	}
	
	public void changeTexture()
	{
		transform.gameObject.GetComponent<SpriteRenderer> ().sprite = type4SpirteList [textureIndex];
		if (textureIndex < 4) {
			textureIndex++;
		}
		else
		{
			textureIndex = 0;
		}
		Invoke ("changeTexture",0.5f);


	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
