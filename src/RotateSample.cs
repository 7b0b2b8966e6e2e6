//--------------------------------------------
//  RotateSample.cs
//
//  Demonstrates using iTween to rotate an object
//
//--------------------------------------------
using UnityEngine;

/// <summary>
/// Demo that rocks the object back and forth around x.
/// </summary>
public class RotateSample : MonoBehaviour {

	void Start()
	{
		// RotateBy counts in full turns, so .25 is a quarter turn.
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong" ,"delay", .4));
	}
}
