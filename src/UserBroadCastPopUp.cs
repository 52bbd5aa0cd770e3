/*
 * Shows a timed banner about another user's card event. ShowBroadCast reuses the scene's existing
 * banner or creates one, stores the close callback in a static field, parents the banner under
 * Anchor and calls Show. Show fills three labels and an image from the card UID and event type,
 * then restarts a 4 second alpha tween. The stored callback runs when the tween finishes or when
 * the object is destroyed, whichever comes first.
 */
using System.IO;

using UnityEngine;

class UserBroadCastPopUp : MonoBehaviour
{
    UILabel Message;		// 방송멘트
	UILabel Message2;		// 방송멘트(선수이름)
	UILabel Message3;		// 방송멘트(선수종류)
    UISprite Image;			// 방송관련 image

    public delegate void EventFuncter();
    /// <summary>
    /// Static, so all banners share one callback. A new ShowBroadCast replaces a pending callback
    /// without calling it.
    /// </summary>
    static EventFuncter CloseEvent = null;

    TweenAlpha tween;

    public static void ShowBroadCast(byte btType, uint nCardUID, string strTeamName, uint ItemUID, EventFuncter functer)
    {
        UserBroadCastPopUp pScript = null;

        GameObject pObj = GameObject.Find("UserBroadCast(Clone)");
        if (null == pObj)
        {
            pScript = ICreate.Create<UserBroadCastPopUp>("Camera", "UI/MLB/GlobalUI/UserBroadCast");
        }
        else
        {
            pScript = pObj.GetComponent<UserBroadCastPopUp>();
        }

        if (null != pScript)
        {
            // Assigned only after the instance is obtained. Awake sets CloseEvent to null, so an
            // earlier assignment would be lost if Awake ran during creation.
            CloseEvent = functer;

            // Without an Anchor object the banner keeps its current parent and scale.
            GameObject go = GameObject.Find("Anchor");
            if (go != null)
            {
                pScript.transform.parent = go.transform;
                pScript.transform.localScale = Vector3.one;
            }

            pScript.Show(btType, nCardUID, strTeamName, ItemUID );
        }
    }

    void Awake()
    {
        // Labels and image are found by global name, so they resolve to whichever active objects
        // in the scene carry those names.
        Message     = GameObject.Find("UserBroadCast_Message").GetComponent<UILabel>();
        Message2    = GameObject.Find("UserBroadCast_Message2").GetComponent<UILabel>();
        Message3    = GameObject.Find("UserBroadCast_Message3").GetComponent<UILabel>();
        Image       = GameObject.Find("UserBroadCast_Image").GetComponent<UISprite>();
        tween = GetComponent<TweenAlpha>();

        CloseEvent = null;

        if (null != tween)
        {
            // The callback runs when the fade finishes. OnDestroy calls it only if the fade has
            // not already done so.
            tween.onFinish = FinishedDelegate;
        }
    }

    // 다른 유저의 카드 획득/합성/강화 소식을 방송으로 보여준다.
    public void Show(byte btType, uint nCardUID, string strTeamName, uint ItemUID )
    {
        BPlayerCardBaseInfo pPlayerCardInfo = new BPlayerCardBaseInfo();
        pPlayerCardInfo.initialize(nCardUID);

        // 방송어
        Message.text = string.Format(BCommonStringTBL.GetStringG(1019187), strTeamName);

        // 방송 이미지
        switch ((eUSER_BOAST_TYPE)btType)
        {
            // A type with no case leaves the image as it was.
            case eUSER_BOAST_TYPE.E_CARD_OBTAIN:			// - 선수카드 획득(e_LPGT_PLAYER)
                Image.spriteName = "user_broadcast draft";	// 347085	유저방송_드래프트(e_LPGT_PLAYER)
                break;

            case eUSER_BOAST_TYPE.E_CARD_MIX:				// - 선수카드 합성(e_LPGT_SUPPORT)
                Image.spriteName = "user_broadcast trade";	// 347086	유저방송_트레이드(e_LPGT_SUPPORT)
                break;

            case eUSER_BOAST_TYPE.E_CARD_ENCHANT:			// - 풀스텟(e_LPGT_FULL)
                Image.spriteName = "user_broadcast traning";// 347087	유저방송_훈련장(e_LPGT_FULL)
                break;
        }


        // 방송 텍스트
        // '+ 월 + 년 + 카드명' - X월달의   17SP+OOO 
        // '+ 년 + 카드명' - X월달의		'     OOO  
        if (pPlayerCardInfo.IsMonthCard())
        {
            // The year keeps only its last two digits, so 2017 becomes `17. Month cards put the
            // month before the year, while the other two branches use the year alone. Only month
            // and Se cards pass the extra string into Message3.
            Message2.text = string.Format(BCommonStringTBL.GetStringG(1019188), pPlayerCardInfo.GetMonth() + " `" + pPlayerCardInfo.GetYear().ToString().Substring(2) + " ", pPlayerCardInfo.GetName());
            Message3.text = string.Format(BCommonStringTBL.GetStringG(1019189), BCommonStringTBL.GetStringG(1403014), IconConverter.GetKindString(pPlayerCardInfo.GetKind(), false));
        }
        else if (pPlayerCardInfo.IsSeCard())
        {
            Message2.text = string.Format(BCommonStringTBL.GetStringG(1019188), " `" + pPlayerCardInfo.GetYear().ToString().Substring(2) + " ", pPlayerCardInfo.GetName());
            Message3.text = string.Format(BCommonStringTBL.GetStringG(1019189), BCommonStringTBL.GetStringG(1403014), IconConverter.GetKindString(pPlayerCardInfo.GetKind(), false));
        } 
        else
       {
            Message2.text = string.Format(BCommonStringTBL.GetStringG(1019188), " `" + pPlayerCardInfo.GetYear().ToString().Substring(2) + " ", pPlayerCardInfo.GetName());
            Message3.text = string.Format(BCommonStringTBL.GetStringG(1019189), string.Empty, IconConverter.GetKindString(pPlayerCardInfo.GetKind(), false));
        }


       tween.duration = 4f;
       // ResetPlay restarts the fade from its start, so a reused banner shows for the full 4
       // seconds again.
       tween.ResetPlay();


        // 활성화
        gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        if (CloseEvent != null)
        {
            CloseEvent();
        }
    }

    void FinishedDelegate(UITweener go)
    {
        if (CloseEvent != null)
        {
            // The callback is copied and cleared before it runs. It therefore runs once even if it
            // destroys this object, and a callback that starts a new broadcast keeps the
            // CloseEvent that broadcast sets.
            EventFuncter pEvent = CloseEvent;
            CloseEvent = null;
            pEvent();
        }
    }
}
