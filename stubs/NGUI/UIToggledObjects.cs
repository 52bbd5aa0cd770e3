// Stands in for NGUI's UIToggledObjects: the objects it activates are shown while its toggle is checked
// and hidden while it is not.
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();

	void Awake()
	{
		EventDelegate.Add(GetComponent<UIToggle>().onChange, Toggle);
	}

	public void Toggle()
	{
		if (!enabled)
			return;
		foreach (GameObject go in activate)
			go.SetActive(UIToggle.current.value);
	}
}
