/*
 * Binds one award-winner panel in the scene and fills it from a PlayerAwardRecord. AttachUI must
 * run first. It finds the panel root by name and caches the team label, award mark, league
 * background sprite and seven title/value label pairs. It also instantiates a large player card
 * under the CardPos child. SetPlayerAwardInfo then looks up the team, shows the card and writes
 * either pitching or batting stats into the seven pairs, while SetSeriesType only swaps the
 * background sprite.
 */
using UnityEngine;

public class AwardPlayer
{
	public GameObject m_Root;
	public UILabel m_TeamName;
	public GameObject m_AwardMark;	
	public UISprite m_SeriesBG;
	
	public UILabel[] m_RecordTitle;
	public UILabel[] m_RecordValue;
	
	public PlayerCardDisplay m_PlayerCard;
	
	public void AttachUI(string name)
	{
		// GameObject.Find searches the whole scene by name, so the panel must already exist and be
		// active before this runs, and each later FindChild assumes its named child exists under
		// it.
		m_Root = GameObject.Find(name);
		
		m_TeamName = m_Root.transform.FindChild("TeamName").GetComponent<UILabel>();
		m_AwardMark = m_Root.transform.FindChild("AwardMark").gameObject;
		m_SeriesBG = m_Root.transform.FindChild("SeriesBG").GetComponent<UISprite>();
		
		// Both arrays hold exactly seven entries, one per stat row written by SetPlayerAwardInfo
		// for either a pitcher or a batter.
		m_RecordTitle = new UILabel[7];
		m_RecordValue = new UILabel[7];
		
		for(int i = 0; i < 7; ++i)
		{
			// Child names are one-based: index 0 maps to Record1 and index 6 to Record7.
			GameObject go = m_Root.transform.FindChild("Record"+(i+1)).gameObject;
			m_RecordTitle[i] = go.transform.FindChild("Title").GetComponent<UILabel>();
			m_RecordValue[i] = go.transform.FindChild("Value").GetComponent<UILabel>();
		}
		
		m_PlayerCard  = ((GameObject)Object.Instantiate(Resources.Load("UI/CYVERA/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
        // The card starts hidden and is shown only once SetPlayerAwardInfo has data for it.
        m_PlayerCard.SetActive(false);
        // World position is copied before reparenting, and localScale is reset to one afterwards,
        // so the card sits at CardPos and takes its scale.
        m_PlayerCard.m_RootObj.transform.position = m_Root.transform.FindChild("CardPos").transform.position;
		m_PlayerCard.m_RootObj.transform.parent = m_Root.transform.FindChild("CardPos").transform;
		m_PlayerCard.m_RootObj.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Labels and card are written on info, while the award mark is this instance's own; callers
	/// pass the same instance as info. An unknown team UID logs an error and returns before any
	/// label changes, so earlier content stays shown.
	/// </summary>
	public void SetPlayerAwardInfo(AwardPlayer info, PlayerAwardRecord rc)
	{
		TeamIDTBL kTeamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID kTeamID = null;
		
		if(!kTeamIDTBL.FindFromTBL(rc.m_teamUID, out kTeamID)) 
		{ 
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + rc.m_teamUID);  
			return; 
		}
		
		info.m_TeamName.text = kTeamID.m_FullName;
		
		// The award mark is shown only when the winner's team UID equals the local player's own
		// team UID.
		bool bMe = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == rc.m_teamUID;
		
		m_AwardMark.SetActive(bMe);
		
		
		BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
    	cardInfo.initialize(rc.m_cardID);
		
        info.m_PlayerCard.SetActive(true);
        info.m_PlayerCard.SetTurnLock(true);
        info.m_PlayerCard.DisplayPlayerCard(cardInfo, rc.m_teamUID);
		
		
		//투수와 타자 따로 처리한다.
		if(cardInfo.IsPitcher())
		{
			// Pitcher titles come from string IDs 1012066 to 1012072 in order, each matched to the
			// value row of the same index below.
			info.m_RecordTitle[0].text = BCommonStringTBL.GetStringG(1012066);
			info.m_RecordTitle[1].text = BCommonStringTBL.GetStringG(1012067);
			info.m_RecordTitle[2].text = BCommonStringTBL.GetStringG(1012068);
			info.m_RecordTitle[3].text = BCommonStringTBL.GetStringG(1012069);
			info.m_RecordTitle[4].text = BCommonStringTBL.GetStringG(1012070);
			info.m_RecordTitle[5].text = BCommonStringTBL.GetStringG(1012071);
			info.m_RecordTitle[6].text = BCommonStringTBL.GetStringG(1012072);
			
			// Outs become innings text through Utility.GetInningText, and ERA and WHIP use two
			// decimals, so 2.5 shows as 2.50.
			info.m_RecordValue[0].text = Utility.GetInningText(rc.m_outs);
			info.m_RecordValue[1].text = rc.m_win.ToString();
			info.m_RecordValue[2].text = rc.m_lose.ToString();
			info.m_RecordValue[3].text = string.Format("{0:F2}",rc.m_era);
			info.m_RecordValue[4].text = rc.m_save.ToString();
			info.m_RecordValue[5].text = rc.m_so.ToString();
			info.m_RecordValue[6].text = string.Format("{0:F2}",rc.m_whip);
		}
		else
		{
			// Batter titles use IDs 1012059 to 1012065, and average and OPS use three decimals, so
			// 0.3 shows as 0.300.
			info.m_RecordTitle[0].text = BCommonStringTBL.GetStringG(1012059);
			info.m_RecordTitle[1].text = BCommonStringTBL.GetStringG(1012060);
			info.m_RecordTitle[2].text = BCommonStringTBL.GetStringG(1012061);
			info.m_RecordTitle[3].text = BCommonStringTBL.GetStringG(1012062);
			info.m_RecordTitle[4].text = BCommonStringTBL.GetStringG(1012063);
			info.m_RecordTitle[5].text = BCommonStringTBL.GetStringG(1012064);
			info.m_RecordTitle[6].text = BCommonStringTBL.GetStringG(1012065);
			
			info.m_RecordValue[0].text = rc.m_bat.ToString();
			info.m_RecordValue[1].text = string.Format("{0:F3}",rc.m_avg);
			info.m_RecordValue[2].text = rc.m_hits.ToString();
			info.m_RecordValue[3].text = string.Format("{0:F3}",rc.m_ops);
			info.m_RecordValue[4].text = rc.m_hr.ToString();
			info.m_RecordValue[5].text = rc.m_rbi.ToString();
			info.m_RecordValue[6].text = rc.m_sb.ToString();
		}
	}
	
	/// <summary>
	/// True selects the American League background sprite and false the National League one;
	/// nothing else changes.
	/// </summary>
	public void SetSeriesType(bool bAL)
	{
		if(bAL)
		{
			m_SeriesBG.spriteName = "team-creation-league-american";
		}
		else
		{
			m_SeriesBG.spriteName = "team-creation-league-national";
		}
	}
}
