/*
 * Declares a plain class whose private Start and Update methods have empty bodies.
 */
using UnityEngine;

public class GameScheduleData {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
