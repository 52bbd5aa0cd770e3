/*
 * Wraps a small player card display in a clickable slot: Awake creates and initializes the display
 * and shows it, OnClick passes this slot to the onClick delegate, and SetState records the slot
 * state and forwards it to the display's highlight.
 */
using UnityEngine;

public class PlayerCardBtn_s : MonoBehaviour {
	
	public delegate void VoidDelegate (PlayerCardBtn_s go);
	public VoidDelegate onClick;	

	public PlayerCardDisPlay_s m_card;

	private CardBtn_State m_eState;


	void Awake() {
		m_card = ICreate.Create<PlayerCardDisPlay_s>(gameObject, "UI/MLB/TeamManagement/PlayerCard_s");
		m_card.Initialize();
		// Initialize leaves the card's root inactive, so it is switched back on here.
		m_card.gameObject.SetActive(true);
	}

	void OnClick() {
		if (onClick != null)
		{
			onClick(this);
		}
	}

	public void SetActive(bool bActive) {
		this.gameObject.SetActive(bActive);
		m_card.gameObject.SetActive(bActive);
	}

	public bool IsState(CardBtn_State eState) {
		return m_eState == eState ? true : false;
	}

	public void SetState(CardBtn_State state) {
		m_eState = state;

		if (state == CardBtn_State.NORMAL) {
			m_card.SetImage(state, false);
		}
		if (state == CardBtn_State.Lock) {
			m_card.SetImage(state, true);
		}
		if (state == CardBtn_State.SELECT) {
			m_card.SetImage(state, true);
		}
		if (state == CardBtn_State.Fix) {
			m_card.SetImage(state, true);
		}
	}
}
