/*
 * Starts the Partytrack library once when this component starts; Update is empty.
 */
using UnityEngine;

public class launch : MonoBehaviour {
		void Start ()
		{
			Partytrack.start(1, "YOUR_PARTYTRACK_APP_KEY");
		}

		void Update () {
	}
}
