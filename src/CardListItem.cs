/*
 * A clickable slot in a draggable card list. Each slot holds one small player card display, keeps
 * that card's PlayerCard inside the shared click event data, and shows a selection state as an
 * overlay image. Clicks are forwarded to the delegate given to Init unless the slot is disabled.
 */
using UnityEngine;


public class CardListItem : UIDragPanelContents_Event
{
    public PlayerCardDisPlay_s m_card;
    UILabel m_position;
    EntryPlayerItem_State m_State;

    public string normalImage = string.Empty;

    public string selectImage = "card_small_select_1";
    public string lockImage = "card_small_select_3";
    public string fixImage = "card_small_select_2";
    public string disableImage = "small-card-disable";

    /// <summary>
    /// The CurPosition child is optional; without it, m_position stays null.
    /// </summary>
    public override void Init(PanelContents_ClickDelegate del,ClickEventData data)
    {
        Transform obj = transform.Find("CurPosition");
        if( obj )
            m_position = obj.GetComponent<UILabel>();

        base.Init(del, data);
    }
    public void OnClick()
    {
        if( onClick != null && m_State != EntryPlayerItem_State.DISABLE)
            onClick(EventData,this);
    }
    public bool IsState(EntryPlayerItem_State eState)
    {
        return m_State == eState ? true : false;
    }
    /// <summary>
    /// Reparents the display under this slot, at the slot's position and with unit scale. The
    /// display and the slot are activated, and the stored data replaced, only when the display
    /// carries a PlayerCard.
    /// </summary>
    public void Set(PlayerCardDisPlay_s card)
    {
        m_card = card;
        card.transform.position = transform.position;
        card.transform.parent = transform;
        card.transform.localScale = Vector3.one;

        if ( card.m_PlayerCard != null )
        {
            card.gameObject.SetActive(true);
            SetData(card.m_PlayerCard);
            gameObject.SetActive(true);
            this.Start();
        }
    }

    public PlayerCard GetData()
    {
        // Assumes Init received a ClickEventDataT<PlayerCard>; with any other event data type,
        // this cast throws InvalidCastException.
        return ((ClickEventDataT<PlayerCard>)EventData).m_Data;
    }

    public void SetData(PlayerCard card)
    {
        ((ClickEventDataT<PlayerCard>)EventData).m_Data = card;
    }


    /// <summary>
    /// Without an attached card, the call is ignored and m_State keeps its old value. NORMAL passes
    /// false as the second argument and every other state passes true. Any state not matched below
    /// gets fixImage.
    /// </summary>
    public void SetState(EntryPlayerItem_State eState)
    {
        if( m_card == null )
            return;

        m_State = eState;
        if (eState == EntryPlayerItem_State.NORMAL)
        {
            m_card.SetImage(normalImage, false);
        }
        else if (eState == EntryPlayerItem_State.SELECT)
        {
            m_card.SetImage(selectImage, true);
        }
        else if (eState == EntryPlayerItem_State.Lock)
        {
            m_card.SetImage(lockImage, true);
        }
        else if (eState == EntryPlayerItem_State.DISABLE)
        {
            m_card.SetImage(disableImage, true);
        }
        else
        {
            m_card.SetImage(fixImage, true);
        }
    }
}
