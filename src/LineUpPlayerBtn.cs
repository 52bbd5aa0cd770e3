/*
 * A lineup slot button that takes a card display under itself and passes clicks to onClick, with
 * itself as the argument. A state field decides which image name the card shows. Set must run
 * before SetState, because SetState calls into m_card.
 */
using UnityEngine;

public enum LineUpBtn_State
{
    NORMAL,
    SELECT,
    /// <summary>
    /// SetState has no image branch for LockBegin or TEMPLATE; those states change only m_eState.
    /// </summary>
    LockBegin,
    Lock,
    Fix,
    TEMPLATE
}

public class LineUpPlayerBtn : MonoBehaviour
{
    public delegate void VoidDelegate(LineUpPlayerBtn go);
    public VoidDelegate onClick;
    public PlayerCardDisPlay_s m_card = null;
    public string normalImage;
    public string SelectImage;
    public string LockImage;
    public string FixImage;

    LineUpBtn_State m_eState = LineUpBtn_State.NORMAL;

    UISprite PosBg = null;
    UILabel PosName = null;

    public void Awake()
    {
        // The position background is optional. Without it, PosBg and PosName stay null and Set
        // skips position styling.
        Transform trans = transform.Find("BattercardPosBG");

        if (trans == null)
        {
            return;
        }

        PosBg = transform.Find("BattercardPosBG").GetComponent<UISprite>();
        PosName = transform.Find("BattercardPosName").GetComponent<UILabel>();
    }

    void OnClick()
    {
        // With no handler assigned, a click does nothing.
        if (onClick != null)
            onClick(this);
    }
    
    /// <summary>
    /// Moves the card onto this button, parents it here, resets its scale and resets the state to
    /// NORMAL. When pitchorRot is -1 (the default), the position gets the first background with
    /// white text; any other value gives the second background with black text.
    /// </summary>
    public void Set(PlayerCardDisPlay_s card, int pitchorRot = -1)
    {
        card.transform.position = transform.position;
        card.transform.parent = transform;
        card.transform.localScale = Vector3.one;

        m_card = card;
        card.gameObject.SetActive(true);

        SetState(LineUpBtn_State.NORMAL);

        if (PosBg != null)
        {
            if (pitchorRot == -1)
            {
                PosBg.spriteName = "card_small_position bg";
                PosName.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else
            {
                PosBg.spriteName = "small-card-position 2";
                PosName.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            }
        }
    }
    
    public bool IsState(LineUpBtn_State eState)
    {
        return (m_eState == eState) ? true : false;
    }

    /// <summary>
    /// Only NORMAL, Lock, SELECT and Fix change the image. NORMAL passes false to SetImage and the
    /// other three pass true.
    /// </summary>
    public void SetState(LineUpBtn_State state)
    {
        m_eState = state;
        if (state == LineUpBtn_State.NORMAL)
        {
            m_card.SetImage(normalImage, false);
        }
        if (state == LineUpBtn_State.Lock)
        {
            m_card.SetImage(LockImage, true);
        }
        if (state == LineUpBtn_State.SELECT)
        {
            m_card.SetImage(SelectImage, true);
        }
        if (state == LineUpBtn_State.Fix)
        {
            m_card.SetImage(FixImage, true);
        }
    }
}
