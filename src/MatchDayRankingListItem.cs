/*
 * Represents one row of the ranking list. SetData shows the logos, name, rate, points and rank,
 * and stores the values and click delegate that OnLineUp needs. OnLineUp copies the row into
 * MatchDayManager's other-team fields and then calls the delegate with the game index.
 */
using UnityEngine;

public class MatchDayRankingListItem : MonoBehaviour
{
    private int TeamID;
    private int Teampoint;
    private int Rank;
    private byte OtherTeamUID;
    private UISprite UserTeamLogoSprite;
    private UISprite OtherTeamLogoSprite;
    private UILabel UserTeamName;
    private UILabel UserTeamRate;
    private UILabel Point;
    private UILabel Ranking; 

    private IntDelegate LineUpClick;


    // Use this for initialization
    public void Awake()
    {
        UserTeamLogoSprite = transform.Find("Userteam").GetComponent<UISprite>();
        OtherTeamLogoSprite = transform.Find("Otherteam").GetComponent<UISprite>();

        UserTeamName = transform.Find("UserTeamName").GetComponent<UILabel>();
        UserTeamRate = transform.Find("UserTeamRate").GetComponent<UILabel>();
        Point = transform.Find("Point").GetComponent<UILabel>();
        Ranking = transform.Find("Ranking").GetComponent<UILabel>();    
	}
	
    public void SetData(int GameIndex, byte userTeamID,byte OtherTeamID, string TeamName, int TeamRate, int point, int ranking,IntDelegate del)
    {
        TeamID = GameIndex; 
       
        UserTeamLogoSprite.spriteName = TeamIDTBL.GetIcon(userTeamID, TEAM_ICON.SIZE_76x33);
        OtherTeamLogoSprite.spriteName = TeamIDTBL.GetIcon(OtherTeamID, TEAM_ICON.SIZE_76x33);

        UserTeamName.text = TeamName;
        UserTeamRate.text = TeamRate.ToString();
        Point.text = point.ToString();
        // A rank of zero or less is shown as "-".
        if (ranking <= 0)
            Ranking.text = "-";
        else
            Ranking.text = ranking.ToString();


        LineUpClick = del;

        Teampoint = point;
        Rank = ranking;

        // Stores the userTeamID argument, not OtherTeamID, so OnLineUp hands the row's own team on
        // to MatchDayManager.OtherTeamUID.
        OtherTeamUID = userTeamID;

    }

    /// <summary>
    /// The manager fields are set before the delegate runs so that its handler can read them. The
    /// delegate is only set by SetData, so SetData must come first.
    /// </summary>
    public void OnLineUp()
    {
        Singlton<MatchDayManager>.I.OtherTeamName = UserTeamName.text;
        Singlton<MatchDayManager>.I.OtherPoint = Teampoint;
        Singlton<MatchDayManager>.I.OtherRank = Rank;
        Singlton<MatchDayManager>.I.OtherTeamUID = OtherTeamUID;
        LineUpClick(this.TeamID);
    }
}
