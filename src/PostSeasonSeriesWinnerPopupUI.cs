/*
 * Builds and shows the popup for winning a post-season series by instantiating a prefab from
 * Resources under the scene's "Anchor" object. Title and description strings are picked by the
 * series that was won. The reward row is looked up from the current league season, league type and
 * stored series type, and that row's item fills the reward icon, name and count. The close button
 * only deactivates the popup.
 */
using UnityEngine;

public class PostSeasonSeriesWinnerPopupUI
{
    /// <summary>
    /// Root of the instantiated popup, set by AttachUI and hidden by OnCloseButton; it is null
    /// until Initialize has run.
    /// </summary>
    GameObject m_Group;

	void Start ()
    {
	
	}

    /// <summary>
    /// Entry point. Each call instantiates a new popup and overwrites m_Group with it.
    /// </summary>
    public void Initialize(POST_SEASON_MATCH winSeries)
    {
        AttachUI( winSeries );
    }

    void AttachUI(POST_SEASON_MATCH winSeries)
    {
        BCommonStringTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;

        m_Group = Object.Instantiate(Resources.Load("UI/MLB/PostSeasonSeriesWinnerPopup")) as GameObject;
        // Parenting to "Anchor" and then resetting localScale to one keeps the prefab at its
        // authored size under that anchor's transform.
        m_Group.transform.parent = GameObject.Find("Anchor").transform;
        m_Group.transform.localScale = Vector3.one;

        // 확인버튼.
        UIImageButton button = m_Group.transform.FindChild("CloseButton").GetComponent<UIImageButton>();
        button.Text = table.GetString( 220340 );
        button.onClick = OnCloseButton;

        // 시리즈 아이콘
        UISprite sprite = GameObject.Find("SeriesIcon").GetComponent<UISprite>();
        // The sprite came from a scene-wide GameObject.Find, not from the popup's children, so
        // this sets the first active object named "SeriesIcon".
        sprite.spriteName = Utility.GetPSSeriesIcon(winSeries);

        // 타이틀, 내용 셋팅.
        switch( winSeries )
        {
        case POST_SEASON_MATCH.ePSM_AL_WC:
            m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = table.GetString(1060375);
            // The description is the shared lead string and a series-specific string joined by a
            // space, then a shared closing string on a second line.
            m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Format("{0} {1}\n{2}", table.GetString(1011010), table.GetString(1060377), table.GetString(1009100));
            break;
        case POST_SEASON_MATCH.ePSM_NL_WC:
            m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = table.GetString(1060376);
            m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Format("{0} {1}\n{2}", table.GetString(1011010), table.GetString(1060378), table.GetString(1009100));
            break;
        // Both division-series values of a league share one title and description. Enum values not
        // listed leave Title and Desc as the prefab has them.
        case POST_SEASON_MATCH.ePSM_AL_DS1:
        case POST_SEASON_MATCH.ePSM_AL_DS2:
            m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = table.GetString(1011008);
            m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Format("{0} {1}\n{2}", table.GetString(1011010), table.GetString(1011011), table.GetString(1009100));
            break;
        case POST_SEASON_MATCH.ePSM_NL_DS1:
        case POST_SEASON_MATCH.ePSM_NL_DS2:
            m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = table.GetString(1011007);
            m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Format("{0} {1}\n{2}", table.GetString(1011010), table.GetString(1011013), table.GetString(1009100));
            break;
        case POST_SEASON_MATCH.ePSM_AL_CS:
            m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = table.GetString(1011012);
            m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Format("{0} {1}\n{2}", table.GetString(1011010), table.GetString(1011029), table.GetString(1009100));
            break;
        case POST_SEASON_MATCH.ePSM_NL_CS:
            m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = table.GetString(1011014);
            m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Format("{0} {1}\n{2}", table.GetString(1011010), table.GetString(1011029), table.GetString(1009100));
            break;
        case POST_SEASON_MATCH.ePSM_WS:
            m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = table.GetString(1011016);
            m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = string.Format("{0} {1}\n{2}", table.GetString(1011010), table.GetString(1011017), table.GetString(1009100));
            break;
        }

        // 보상아이템 아이콘.
        BLeagueSeasonResult result = null;
        BLeaguePostSeasonResultTBL resultTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL ) as BLeaguePostSeasonResultTBL;
        // 시즌
        byte season = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason;
        // When every season is complete, the reward lookup uses the fixed season key 5 instead of
        // the stored season.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.IsAllSeasonComplete())
            season = 5;
        byte league = (byte)GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueType;
        // 시리즈
        byte series = (byte)((int)GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_seriesType - 2);
        // The series key is the stored series type minus two, so a type of 5 looks up series 3.
        // The byte cast wraps for types below 2, for example 1 becomes 255.
        if( !resultTbl.FindFromTBL(season, league, series, out result ) )
        {
            string str = string.Format("PostSeasonSeriesWinnerPopupUI AttachUI not find season = {0} type = {1}, series = {2}", season, league, series);
            Debug.LogError(str);
            // On a failed lookup the popup stays visible with its title and text set, but the
            // reward fields keep the prefab's defaults.
            return;
        }

        BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;
        ItemInfo item = null;
        if (!itemTbl.FindFromTBL( result.m_RewardItemUID, out item))
        {
            Debug.LogError("PostSeasonSeriesWinnerPopupUI AttachUI BItemTBL ID not Exist!! ID : " + result.m_RewardItemUID);
            return;
        }

        m_Group.transform.FindChild("RewardItemIcon").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture( item );
        m_Group.transform.FindChild("RewardItemName").GetComponent<UILabel>().text = table.GetString( item.ItemNameIndex );
        // Count is shown with an "x" prefix, for example a count of 3 reads "x3".
        m_Group.transform.FindChild("RewardItemCount").GetComponent<UILabel>().text = "x" + result.m_RewardItemCount.ToString();
    }

    void OnCloseButton(GameObject go)
    {
        // The popup is only deactivated, not destroyed, so the instance stays in the scene under
        // "Anchor".
        m_Group.SetActive( false );
    }

	void Update ()
    {
	
	}
}
