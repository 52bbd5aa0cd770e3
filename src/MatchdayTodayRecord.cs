/*
 * Fills the today-record panel. SetData places the player's team and the AI team on the home or
 * away logo according to MatchDayManager's bAway, and shows both team rates. It then adds ten
 * comparison rows to the grid. Awake finds the widgets by scene-wide names, so those names must be
 * unique in the scene.
 */
using UnityEngine;

public class MatchdayTodayRecord : MonoBehaviour
{
    UISprite HomeTeamLogo;	//HomeTeamIcon
    UISprite AwayTeamLogo;	//AwayTeamIcon
    UILabel HomeTeamRate;	//HomeTeamRateLabel
    UILabel AwayTeamRate;	//AwayTeamRateLabel
    UIGrid RankingList_Grid;	//RankingList_Grid

    public void Awake()
    {
        AwayTeamLogo = GameObject.Find("AwayTeamLogo").GetComponent<UISprite>();
        HomeTeamLogo = GameObject.Find("HomeTeamLogo").GetComponent<UISprite>();
        AwayTeamRate = AwayTeamLogo.transform.Find("TeamRate").GetComponent<UILabel>();
        HomeTeamRate = HomeTeamLogo.transform.Find("TeamRate").GetComponent<UILabel>();
        RankingList_Grid = GameObject.Find("TodayRankingList_Grid").GetComponent<UIGrid>();
    }
    public void Start()
    {
    }


    public void SetData()
    {
        // When bAway is true, the player's team takes the away slots and the AI team the home
        // slots; the else branch mirrors this.
        if (Singlton<MatchDayManager>.I.bAway)
        {
            AwayTeamLogo.spriteName = TeamIDTBL.GetIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_70x70);
            HomeTeamLogo.spriteName = TeamIDTBL.GetIcon((byte)Singlton<MatchDayManager>.I.AITeam, TEAM_ICON.SIZE_70x70);
            // The player's rate is the average from m_MyTeamRate, truncated to an int.
            AwayTeamRate.text = ((int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg()).ToString();
            // A positive RecordAITeamRate is shown; zero or a negative value falls back to
            // AIteamRate.
            if (Singlton<MatchDayManager>.I.RecordAITeamRate > 0)
            {
                HomeTeamRate.text = Singlton<MatchDayManager>.I.RecordAITeamRate.ToString();
            }
            else
            {
                HomeTeamRate.text = Singlton<MatchDayManager>.I.AIteamRate.ToString();
            }
        }
        else
        {
            HomeTeamLogo.spriteName = TeamIDTBL.GetIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_70x70);
            AwayTeamLogo.spriteName = TeamIDTBL.GetIcon((byte)Singlton<MatchDayManager>.I.AITeam, TEAM_ICON.SIZE_70x70);
            HomeTeamRate.text = ((int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg()).ToString();
            if (Singlton<MatchDayManager>.I.RecordAITeamRate > 0)
            {
                AwayTeamRate.text = Singlton<MatchDayManager>.I.RecordAITeamRate.ToString();
            }
            else
            {
                AwayTeamRate.text = Singlton<MatchDayManager>.I.AIteamRate.ToString();
            }
        }

        // Each call creates ten new rows under the grid. Row i pairs the player's and the other
        // team's record i with the label for MATCHDAYRECORD value i. The player's value is always
        // passed as the row's home text, whatever bAway is.
        for (int i = 0; i < 10; i++)
        {
            MatchDayTodayRecordListItem part = ICreate.Create<MatchDayTodayRecordListItem>("Anchor", "UI/Matchday/TodayRecordListItem");
            part.transform.parent = RankingList_Grid.transform;
            part.SetData(Singlton<MatchDayManager>.I.MyteamTopRecord[i].ToString(),
                        Singlton<MatchDayManager>.I.OtherteamTopRecord[i].ToString(),
                        MatchDayManager.GetMatchdayRecordString((MATCHDAYRECORD)i));
        }
        // Asks the grid to lay out the newly parented rows.
        RankingList_Grid.repositionNow = true;
    }
}
