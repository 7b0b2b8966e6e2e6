//--------------------------------------------
//  MoveSample.cs
//
//  Demonstrates using iTween to move an object
//
//--------------------------------------------
using UnityEngine;

/// <summary>
/// Demo that moves the object back and forth by 2 units on x.
/// </summary>
public class MoveSample : MonoBehaviour
{

	void Start()
	{
		// pingPong loops forever; the short delay holds the first move.
		iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong" ,"delay", .1));
	}
}
