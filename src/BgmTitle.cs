/*
 * CloseTitle destroys the parent GameObject, taking this object and its siblings with it.
 */
using UnityEngine;

public class BgmTitle : MonoBehaviour {	
	public void CloseTitle() {
		Destroy ( transform.parent.gameObject );
	}	
}
