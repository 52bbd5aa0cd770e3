/*
 * Intro panel: OnNextBtn hides it and then invokes onNext, which must be assigned before the
 * button is pressed.
 */
using UnityEngine;

public class MatchIntro : MonoBehaviour
{
	public ClickDelegate onNext;

	UILabel[]				Desc = new UILabel[2];

	public void Awake()
	{
		Desc[0] = transform.Find("LeagueDescription1").GetComponent<UILabel>();
		Desc[1] = transform.Find("LeagueDescription2").GetComponent<UILabel>();
	}

	public void OnNextBtn()
	{
		this.gameObject.SetActive(false);
		onNext();
	}
}
