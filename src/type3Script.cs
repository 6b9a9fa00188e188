/*
 * Animates an icon and two sparks in repeating cycles: MGIcon pulses between scale 0.7 and 1 every
 * half second, and the sparks trace a rectangular loop whose vertical range is measured from 0.9
 * below the object's start position. Each step starts its iTween move and schedules the next step
 * with Invoke, so both cycles repeat with no end condition.
 */
using UnityEngine;

public class type3Script : MonoBehaviour {

	public GameObject type3Spark1;
	public GameObject type3Spark2;
	public GameObject MGIcon;
	float sparkMoveTime;
	float posX;
	float posY;
	// Use this for initialization
	void Start () 
	{
		posX = transform.position.x;
		// Read only here, so moving the object later does not move the loop.
		posY = transform.position.y-0.9f;
		print("pos::"+posX+"::"+posY);
		scaleOut();
		// Set before moveTo1, which uses it for both the move time and the next Invoke.
		sparkMoveTime = 1f;
		moveTo1 ();

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void scaleIn()
	{
		Invoke("scaleOut",0.5f);
		iTween.ScaleTo(MGIcon,iTween.Hash("x",1,"y",1,"time",0.5f,"easetype",iTween.EaseType.linear));

	}
	public void scaleOut()
	{
		Invoke("scaleIn",0.5f);
		iTween.ScaleTo(MGIcon,iTween.Hash("x",0.7f,"y",0.7f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	/// <summary>
	/// One lap takes 3 s with sparkMoveTime 1: two horizontal legs of sparkMoveTime seconds and two
	/// vertical legs of half that; the sparks always move in opposite directions.
	/// </summary>
	public void moveTo1()
	{
		Invoke ("moveTo2", sparkMoveTime);
		// Spark1 goes 1.18 left of centre while Spark2 goes 1.13 right, so each horizontal leg
		// spans 2.31.
		iTween.MoveTo (type3Spark1, iTween.Hash ("x", posX - 1.18f, "time", sparkMoveTime, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (type3Spark2, iTween.Hash ("x", posX + 1.13f, "time", sparkMoveTime, "easetype", iTween.EaseType.linear));
	}
	public void moveTo2()
	{
		Invoke ("moveTo3", sparkMoveTime/2f);
		// Both sparks go to posY + 0.48 here and to posY + 1.25 in moveTo4, the two vertical edges
		// of the loop.
		iTween.MoveTo(type3Spark1,iTween.Hash("y",posY+0.48f,"time",sparkMoveTime/2f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2,iTween.Hash("y",posY+0.48f,"time",sparkMoveTime/2f,"easetype",iTween.EaseType.linear));
	}
	public void moveTo3()
	{	
		Invoke ("moveTo4", sparkMoveTime);
		iTween.MoveTo (type3Spark1, iTween.Hash ("x", posX + 1.13f, "time", sparkMoveTime, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (type3Spark2, iTween.Hash ("x", posX - 1.18f, "time", sparkMoveTime, "easetype", iTween.EaseType.linear));
	}
	public void moveTo4()
	{	
		Invoke ("moveTo1", sparkMoveTime/2f);
		iTween.MoveTo(type3Spark1,iTween.Hash("y",posY+1.25f,"time",sparkMoveTime/2f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2,iTween.Hash("y",posY+1.25f,"time",sparkMoveTime/2f,"easetype",iTween.EaseType.linear));
	}
}
