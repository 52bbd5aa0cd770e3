/*
 * Plain data for one ranking entry: its rank, game index, both team UIDs, team rating, match-day
 * points and team name.
 */
using UnityEngine;

public class RankingListItem
{
    public int nRanking;      
    public int nGameIndex;
    public int myTeamUID;
    public int EnemyTeamUID;
    public int TeamRatingValue;
    public int matchDayPoint;
    public string TeamName;
}
