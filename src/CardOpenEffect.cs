/*
 * Reveals a list of drawn cards one at a time inside a clipped, scrolling panel. PlayEffect fills
 * pooled list items and hides them. The background animation's end event starts the first card.
 * Each card animation's show-card event shows the current item and plays a sound chosen by its
 * kind and SE status. Each end event advances the index and tweens the list one card width to the
 * left, and the end of that tween starts the next card. After the last card, a list of more than
 * one card is tweened back, with Update keeping the clip in step, before dragging and the close
 * button are enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardOpenEffect : MonoBehaviour
{
    // PRIVATE
    private int m_nMaxCard = 0;
    /// <summary>
    /// Index of the card being revealed. OnCardAnimationEnd advances it, and it equals m_nMaxCard
    /// once every card has been shown.
    /// </summary>
    private int m_nCurCard = 0;
    /// <summary>
    /// Set by PlayCardEffect and cleared by the first end event, so each card animation advances
    /// the index only once.
    /// </summary>
    private bool bAni = false;
    /// <summary>
    /// While true, Update recomputes the clip range from the tween's position every frame. OnClose
    /// clears it.
    /// </summary>
    private bool bAniComplete = false;

	/// <summary>
	/// Pool of list items. CreateCache only grows it; items beyond the current card count stay
	/// hidden.
	/// </summary>
	private List<CardOpenListItem> m_CardListItem = new List<CardOpenListItem>();

    // PUBLIC
    public animationMessage m_BgAniMessage;
    public GameObject m_CloseBtn;
    public Animation m_Effect;
	public UIGrid m_Grid;
	public UIPanel m_CardListPanel;
	public TweenPosition m_Tween;


    public static CardOpenEffect CreateThis(string str)
    {
        // Parents the loaded prefab under the object named "Anchor" and resets its scale, so both
        // the resource and that object must exist.
        GameObject prefabs = Instantiate(Resources.Load(str)) as GameObject;
        GameObject Root = GameObject.Find("Anchor");
        prefabs.transform.parent = Root.transform;
        prefabs.transform.localScale = Vector3.one;
        return prefabs.GetComponent<CardOpenEffect>();
    }

    public void Awake()
    {
        m_BgAniMessage.m_callback = OnBgAniEnd;
        m_Effect.gameObject.GetComponent<AnimationCallBack>().m_callback = OnCardAnimationEnd;
        m_Effect.gameObject.GetComponent<AnimationCallBack>().onShowCard = OnShowCard;
        m_Tween.onFinish = OnTweenFinish;
    }

    public void Start()
    {
		m_Grid.repositionNow = true;
    }

    
	public void PlayEffect(List<PlayerCard> CardList)
    {
        gameObject.SetActive(true);
        m_CloseBtn.SetActive(false);
      
        m_nMaxCard = CardList.Count;
        m_nCurCard = 0;

		// 캐쉬가 모자라면 만들어 주자
		CreateCache(CardList.Count - m_CardListItem.Count);

        // col 설정, cardDisplay..
        for (int i = 0; i < CardList.Count; i++)
        {
			// CreateCache has just grown the pool to at least CardList.Count items, so index i is
			// valid. For example, 5 pooled items and 7 cards gives 2 new items, while 3 cards
			// gives -2 and creates none.
			m_CardListItem[i].m_Card.DisplayPlayerCard(CardList[i], PLAYERCARD_L_BACKTYPE.POSITION);
        }
        
        // 다시 한번 꺼버려.. 애니메이션 해줄거니까.
        for (int i = 0; i < m_CardListItem.Count; i++)
        {
            // Every pooled item is hidden, including leftovers from a longer list. Each one
            // reappears only when OnShowCard reaches it.
            m_CardListItem[i].gameObject.SetActive(false);
        }

        // The list returns to its origin, and dragging stays off until the reveal sequence
        // finishes.
        m_CardListPanel.transform.localPosition = Vector3.zero;
		m_CardListPanel.transform.GetComponent<UIDraggablePanel>().enabled = false;
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT, true);
    }


    void Update()
    {
        // 애니메이션이 끝났으면 이렇게..
        if (bAniComplete == true)
        {
			// The clip centre follows the negated tween x, so the visible window tracks the list
			// as it slides back.
			m_CardListPanel.clipRange = new Vector4( -m_Tween.transform.localPosition.x , m_CardListPanel.clipRange.y , m_CardListPanel.clipRange.z , m_CardListPanel.clipRange.w );
		}
 
    }

    /// <summary>
    /// Places the current item at the negation of the panel offset and aligns the clip x to the
    /// same point, so the new card appears in the visible window. bReset restarts the card
    /// animation, and bAni arms the next end event.
    /// </summary>
    private void PlayCardEffect(int Idx, bool bReset = true)
    {
        if (bReset == true)
        {
            m_Effect.Stop();
            m_Effect.Play();
        }

        m_CardListItem[Idx].transform.localPosition = -m_CardListPanel.transform.localPosition;

        m_CardListPanel.clipRange = new Vector4(-m_CardListPanel.transform.localPosition.x, m_CardListPanel.clipRange.y, m_CardListPanel.clipRange.z, m_CardListPanel.clipRange.w);
        bAni = true;
    }

    public void PlayTween()
    {
        m_Tween.style = UITweener.Style.Once;
        m_Tween.duration = m_Tween.DefaultDuration;
        m_Tween.from = m_Tween.transform.localPosition;
        // Each step moves the list left by one card's collider width, measured on item 0.
        m_Tween.to.x = m_Tween.transform.localPosition.x - m_CardListItem[0].m_Card.GetComponent<BoxCollider>().size.x;
        m_Tween.ResetPlay();
    }

    public void OnClose()
    {
        bAniComplete = false;
        m_Effect.Stop();
        gameObject.SetActive(false);
    }

    public void OnBgAniEnd(AnimationEvent anievent)
    {
        // 박스 애니메이션이 끝나면 카드를 보여줄 준비를 하자.. 
        PlayCardEffect(m_nCurCard , false);
    }

    public void OnShowCard()
    {
        // A show-card event whose index is past the pool does nothing.
        if (m_CardListItem.Count > m_nCurCard)
        {
            m_CardListItem[m_nCurCard].gameObject.SetActive(true);
            PLAYERCARD_KIND Kind = (PLAYERCARD_KIND)m_CardListItem[m_nCurCard].m_Card.m_PlayerCard_BaseInfo.GetKind();

            if (m_CardListItem[m_nCurCard].m_Card.m_PlayerCard_BaseInfo.IsSeCard()  == true )
            {
                // SE cards and other cards use separate sound sets, grouped as BASIC/REGULAR,
                // STAR, and GOLDEN/LEGEND/CAREERHIGH/ELITE. Any other kind plays no sound.
                switch (Kind)
                {
                    case PLAYERCARD_KIND.BASIC:
                    case PLAYERCARD_KIND.REGULAR:
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_SE_REGULAR, true);
                        break;
                    case PLAYERCARD_KIND.STAR:
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_SE_GOLD, true);
                        break;
                    case PLAYERCARD_KIND.GOLDEN:
                    case PLAYERCARD_KIND.LEGEND:
                    case PLAYERCARD_KIND.CAREERHIGH:
                    case PLAYERCARD_KIND.ELITE:
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_SE_PLATINUM, true);
                        break;
                }
            }
            else
            {
                switch (Kind)
                {
                    case PLAYERCARD_KIND.BASIC:
                    case PLAYERCARD_KIND.REGULAR:
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_REGULAR, true);
                        break;
                    case PLAYERCARD_KIND.STAR:
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_GOLD, true);
                        break;
                    case PLAYERCARD_KIND.GOLDEN:
                    case PLAYERCARD_KIND.LEGEND:
                    case PLAYERCARD_KIND.CAREERHIGH:
                    case PLAYERCARD_KIND.ELITE:
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT_PLATINUM, true);
                        break;
                }
            }

        }
    }

    public void OnCardAnimationEnd(AnimationEvent anievent)
    {
        // Ignores end events that no PlayCardEffect call armed.
        if (bAni == false)
            return;

        bAni = false;

        // Both checks come after the increment, so exactly one of them runs. With 3 cards, the
        // counts 1 and 2 tween to the next card and the count 3 calls AniComplete.
        m_nCurCard++;

        // 만장이다.. 카드 이펙트 끝내
        if (m_nMaxCard == m_nCurCard)
        {
            AniComplete();
        }

        // 만장이 남으면..
        if (m_nMaxCard > m_nCurCard)
        {
            PlayTween();
        }
    }

    public void OnTweenFinish(UITweener go)
    {
		// After a one-card step this starts the next card. After the final sweep the index equals
		// the maximum, so dragging and the close button are enabled.
		if (m_nMaxCard > m_nCurCard)
        {
            PlayCardEffect(m_nCurCard);
        }
		else
        {
			m_CardListPanel.transform.GetComponent<UIDraggablePanel>().enabled = true;
            m_CloseBtn.SetActive(true);
        }
    }

    public void AniComplete()
    {
        // With more than one card, sweeps right by (count - 2) card widths over count times the
        // default duration. For example, 4 cards of width w move +2w over 4 default durations.
        // OnTweenFinish then enables dragging and closing. A single card enables them at once.
        if (m_nMaxCard > 1)
        {
            bAniComplete = true;

            m_Tween.style = UITweener.Style.Once;
            m_Tween.from = m_Tween.transform.localPosition;

			float size = m_CardListItem[0].m_Card.GetComponent<BoxCollider>().size.x * (m_nMaxCard - 2);
			
			m_Tween.duration = m_Tween.DefaultDuration * m_nMaxCard;
            m_Tween.to.x = m_Tween.transform.localPosition.x + size;
            m_Tween.ResetPlay();
        }
        else
        {
			m_CardListPanel.transform.GetComponent<UIDraggablePanel>().enabled = true;
            m_CloseBtn.SetActive(true);
        }
    }

	/// <summary>
	/// Adds num items under the grid; a num of zero or less adds none.
	/// </summary>
	public void CreateCache(int num)
	{
		for( int i = 0; i < num; ++i)
		{
			GameObject obj = Instantiate( Resources.Load( "UI/MLB/TeamManagement/CardOpenListItem" ) ) as GameObject;
			obj.transform.parent = m_Grid.transform;
			obj.transform.localScale = Vector3.one;
			m_CardListItem.Add( obj.GetComponent<CardOpenListItem>() );
		}
	}

    /// <summary>
    /// While visible, the back key counts as handled. It closes the effect only after the close
    /// button has appeared.
    /// </summary>
    public bool OnBack()
    {
        if (gameObject.activeSelf)
        {
            if (m_CloseBtn.activeSelf)
            {
                OnClose();
            }
            return true;
        }

        return false;
    }
}
