/*
 * One row of the today-record grid: Awake caches the Home, Away and Title labels, and SetData
 * fills them from three strings given in home, away, title order.
 */
using UnityEngine;
 
public class MatchDayTodayRecordListItem : MonoBehaviour
{
	UILabel		Away;	//AwayTeamRecordLabel
	UILabel		Home;	//HomeTeamRecordLabel
	UILabel		Title;	//RecordLabel
 
	public void Awake()
	{
		Away = transform.Find("Away").GetComponent<UILabel>();
		Home = transform.Find("Home").GetComponent<UILabel>();
		Title = transform.Find("Title").GetComponent<UILabel>();
	}
	public void SetData(string home, string away, string title)
	{
		Away.text = away;
		Home.text = home;
		Title.text = title;
	}
}
