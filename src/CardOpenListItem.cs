/*
 * List item for the card-open list: on Awake it creates its own large player card display as a
 * child, and it forwards clicks on the item to that card.
 */
using UnityEngine;

public class CardOpenListItem : UIDragPanelContents
{
    public PlayerCardDisplay m_Card;

    void Awake()
    {
        GameObject obj = NGUITools.AddChild(gameObject, Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") as GameObject);
        m_Card = obj.GetComponent<PlayerCardDisplay>();
        m_Card.SetActive(true);
        m_Card.SetCol(false);
        this.Start();
    }

    void OnClick()
    {
        m_Card.OnClick();
    }
}
