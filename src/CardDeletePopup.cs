/*
 * Shows a confirmation popup for deleting one player card. Awake fills the title, explanation and
 * button captions from the string table, wires the buttons, builds a small card display and starts
 * hidden. OnEnter shows the popup with the chosen card, and either button hides it again.
 */
using UnityEngine;

class CardDeletePopup : MonoBehaviour
{
    private PlayerCardDisPlay_s m_DeleteCard;

    void Awake()
    {
        gameObject.transform.FindChild("CardDelete_PopUp_Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015118);
        gameObject.transform.FindChild("CardDelete_PopUp_OkBtn").GetComponent<UIImageButton>().Text =BCommonStringTBL.GetStringG(1015121);
        gameObject.transform.FindChild("CardDelete_PopUp_CancelBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015122);
        gameObject.transform.FindChild("CardDelete_PopUp_explain").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015119);

        GameObject.Find("CardDelete_PopUp_OkBtn").GetComponent<UIImageButton>().onClick = OnOkBtn;
        GameObject.Find("CardDelete_PopUp_CancelBtn").GetComponent<UIImageButton>().onClick = OnCancelBtn;
        m_DeleteCard = ICreate.Create<PlayerCardDisPlay_s>("DeleteCard_s", "UI/MLB/TeamManagement/PlayerCard_s");
        m_DeleteCard.Initialize();
        gameObject.SetActive(false);
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    public void OnEnter(PlayerCard card)
    {
        gameObject.SetActive(true);
        m_DeleteCard.DisplayPlayerCard(card, true);
        m_DeleteCard.m_RootObj.SetActive(true);
    }

    /// <summary>
    /// The delete request reads the card that OnEnter put into the display, so OnEnter must run
    /// first. It sends that card's type as a byte and its unique ID as an int.
    /// </summary>
    private void OnOkBtn(GameObject go)
    {
        ((TeamManagementSceneManager)GlobalData.GetGameManager()).REQ_TEAMCARD_DELETE
            ((byte)m_DeleteCard.m_PlayerCard.GetCardType(), (int)m_DeleteCard.m_PlayerCard.GetUniqueID());
        OnExit();        
    }

    private void OnCancelBtn(GameObject go)
    {
        OnExit();
    }
}
