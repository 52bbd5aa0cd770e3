/*
 * Shows a popup that lists the nine starting batters of the away and home teams. Initialize
 * creates nine list items per side from a prefab under each grid and hides the popup. OnEnter
 * shows the popup and fills each row with batting order, two-digit year, name and position from
 * the team table, and the OK button hides it again.
 */
using UnityEngine;

class FsModeLineUpUI {

	GameObject m_Top;
		
	GameObject LineUpAwayList; 
	GameObject LineUpHomeList; 

	GameObject[] AwayList = new GameObject[9];
	GameObject[] HomeList = new GameObject[9];
	public void Initialize()
	{
		m_Top = GameObject.Find("LineUpScene");

		LineUpAwayList = GameObject.Find("LineUp_AwayList_Grid");
		LineUpHomeList = GameObject.Find("LineUp_HomeList_Grid");

		for(int i=0;i<9;++i)
		{
			AwayList[i] = Object.Instantiate(Resources.Load("UI/MLB/FriendShip/LineUp_listItem")) as GameObject;
			AwayList[i].transform.parent = LineUpAwayList.transform;
		}

		for(int i=0;i<9;++i)
		{
			HomeList[i] = Object.Instantiate(Resources.Load("UI/MLB/FriendShip/LineUp_listItem")) as GameObject;
			HomeList[i].transform.parent = LineUpHomeList.transform;
		}

		LineUpAwayList.GetComponent<UIGrid>().repositionNow = true;
		LineUpHomeList.GetComponent<UIGrid>().repositionNow = true;

		GameObject.Find("LineUpOkBtn").GetComponent<UIImageButton>().onClick = OnOkBtn;
		m_Top.SetActive(false);
		
	}

	public void OnEnter(int HomeTeamUID, int AwayTeamUID)
	{
		m_Top.SetActive(true);

		BTeamTBL TeamTbl	= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
		BTeam	AwayTeam;

		// If the away team is missing, the popup stays open with its old rows; if only the home
		// team is missing, the away rows refresh and the home rows keep their old values.
		if( !TeamTbl.FindFromTBL( (uint)AwayTeamUID, out AwayTeam) ) {
			return;
		}
		for(int i=0;i<9;i++)
		{
			BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
			info.initialize(AwayTeam.m_StartingBatterLineUp[i]);

			// The year is cut to its last two digits, so 1998 shows as 98.
			SetLineUpBatterInfo(AwayList[i],i,info.GetKind(),info.GetGrade(),info.GetYear()%100,info.GetName(),Utility.GetDefPositionString(AwayTeam.m_BatterPosition[i]));
		}


		// The same local variable is reused, now holding the home team.
		if( !TeamTbl.FindFromTBL( (uint)HomeTeamUID, out AwayTeam) ) {
			return;
		}

		for(int i=0;i<9;i++)
		{
			BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
			info.initialize(AwayTeam.m_StartingBatterLineUp[i]);

			SetLineUpBatterInfo(HomeList[i],i,info.GetKind(),info.GetGrade(),info.GetYear()%100,info.GetName(),Utility.GetDefPositionString(AwayTeam.m_BatterPosition[i]));
		}

		}

	public void OnOkBtn(GameObject go)
	{
		m_Top.SetActive(false);
	}

	public void SetLineUpBatterInfo(GameObject go, int order, uint kind, uint grade, int year, string name, string position )
	{
		// The order is the zero-based loop index, so the first batter is labelled 0.
		go.transform.Find("Index").GetComponent<UILabel>().text = order.ToString();
		go.transform.Find("Name").GetComponent<UILabel>().text = year.ToString()+" "+name;
		go.transform.Find("Position").GetComponent<UILabel>().text = position;
	}

}
