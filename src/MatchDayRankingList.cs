/*
 * Runs the paged ranking list. AddList adds rows to the grid, and UpdateMyteam fills the fixed row
 * for the player's own team. Dragging to the bottom of the panel sends one request for the next
 * page to the scene manager. Reposition lays out the grid and allows the next request, so it
 * should be called once the requested rows have been added.
 */
using UnityEngine;

public class MatchDayRankingList : MonoBehaviour
{
    /// <summary>
    /// Increments before each request, so the first request made by scrolling asks for page 2.
    /// </summary>
    private int page = 1;

    private UIGrid RankingGrid;
    private UIDraggablePanel DragPanel;

    MatchDayRankingListItem  myTeam;
    MatchDaySceneUI m_Parent;

    /// <summary>
    /// Stays false from a page request until Reposition runs, so repeated end-of-list events do not
    /// send duplicate requests.
    /// </summary>
    private bool bUpdate = true;
	// Use this for initialization
	public void Awake () 
    {
        RankingGrid = GameObject.Find("RankingList_Grid").GetComponent<UIGrid>();
        myTeam = GameObject.Find("MatchDayMyRankListItem").GetComponent<MatchDayRankingListItem>();
        m_Parent = GameObject.Find("MainPanel").GetComponent<MatchDaySceneUI>();
        DragPanel = GameObject.Find("RankingList").GetComponent<UIDraggablePanel>();

        DragPanel.OnItemListEnd = OnDragToLimit;
        DragPanel.OnlyBottomEndCheck = true;
	}
	
	public void UpdateMyteam()
    {
        // The own-team row uses -1 as its game index, so its line-up click calls m_Parent.OnLineUp
        // with -1.
        myTeam.SetData( 
                        -1,
                        GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID,
                        (byte)Singlton<MatchDayManager>.I.AITeam,
                       GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName,
                        (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg(),
                        Singlton<MatchDayManager>.I.point,
                        Singlton<MatchDayManager>.I.rank,
                        m_Parent.OnLineUp);

    }

    public void AddList(int GameIndex, byte userTeamID, byte OtherTeamID, string TeamName, int TeamRate, int point, int ranking,IntDelegate del)
    {
        // The new row is parented to the grid object but is not laid out until Reposition sets
        // repositionNow.
        MatchDayRankingListItem item = ICreate.Create<MatchDayRankingListItem>(RankingGrid.gameObject, "UI/Matchday/MatchDayRankListItem");
        item.SetData(GameIndex, userTeamID, OtherTeamID, TeamName, TeamRate, point, ranking,del);
    }

    public void OnDragToLimit()
    {
        if (bUpdate == true)
        {
            bUpdate = false;
            page++;
            MatchDaySceneManager pManager = (MatchDaySceneManager)GlobalData.GetGameManager();
            
            pManager._NOTIFY_RANKINGLIST(page);
            Debug.LogError("Send RankingList");
        }
    }

    public void Reposition()
    {
        RankingGrid.repositionNow = true;
        bUpdate = true;
    }
}
