/*
 * Drives the single-play main menu screen: Initialize calls AttachUI, which finds each widget by
 * its scene object name, fills labels, banner textures and the match-day logo, and wires click and
 * scroll-finish callbacks. A two-page mode grid updates its page dots and arrows through
 * ScrollFinish. A banner carousel advances itself in Update and reports its page through
 * BannerScrollFinish. The fourth banner slot repeats the first banner, so Update can snap the
 * panel back to its saved start position and carry on from the second image, and the rotation
 * looks endless. Battle-mode text is filled later by SetBattleModeGrade and
 * SetBattleModeRankingClearTime, which need AttachUI to have found the Info labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SinglePlayMenuSceneUI : SceneUI
{

    GameObject m_SeasonButton;


    UICenterOnChild Grid;
    UISprite Page1;
    UISprite Page2;

    GameObject m_ArrowRight;
    GameObject m_ArrowLeft;

    UIImageButton m_Practice;
    UIImageButton m_Hitting;
    UIImageButton m_Versus;


    GameObject m_MailNew;

    UIPanel BannerPanel;
    UICenterOnChild BannerGrid;

    UIGrid _BannerGrid;
    /// <summary>
    /// Panel x position, captured once in AttachUI before any scrolling; Update restores it when
    /// the carousel wraps, so the panel position matches the start again.
    /// </summary>
    float BannerSourePos;

    UISprite BannerPage1;
    UISprite BannerPage2;
    UISprite BannerPage3;


    /// <summary>
    /// Seconds since the banner carousel last moved; Update adds frame time to it and advances the
    /// carousel once it exceeds 5.
    /// </summary>
    float BannerTime = 0;
    /// <summary>
    /// Four banner slots; slot 3 gets the texture of the first main banner, so the wrap in Update
    /// moves on from an image identical to slot 0.
    /// </summary>
    private UITexture[] m_Banner = new UITexture[4];
    private enum BACKGROUND_CHANGE_SEQ
    {
        eBCS_FIRST_NONE = -1,
        eBCS_FIRST_ACTIVE = 0,
        eBCS_FIRST_TO_SECOND,
        eBCS_SECOND_ACTIVE,
        eBCS_SECOND_TO_FIRST
    };

    UITexture m_Community;
    UITexture m_FreeStar;

    UILabel Info1;
    UILabel Info2;
    UILabel Info3;

    UITexture m_MatchDayLogo;

    UIToggle m_Social;
    public override int GetClassType()
    {
        return (int)CLASS_TYPE.CT_SCENE_UI;
    }

    void Start()
    { }

    void AttachUI()
    {
        Info1 = GameObject.Find("Info1").GetComponent<UILabel>();
        Info2 = GameObject.Find("Info2").GetComponent<UILabel>();
        Info3 = GameObject.Find("Info3").GetComponent<UILabel>();

        m_Banner[0] = GameObject.Find("BannerImage1").GetComponent<UITexture>();
        m_Banner[1] = GameObject.Find("BannerImage2").GetComponent<UITexture>();
        m_Banner[2] = GameObject.Find("BannerImage3").GetComponent<UITexture>();
        m_Banner[3] = GameObject.Find("BannerImage4").GetComponent<UITexture>();

        m_Community = GameObject.Find("Community").GetComponent<UITexture>();
        m_FreeStar = GameObject.Find("FreeStarButton").GetComponent<UITexture>();

		GameObject.Find ("SocialBtn").GetComponent<UIButton>().ClickDelegate = OnSocial;

        // Must be assigned before CheckSocialBtn on the next call, because that method writes this
        // toggle's value.
        m_Social = GameObject.Find("SocialBtn").GetComponent<UIToggle>();

        CheckSocialBtn();

        Grid = GameObject.Find("grid").GetComponent<UICenterOnChild>();
        // Both grids report the end of a drag or recenter through onFinished, which refreshes
        // their page indicators.
        Grid.onFinished = ScrollFinish;

        BannerPanel = GameObject.Find("BannelPanel").GetComponent<UIPanel>();
        BannerGrid = GameObject.Find("grid2").GetComponent<UICenterOnChild>();
        BannerGrid.onFinished = BannerScrollFinish;
        _BannerGrid = GameObject.Find("grid2").GetComponent<UIGrid>();

        BannerSourePos = BannerPanel.transform.localPosition.x;

        Page1 = GameObject.Find("Page1").GetComponent<UISprite>();
        Page2 = GameObject.Find("Page2").GetComponent<UISprite>();

        BannerPage1 = GameObject.Find("BannerPage1").GetComponent<UISprite>();
        BannerPage2 = GameObject.Find("BannerPage2").GetComponent<UISprite>();
        BannerPage3 = GameObject.Find("BannerPage3").GetComponent<UISprite>();
        m_ArrowRight = GameObject.Find("MLB14_Eff_B_Arrow_b_Tint");
        m_ArrowLeft = GameObject.Find("MLB14_Eff_B_Arrow_a_Tint");
        m_Practice = GameObject.Find("MatchDayGameButton").GetComponent<UIImageButton>();
        m_Hitting = GameObject.Find("HittingGameButton").GetComponent<UIImageButton>();
        m_Versus = GameObject.Find("VersusButton").GetComponent<UIImageButton>();

        // The hitting button is switched off here with no condition, unlike the match-day button,
        // whose state comes from the shortcut table in SetBtnState.
        m_Hitting.isEnabled = false;

        m_MailNew = GameObject.Find("MailButton").transform.Find("new").gameObject;
        // The mail badge shows only when the stored mail count is above zero.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_usMailCount > 0)
            m_MailNew.SetActive(true);
        else
            m_MailNew.SetActive(false);

        if (GlobalData.GetLevelManager().m_MyItemManager.NEW_ITEM_TAG == true)
            GameObject.Find("InventoryButton").transform.Find("new").gameObject.SetActive(true);
        else
            GameObject.Find("InventoryButton").transform.Find("new").gameObject.SetActive(false);





        //Global 텍스트
        GameObject go = GameObject.Find("RosterLabel");
        go.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220261);

        GameObject.Find("Community").GetComponent<SceneDragChild>().ClickDelegate = OnCommunityButton;
        GameObject.Find("FreeStarButton").GetComponent<SceneDragChild>().ClickDelegate = OnFreeStarButton;




        //배너텍스쳐 붙여주는 처리
        List<string> textureNames = bBannerTBL.GetBannerTextureList(BANNER_KIND.MAIN);



        for (int i = 0; i < textureNames.Count; i++)
            m_Banner[i].gameObject.SetActive(false);
        // Each listed main banner texture is loaded into the slot of the same index, from an asset
        // bundle named by the prefix plus the texture name.
        for (int i = 0; i < textureNames.Count; i++)
        {
            m_Banner[i].gameObject.SetActive(true);
            m_Banner[i].mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + textureNames[i], "MLB_UITexture/Banner/" + textureNames[i]) as Texture;
        }
        // textureNames[0] is read here, so the main banner list is expected to hold at least one
        // name.
        m_Banner[3].mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + textureNames[0], "MLB_UITexture/Banner/" + textureNames[0]) as Texture;




        string textureName = bBannerTBL.GetBannerTexture(BANNER_KIND.COMMUNITY);
        // A null texture name from the table hides the community banner instead of loading it; the
        // free-star banner below follows the same rule.
        if (textureName != null)
            m_Community.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + textureName, "MLB_UITexture/Banner/" + textureName) as Texture;
        else
            m_Community.gameObject.SetActive(false);

        textureName = bBannerTBL.GetBannerTexture(BANNER_KIND.FREESTAR);
        if (textureName != null)
            m_FreeStar.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + textureName, "MLB_UITexture/Banner/" + textureName) as Texture;
        else
            m_FreeStar.gameObject.SetActive(false);




        m_MatchDayLogo = GameObject.Find("MatchDayLogo").GetComponent<UITexture>();
        InitMatchDayLogo();

        // The menu starts on the first mode page, so only the right arrow is visible.
        SetArrow(true);

        SetBtnState(m_Practice, 3);
        // Recentering and then calling BannerScrollFinish directly makes the banner dots match the
        // starting index without waiting for a scroll callback.
        BannerGrid.Recenter();
        BannerScrollFinish();

        Grid.GetComponent<UIGrid>().repositionNow = true;
    }



    /// <summary>
    /// Hides the Lock, new and beta child icons, then shows at most one of them according to the
    /// shortcut type of UID; any other type leaves all three hidden. Whether the button can be
    /// pressed comes separately from BShortCutTBL.IsActive, so the icon and the enabled state are
    /// set independently.
    /// </summary>
    void SetBtnState(UIImageButton _btn, int UID)
    {
        SHORTCUTTYPE type = BShortCutTBL.GetTypeName(UID);

        GameObject lockIcon = _btn.transform.Find("Lock").gameObject;
        GameObject newIcon = _btn.transform.Find("new").gameObject;
        GameObject betaIcon = _btn.transform.Find("beta").gameObject;

        lockIcon.SetActive(false);
        betaIcon.SetActive(false);
        newIcon.SetActive(false);

        switch (type)
        {
            case SHORTCUTTYPE.OPEN:
                newIcon.SetActive(true);
                break;
            case SHORTCUTTYPE.BETA:
                betaIcon.SetActive(true);
                break;
            case SHORTCUTTYPE.LOCK:
                lockIcon.SetActive(true);
                break;
        }


        _btn.isEnabled = BShortCutTBL.IsActive(UID);
    }

    public void InitMatchDayLogo()
    {
        // An AITeam of zero or less shows the generic random logo; otherwise the id, cast to byte,
        // selects the team's large icon texture.
        if (Singlton<MatchDayManager>.I.AITeam <= 0)
            m_MatchDayLogo.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_random", "MLB_UITexture/random") as Texture;
        else
        {

            string AITeamTextureName = TeamIDTBL.GetIconL((byte)Singlton<MatchDayManager>.I.AITeam);
            m_MatchDayLogo.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + AITeamTextureName, "MLB_UITexture/" + AITeamTextureName) as Texture;
       
        }
    }


    public void CheckSocialBtn()
    {
        // Calls SaveSocialLogin before reading the login state, then mirrors that state onto the
        // toggle so its checked look follows whether the player is logged in.
        SocialManager.SaveSocialLogin();

        if (SocialManager.IsLogging())
        {
            m_Social.value = true;
        }
        else
        {
            m_Social.value = false;
        }
    }

	public void OnSocial()
	{
        // One button does two jobs: when logged in it opens achievements, otherwise it starts a
        // login; the toggle's look is refreshed only by CheckSocialBtn.
        if (SocialManager.IsLogging())
        {
            SocialManager.ShowAchievements();
        }
        else
        {
            SocialManager.Login();
        }
	}



    /// <summary>
    /// Exactly one of the two arrows is visible: true shows the right arrow and false shows the
    /// left one.
    /// </summary>
    void SetArrow(bool bright)
    {
        m_ArrowRight.SetActive(bright);
        m_ArrowLeft.SetActive(!bright);
    }

    /// <summary>
    /// Sets m_bFreeStarGo on the scene manager before opening the offer screen; the cast needs the
    /// current game manager to be a SinglePlayMenuSceneManager.
    /// </summary>
    void OnFreeStarButton()
    {
        ((SinglePlayMenuSceneManager)GlobalData.GetGameManager()).m_bFreeStarGo = true;
        UnityToApp.ShowOfferScreen();
        FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_INTERFACE, E_FLURRY_KEY.eFK_ENTER_MODE, "무료스타");
    }

    void OnCommunityButton()
    {
        string Url = bBannerTBL.GetBannerURL(BANNER_KIND.COMMUNITY);
        // A null URL from the banner table skips opening a browser, but the analytics event below
        // is still sent.
        if (Url != null)
            Application.OpenURL(Url);



        FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_INTERFACE, E_FLURRY_KEY.eFK_ENTER_MODE, "커뮤니티");
    }

    void OnBanner()
    {
        string Url = bBannerTBL.GetBannerURL(BANNER_KIND.MAIN);
        if (Url != null)
            Application.OpenURL(Url);
    }

    /// <summary>
    /// Index 0 is the first page of the mode grid, and any other index counts as the second page,
    /// which marks its dot and shows the left arrow. Every finished scroll plays the click sound.
    /// </summary>
    void ScrollFinish()
    {
        if (Grid.index == 0)
        {
            Page1.spriteName = "page list_1";
            Page2.spriteName = "page list_0";
            SetArrow(true);
        }
        else
        {
            Page2.spriteName = "page list_1";
            Page1.spriteName = "page list_0";
            SetArrow(false);
        }

        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
    }

    void BannerScrollFinish()
    {
        // Index 3 holds the copy of the first banner, so it lights the first dot; index 1 lights
        // the second dot and any other index the third.
        if (BannerGrid.index == 0 || BannerGrid.index == 3)
        {
            BannerPage1.spriteName = "banner_scr_select";
            BannerPage2.spriteName = "banner_scr_non";
            BannerPage3.spriteName = "banner_scr_non";
        }
        else if (BannerGrid.index == 1)
        {
            BannerPage2.spriteName = "banner_scr_select";
            BannerPage1.spriteName = "banner_scr_non";
            BannerPage3.spriteName = "banner_scr_non";
        }
        else
        {
            BannerPage1.spriteName = "banner_scr_non";
            BannerPage2.spriteName = "banner_scr_non";
            BannerPage3.spriteName = "banner_scr_select";
        }

    }

    void OnSeasonButton(GameObject go)
    {
        if (m_SeasonButton == go)
            return;
    }

    /// <summary>
    /// Fills Info1 with the season and Info3 with the grade text. Grades 1 to 5 read the reward row
    /// at btGrade + 4 and format its Min value: grade 1 reads row 5 and grade 5 reads row 9. A
    /// grade of 0 or 6 and above uses a fixed string instead.
    /// </summary>
    public void SetBattleModeGrade(byte btGrade, int Season)
    {
        Info1.text = String.Format(BCommonStringTBL.GetStringG(1060252), Season);

        string GradeStr;

        if (btGrade > 0 && btGrade < 6)
        {
            BBattleModeRewardTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_REWARD_TBL) as BBattleModeRewardTBL;
            BBattleModeRewardTBL.RankRewardData rankRewardData = tbl.GetRankRewardData(btGrade - 1 + 5);
            GradeStr = String.Format(BCommonStringTBL.GetStringG(1060293), rankRewardData.Min);
        }
        else
        {
            GradeStr = BCommonStringTBL.GetStringG(1060302);
        }


        Info3.text = BCommonStringTBL.GetStringG(1060251) + " : " + GradeStr;


    }


    /// <summary>
    /// Formats day, hour and minute into Info2 with a pattern from the string table.
    /// </summary>
    public void SetBattleModeRankingClearTime(int day, int hour, int min)
    {
        String Text = String.Format(BCommonStringTBL.GetStringG(1060250), day, hour, min);
        Info2.text = Text;
    }

    /// <summary>
    /// Runs the whole widget lookup and setup, and always reports success.
    /// </summary>
    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        AttachUI();
        return true;
    }

    public override void Destroy()
    { }

    /// <summary>
    /// Handles no UI function and reports every call as handled.
    /// </summary>
    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {




        return true;
    }



    public override void Update()
    {

        // After more than 5 seconds the carousel moves one image. At the last child it instead
        // resets the panel clip offset and position to their start and recenters on index 1, the
        // image after the copy of the first. With four children the index goes 0, 1, 2, 3 and then
        // wraps to 1.
        if (BannerTime > 5)
        {
            if (BannerGrid.index >= _BannerGrid.transform.childCount - 1)
            {
                BannerPanel.clipRange = new Vector4(0, BannerPanel.clipRange.y, BannerPanel.clipRange.z, BannerPanel.clipRange.w);
                BannerPanel.transform.localPosition = new Vector3(BannerSourePos, BannerPanel.transform.localPosition.y, BannerPanel.transform.localPosition.z);
                BannerGrid.RecenterByIndex(1);
                BannerTime = 0;
            }
            else
            {
                BannerGrid.RecenterByIndex(BannerGrid.index + 1);
                BannerTime = 0;
            }
        }


        // Time is added after the check, so the frame that moves the carousel starts the next
        // count at this frame's delta rather than at zero.
        BannerTime += Time.deltaTime;

    }
}
