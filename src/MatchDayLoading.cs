/*
 * Runs the pre-game loading screen, which shows both teams' names, logos, four ability gauges, and
 * large and small starting-pitcher cards. Awake caches the child widgets and hooks OnShowCard to
 * an animation callback. OnEnter uses IsMyHomeGround to decide whether the player's team is home
 * or away and passes both UIDs to SetTeam. SetTeam fills both sides and hides the large cards
 * until the animation calls OnShowCard.
 */
using UnityEngine;

public class MatchDayLoading : MonoBehaviour
{
    public UILabel AwayName;
    public UILabel HomeName;
    public UITexture AwayLogo;
    public UITexture HomeLogo;
 
    /// <summary>
    /// Four gauges per side, found as Away1 to Away4 and Home1 to Home4, so index ii matches the
    /// name number ii + 1.
    /// </summary>
    private UISlider[] m_AwayTeamInfo = new UISlider[4];
    private UISlider[] m_HomeTeamInfo = new UISlider[4];

    private PlayerCardBtn_s m_HomeCard;
    private PlayerCardBtn_s m_AwayCard;

    private PlayerCardDisplay m_HomeCardL;
    private PlayerCardDisplay m_AwayCardL;
     
 
	public void Awake () 
    {
        Transform parent = transform.Find("AwayTeamInfoGroup");

        AwayName = parent.Find("AwayName")          .GetComponent<UILabel>();
        AwayLogo = parent.Find("AwayLogo")          .GetComponent<UITexture>();
        m_AwayCardL = parent.Find("AwayCard_L")     .GetComponent<PlayerCardDisplay>();
        m_AwayCard = parent.FindChild("AwayCard_s") .GetComponent<PlayerCardBtn_s>();

        parent = transform.Find("HomeTeamInfoGroup");

        HomeName = parent.Find("HomeName")          .GetComponent<UILabel>();
        HomeLogo = parent.Find("HomeLogo")          .GetComponent<UITexture>();
        m_HomeCardL = parent.Find("HomeCard_L")     .GetComponent<PlayerCardDisplay>();
        m_HomeCard = parent.FindChild("HomeCard_s") .GetComponent<PlayerCardBtn_s>();
        

        parent = transform.Find("TeamGauge");

        for (int ii = 0; ii < 4; ii++)
        {
            m_AwayTeamInfo[ii] = parent.Find("Away"+ (ii + 1)) .GetComponent<UISlider>();
            m_HomeTeamInfo[ii] = parent.Find("Home" + (ii + 1)).GetComponent<UISlider>();
        }

        // Assigning the callback replaces any handler already set on onShowCard.
        GameObject.Find("MLB14_Eff_A_Starting_A_1").GetComponent<AnimationCallBack>().onShowCard
            = OnShowCard;

	}

    public void OnEnter()
    {
        this.gameObject.SetActive(true);

        if (GlobalData.IsMyHomeGround())
        {
            SetTeam(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, (uint)Singlton<MatchDayManager>.I.AITeam);
        }
        else
        {
            SetTeam((uint)Singlton<MatchDayManager>.I.AITeam, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
        }
    }

    public void OnShowCard()
    {
        m_HomeCardL.SetActive(true);
        m_AwayCardL.SetActive(true);
    }

    /// <summary>
    /// Team UIDs are cast to byte for the table lookups, so only the low 8 bits are used; for
    /// example, UID 300 looks up team 44.
    /// </summary>
    private void SetTeam(uint HomeUID, uint AwayUID)
    {
        HomeLogo.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + TeamIDTBL.GetIcon((byte)HomeUID, TEAM_ICON.SIZE_256x256),
                                                                            "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)HomeUID, TEAM_ICON.SIZE_256x256), false) as Texture;
        AwayLogo.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + TeamIDTBL.GetIcon((byte)AwayUID, TEAM_ICON.SIZE_256x256),
                                                                            "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)AwayUID, TEAM_ICON.SIZE_256x256), false) as Texture;

        HomeName.text = TeamIDTBL.GetInitial((byte)HomeUID);
        AwayName.text = TeamIDTBL.GetInitial((byte)AwayUID);

        // The side whose UID matches the player's team gets the stored m_MyTeamRate values, and
        // the other side's values are computed by SetAwayTeamRate. Both starting pitchers are
        // chosen by MatchDayManager.rot: the player's from the card manager and the opponent's
        // from m_StartingPitcherList[rot].
        if (HomeUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            for (int ii = 0; ii < 4; ii++)
            {
                // Dividing by 100 maps an ability to the slider's 0 to 1 range; for example, 75
                // becomes 0.75.
                m_HomeTeamInfo[ii].value = (float)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[ii] / 100.0f;
            }
            SetAwayTeamRate(false,AwayUID);

            PlayerCard homeCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherCard(Singlton<MatchDayManager>.I.rot);
            m_HomeCardL.DisplayPlayerCard(homeCard, PLAYERCARD_L_BACKTYPE.POSITION);
            m_AwayCardL.DisplayPlayerCard(Singlton<MatchDayManager>.I.m_StartingPitcherList[Singlton<MatchDayManager>.I.rot], PLAYERCARD_L_BACKTYPE.POSITION);

            m_HomeCard.m_card.DisplayPlayerCard(homeCard, false);
            m_AwayCard.m_card.DisplayPlayerCard(Singlton<MatchDayManager>.I.m_StartingPitcherList[Singlton<MatchDayManager>.I.rot], false);
        }
        else
        {
            for (int ii = 0; ii < 4; ii++)
            {
                m_AwayTeamInfo[ii].value = (float)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.m_TeamAbility[ii] / 100.0f;
            }
            // Passes true so the computed opponent rates go onto the home gauges.
            SetAwayTeamRate(true, HomeUID);
            PlayerCard AwayCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherCard(Singlton<MatchDayManager>.I.rot);
            m_AwayCardL.DisplayPlayerCard(AwayCard, PLAYERCARD_L_BACKTYPE.POSITION);
            m_HomeCardL.DisplayPlayerCard(Singlton<MatchDayManager>.I.m_StartingPitcherList[Singlton<MatchDayManager>.I.rot], PLAYERCARD_L_BACKTYPE.POSITION);

            m_AwayCard.m_card.DisplayPlayerCard(AwayCard, false);
            m_HomeCard.m_card.DisplayPlayerCard(Singlton<MatchDayManager>.I.m_StartingPitcherList[Singlton<MatchDayManager>.I.rot], false);
        }

        // The large cards start hidden here, and OnShowCard reveals them when the start animation
        // reaches its callback.
        m_HomeCardL.SetActive(false);
        m_AwayCardL.SetActive(false);

    }

    /// <summary>
    /// Calculates the given team's rate with Utility.CalcTeamRate. It writes to the home gauges
    /// when bHome is true and to the away gauges otherwise, whatever the method's name suggests.
    /// </summary>
    private void SetAwayTeamRate(bool bHome, uint uID)
    {
        TeamRate Rate = new TeamRate();

        Utility.CalcTeamRate((byte)uID, Rate);
        if (Rate == null) return;

        if (bHome == true)
        {
            for (int ii = 0; ii < 4; ++ii)
                m_HomeTeamInfo[ii].value = (float)Rate.m_TeamAbility[ii] / 100.0f;
        }
        else
        {
            for (int ii = 0; ii < 4; ++ii)
                m_AwayTeamInfo[ii].value = (float)Rate.m_TeamAbility[ii] / 100.0f;
        }
    }
}
