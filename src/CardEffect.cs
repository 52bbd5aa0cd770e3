/*
 * Plays a card reveal effect. CardEffect is created from a prefab under "Anchor" and shows a large
 * player card, keeping its button group hidden until the effect animation reports its end.
 * AnimationCallBack sits on the animation object and forwards its events into CardEffect through a
 * delegate and the inherited m_callback, both wired up in Awake. A back press is absorbed while
 * the effect is visible, but it closes the effect only after the buttons have appeared.
 */
using UnityEngine;
using System.Collections.Generic;

class AnimationCallBack : animationMessage
{
    public delegate void ShowCarddelegate();
    public ShowCarddelegate onShowCard;

    public string functionName;
    public List<GameObject> targetList = new List<GameObject>();

    /// <summary>
    /// Does nothing when no handler has been assigned to onShowCard.
    /// </summary>
    public void OnShowCard()
    {
        if (onShowCard != null)
            onShowCard();
    }

    /// <summary>
    /// Sends functionName to every non-null target, with this object as the argument.
    /// DontRequireReceiver keeps targets that lack such a method from raising an error.
    /// </summary>
    public void OnReset()
    {
        for (int i = 0; i < targetList.Count; i++)
        {
            if (null != targetList[i])
            {
                targetList[i].SendMessage(functionName, this.gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
};

class CardEffect : MonoBehaviour
{
    public PlayerCardDisplay m_Card;
    public Animation        m_Effect;
    public GameObject       m_BtnGroup;

    public static CardEffect CreateThis(string resName)
    {
        return ICreate.Create<CardEffect>("Anchor", resName);
    }

    public void Awake()
    {
        // Awake runs before any Start, so both callbacks are in place before the effect is first
        // played.
        m_Effect.gameObject.GetComponent<AnimationCallBack>().onShowCard = OnShowCard;
        m_Effect.gameObject.GetComponent<AnimationCallBack>().m_callback = OnAnimationEnd;

        m_BtnGroup.SetActive(false);

        m_Card = ICreate.Create<PlayerCardDisplay>(transform.Find("PanelCard").gameObject, "UI/MLB/TeamManagement/PlayerCard_L");
    }

    public void Start()
    {
        m_Card.SetActive(false);
    }

    public void OnShowCard()
    {
        m_Card.SetActive(true);
    }
    /// <summary>
    /// With bHideCard true, the card stays hidden until the animation calls OnShowCard.
    /// PlayCardEnchantEffect in the scene UI uses this path.
    /// </summary>
    public void PlayEffect(PlayerCard Card, bool bHideCard = false )
    {
        gameObject.SetActive(true);
        m_Card.SetActive(!bHideCard);
        m_Card.DisplayPlayerCard(Card,PLAYERCARD_L_BACKTYPE.POSITION);
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_LEVELUP, true);
        
    }

    public void PlayEffect(uint UID, bool bHideCard = false)
    {
        BPlayerCardBaseInfo CardBase = new BPlayerCardBaseInfo();
        CardBase.initialize(UID);
        gameObject.SetActive(true);
        m_Card.SetActive(!bHideCard);
        m_Card.DisplayPlayerCard(CardBase, 0);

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

    /// <summary>
    /// Returns true whenever the effect is visible, so the caller treats the back press as handled.
    /// It closes the effect only once OnAnimationEnd has shown the buttons, so an earlier press is
    /// swallowed without closing anything.
    /// </summary>
    public bool OnBack()
    {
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
