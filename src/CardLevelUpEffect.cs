/*
 * Shows the result of a card level-up. PlayEffect fills the main card and the two material card
 * displays, hides both result markers and plays a sound. The animation's show-card callback then
 * reveals the main card with the success or the failure marker, chosen by the stored flag. The end
 * callback shows the button group. Awake must run before PlayEffect, because it wires those
 * callbacks and creates the three card displays.
 */
using UnityEngine;

internal class CardLevelUpEffect : MonoBehaviour
{
    // PRIVATE
    private bool	m_bSuccess = true;

    // PUBLIC
    public PlayerCardDisplay m_Card;
    public PlayerCardDisplay m_MatCard1;
    public PlayerCardDisplay m_MatCard2;

    public Animation m_Effect;
    public GameObject m_BtnGroup;
    public GameObject m_Success;
    public GameObject m_Failed;

    public static CardLevelUpEffect CreateThis(string resName)
    {
        return ICreate.Create<CardLevelUpEffect>("Anchor", resName);
    }

    public void Awake()
    {
        m_Effect.gameObject.GetComponent<AnimationCallBack>().onShowCard = OnShowCard;
        m_Effect.gameObject.GetComponent<AnimationCallBack>().m_callback = OnAnimationEnd;
        // These lookups replace whatever was assigned to m_Success and m_Failed in the inspector.
        m_Success = transform.Find("MLB14_Eff_Scene_LevelUp_Success").gameObject;
        m_Failed = transform.Find("MLB14_Eff_Scene_LevelUp_Failed").gameObject;

        // The buttons stay hidden until the animation's end event reaches OnAnimationEnd.
        m_BtnGroup.SetActive(false);

        // 생성. Card
        m_Card = ICreate.Create<PlayerCardDisplay>(transform.Find("PanelCard").gameObject, "UI/MLB/TeamManagement/PlayerCard_L");

        // 생성. Mat1, 2
        m_MatCard1 = ICreate.Create<PlayerCardDisplay>("MLB14_Eff_Scene_LevelUp_C1", "UI/MLB/TeamManagement/PlayerCard_L");
        m_MatCard2 = ICreate.Create<PlayerCardDisplay>("MLB14_Eff_Scene_LevelUp_C2", "UI/MLB/TeamManagement/PlayerCard_L");
    }

    public void Start()
    {
        m_Card.SetActive(false);
    }

    public void OnShowCard()
    {
        m_Card.SetActive(true);
        m_Success.SetActive(m_bSuccess);
        m_Failed.SetActive(!m_bSuccess);
    }

    public void PlayEffect(int UID, PlayerCard matCard1, PlayerCard matCard2, bool bSuccess = false)
    {
        m_bSuccess = bSuccess;
        gameObject.SetActive(true);
        m_Card.SetActive(false);

        // A UID of -1 means there is no separate result card, so the main slot shows matCard1. For
        // example, PlayEffect(-1, a, b) shows a in both the main slot and the first material slot.
        if (UID != -1)
        {
            BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();
            card.initialize((uint)UID);
            m_Card.DisplayPlayerCard(card, 0);
        }
        else
        {
            m_Card.DisplayPlayerCard(matCard1, PLAYERCARD_L_BACKTYPE.POSITION);
        }
       

        m_MatCard1.DisplayPlayerCard(matCard1, PLAYERCARD_L_BACKTYPE.POSITION);
        m_MatCard2.DisplayPlayerCard(matCard2, PLAYERCARD_L_BACKTYPE.POSITION);

        // Both markers are cleared here so that neither appears before OnShowCard picks one.
        m_Success.SetActive(false);
        m_Failed.SetActive(false);
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_LEVELUP, true);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        m_BtnGroup.SetActive(false);
    }

    public void OnAnimationEnd(AnimationEvent anievent)
    {
        m_BtnGroup.SetActive(true);
    }

    public bool OnBack()
    {
        // While the effect is visible, the back key always counts as handled, so it is swallowed
        // during the animation. It closes the effect only once the buttons are showing. When the
        // effect is hidden it returns false, so the caller can handle the key.
        if (gameObject.activeSelf)
        {
            if (m_BtnGroup.activeSelf)
            {
                OnClose();
            }

            return true;
        }
        return false;
    }
}
