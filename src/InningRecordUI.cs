/*
 * Fills the inning-record panel of the match-day result screen. Awake binds ten record rows, a
 * team-name row and three point labels from the scene by object name. SetData later writes both
 * teams' values per record, sums the per-record points, adds a win or lose bonus, and stores and
 * returns the grand total. Awake must run before SetData or SetTeamName, because those methods
 * only write to labels that Awake found.
 */
using UnityEngine;


public class InningRecordUI : MonoBehaviour
{
    /// <summary>
    /// Ten rows, one per record index. Index i is also cast to MATCHDAYRECORD when its point is
    /// looked up, so the row order must match that enum's order.
    /// </summary>
    private InningInfo[] Info = new InningInfo[10];
    private InningInfo Name = new InningInfo();
    private UILabel WinLosePoint;
    private UILabel Recordpoint;
    private UILabel CompletePoint;

    public void Awake()
    {
        // Info
        for (int i = 0; i < Info.Length; ++i)
        {
            Info[i] = new InningInfo();
            // Each row binds to a scene object named Info0 through Info9. If an object is missing,
            // Find returns null and reading its transform throws.
            Info[i].Init(GameObject.Find("Info" + i).transform);
        }

        Info[0].Title.text = BCommonStringTBL.GetStringG(1015030);
        Info[1].Title.text = BCommonStringTBL.GetStringG(1170013);
        Info[2].Title.text = BCommonStringTBL.GetStringG(1014031);
        Info[3].Title.text = BCommonStringTBL.GetStringG(1014032);
        Info[4].Title.text = BCommonStringTBL.GetStringG(1014029);
        Info[5].Title.text = BCommonStringTBL.GetStringG(1014033);
        Info[6].Title.text = BCommonStringTBL.GetStringG(1009072);
        Info[7].Title.text = BCommonStringTBL.GetStringG(1009071);
        Info[8].Title.text = BCommonStringTBL.GetStringG(1014046);
        Info[9].Title.text = BCommonStringTBL.GetStringG(1014047);

        //Title
        Name.Init(GameObject.Find("InningRecordGroup_Name").transform);

        Transform pointTr = GameObject.Find("resultpoint").transform;
        WinLosePoint = pointTr.Find("Point").GetComponent<UILabel>();
        Recordpoint = pointTr.Find("Recordpoint").GetComponent<UILabel>();

        pointTr = GameObject.Find("Completepoint").transform;
        CompletePoint = pointTr.Find("Point").GetComponent<UILabel>();
    }

    public int SetData()
    {
        // Runs before the loop reads MyteamRecord, OtherteamRecord and GetPoint.
        MatchDayManager.CaculateGameRecord();
        int totalPoint = 0;
        for (int i = 0; i < Info.Length; ++i)
        {
            // When bAway is true, the opponent's value fills the Home column and the player's team
            // fills Away; otherwise the reverse.
            if (Singlton<MatchDayManager>.I.bAway == true)
            {
                Info[i].Home.text = Singlton<MatchDayManager>.I.OtherteamRecord[i].ToString();
                Info[i].Away.text = Singlton<MatchDayManager>.I.MyteamRecord[i].ToString();

            }
            else
            {
                Info[i].Home.text = Singlton<MatchDayManager>.I.MyteamRecord[i].ToString();
                Info[i].Away.text = Singlton<MatchDayManager>.I.OtherteamRecord[i].ToString();
            }


            int point = MatchDayManager.GetPoint((MATCHDAYRECORD)i);
            Info[i].TotalPoint.text = point.ToString();
            totalPoint += point;
        }
        // The win and lose bonus pair is chosen by AIteamRate.
        MatchDay_ResultPointInfo resultInfo = MatchDayResultPointTBL.GetResultPointInfo(Singlton<MatchDayManager>.I.AIteamRate);
        int resultPoint = 0;
        // Win or loss is decided only by comparing index 0 of the two record arrays, and a tie
        // takes LosePoint. For example, 5 against 3 gives WinPoint, while 3 against 3 gives
        // LosePoint.
        if (Singlton<MatchDayManager>.I.MyteamRecord[0] > Singlton<MatchDayManager>.I.OtherteamRecord[0])
        {
            resultPoint = resultInfo.WinPoint; 
        }
        else
        {
            resultPoint = resultInfo.LosePoint;
        }
        this.WinLosePoint.text = resultPoint.ToString() + " POINT";
        Recordpoint.text = totalPoint.ToString() + " POINT";
        CompletePoint.text = (totalPoint + resultPoint).ToString() + " POINT";

        // Record points of 120 plus a WinPoint of 50 show 50, 120 and 170 POINT. The caller keeps
        // the returned 170 as its daily-mission point.
        MatchDayManager.SetTotalPoint(totalPoint + resultPoint);
        return totalPoint + resultPoint;
    }

    /// <summary>
    /// Writes only the name row bound in Awake, with the home initial passed first.
    /// </summary>
    public void SetTeamName(string home, string away)
    {
        Name.Home.text = home;
        Name.Away.text = away;
    }

}
