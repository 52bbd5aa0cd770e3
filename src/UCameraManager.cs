/*
 * Empty class: constructor, finalizer and Update do nothing.
 */
using UnityEngine;

public class UCameraManager {
	public UCameraManager() {
	}
	
	~UCameraManager() {
	}

	void Update () {
	
	}
}
