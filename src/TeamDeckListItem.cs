/*
 * Represents one row in a list of team decks, whose background sprite shows one of three states:
 * normal, able or clicked. The sprite names come from the public string fields. Init looks up the
 * row's child widgets, shows the deck name and hands the click delegate and data to the base
 * class. SetAble records whether the deck is usable and refreshes the marker for the applied deck.
 * A click resets every sibling row to its own able or normal look before marking this row clicked,
 * so at most one sibling shows the click sprite.
 */
using UnityEngine;


public class TeamDeckListItem : UIDragPanelContents_Event
{
    public string NormalString = string.Empty;
    public string AbleString = string.Empty;
    public string BgClick = string.Empty;
    public bool m_bAble = false;

    UISprite m_Bg;
    GameObject m_Bg_Selected;

    public void Init(string name, PanelContents_ClickDelegate del, ClickEventData data, int idx)
    {
        m_Index = idx;
        m_Bg = transform.Find("TeamDeckList_Item_Bg").GetComponent<UISprite>();
        m_Bg_Selected = transform.Find("TeamDeckList_Item_Selected").gameObject;
        transform.Find("TeamDeckList_Item_Name").gameObject.GetComponent<UILabel>().text = name;

        m_Bg_Selected.SetActive(false);

		base.Init(del, data);
    }

    public void SetAble(bool bAble)
    {
        m_bAble = bAble;

        UpdateAppliedTeamDeck();

        if (m_bAble)
        {
            SetState(TeamDeckListItem_State.ABLE);
        }
        else
        {
            SetState(TeamDeckListItem_State.NORMAL);
        }
    }

    public void UpdateAppliedTeamDeck()
    {
        // The marker shows only when this row's index equals the deck index that the team deck
        // manager reports as applied.
        if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() == m_Index)
        {
            m_Bg_Selected.SetActive(true);
            return;
        }

        m_Bg_Selected.SetActive(false);
    }


    private void OnClick()
    {
        // Every sibling under the parent is expected to carry a TeamDeckListItem component.
        for (int i = 0; i < transform.parent.childCount; ++i)
        {
            Transform child = transform.parent.GetChild(i);
            if (child.transform.gameObject.GetComponent<TeamDeckListItem>().m_bAble)
            {
                child.transform.gameObject.GetComponent<TeamDeckListItem>().SetState(TeamDeckListItem_State.ABLE);
            }
            else
            {
                child.transform.gameObject.GetComponent<TeamDeckListItem>().SetState(TeamDeckListItem_State.NORMAL);
            }
        }

        SetState(TeamDeckListItem_State.CLICK);

        base.OnClick();
    }

    public BTeamDeckData GetData()
    {
        return ((ClickEventDataT<BTeamDeckData>)EventData).m_Data;
    }

    private void SetState(TeamDeckListItem_State eState)
    {
        switch (eState)
        {
            case TeamDeckListItem_State.NORMAL:
                {
                    m_Bg.spriteName = NormalString;
                } break;
            case TeamDeckListItem_State.CLICK:
                {
                    m_Bg.spriteName = BgClick;
                } break;
            case TeamDeckListItem_State.ABLE:
                {
                    m_Bg.spriteName = AbleString;
                } break;
        }
    }
}
