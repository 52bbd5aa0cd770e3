/*
 * A struct holding two float times and an AIPlayer; being a struct, it is copied on assignment.
 */
using UnityEngine;

public struct FindPlayerElement
{
	public float fTime;
	public float fBallReachTime;
	public AIPlayer aiPlayer;
}
