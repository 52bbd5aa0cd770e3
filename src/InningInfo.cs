/*
 * Holds the Title, Away, Home and Point child labels of a transform, found by child name when Init
 * runs.
 */
using UnityEngine;

public class InningInfo
{
	public UILabel Title;
	public UILabel Away;
	public UILabel Home;
	public UILabel TotalPoint;
	
	public InningInfo()
	{
	}
	
	public void Init(Transform tr)
	{
		Away = tr.Find("Away").GetComponent<UILabel>();
		Title = tr.Find("Title").GetComponent<UILabel>();
		Home = tr.Find("Home").GetComponent<UILabel>();
		TotalPoint = tr.Find("Point").GetComponent<UILabel>();
	}
}
