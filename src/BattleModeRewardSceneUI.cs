/*
 * Fills a reward screen with point and gold rows and manages an MVP player popup shown over it.
 * Initialize loads the common string table and then calls AttachUI, so the table is in place
 * before any label text is set. SetReward, SetTodayMVPInfo and OnBackBtn all read that table or
 * the popup, so they work only after Initialize has run. OnBackBtn lets the back key close the
 * popup first and reports whether it used the press.
 */
using UnityEngine;

public class BattleModeRewardSceneUI : SceneUI
{
	BCommonStringTBL m_CommonStringTBL;
	LeaguePlayerPopupUI m_MVPPopup;
	
	void Start ()
	{
	}
	
	public override int GetClassType()
	{
		return 0;
	}
	
	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		// The "as" cast gives null if the table returned is not a BCommonStringTBL, and every
		// GetString call below depends on this field being set.
		m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		AttachUI();
		return true;
	}
	
	void AttachUI()
	{
		GameObject.Find("Title").GetComponent<UILabel>().text				= m_CommonStringTBL.GetString(1009105);
		GameObject.Find("ComplateButton").GetComponent<UIImageButton>().onClick += OnClickComplateButton;
		GameObject.Find("ComplateButton").GetComponent<UIImageButton>().Text	= BCommonStringTBL.GetStringG(1015121);
		// The popup is created and hidden here, once, so that OnBackBtn and SetTodayMVPInfo always
		// have an instance to work with.
		m_MVPPopup = new LeaguePlayerPopupUI();
		m_MVPPopup.Initialize();
		m_MVPPopup.ShowUI(false);
		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.MONEY);
	}
	
	 void OnClickComplateButton(GameObject go)
	 {
	 }
	
	/// <summary>
	/// Each of the first three rows pairs one point value with one gold value, and the fourth row
	/// shows both sums; for example points 10, 5, 0 and gold 100, 50, 20 give "+15" and "170 GOLD".
	/// </summary>
	public void SetReward(int resultPoint, int streakPoint, int revengePoint,
						  int basicGold, int resultGold, int gradeGold )
	{
		GameObject obj = GameObject.Find("Line1");
		obj.transform.FindChild("Title1").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1060106);
		// Points are shown with a leading plus sign, so 10 becomes "+10", while gold values get a
		// " GOLD" suffix instead.
		obj.transform.FindChild("Value1").GetComponent<UILabel>().text = string.Format("+{0}", resultPoint);
		obj.transform.FindChild("Title2").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009106);
		obj.transform.FindChild("Value2").GetComponent<UILabel>().text = string.Format("{0} GOLD", basicGold );

		obj = GameObject.Find("Line2");
		obj.transform.FindChild("Title1").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1060107);
		obj.transform.FindChild("Value1").GetComponent<UILabel>().text = string.Format("+{0}", streakPoint);
		obj.transform.FindChild("Title2").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009107);
		obj.transform.FindChild("Value2").GetComponent<UILabel>().text = string.Format("{0} GOLD", resultGold );

		obj = GameObject.Find("Line3");
		obj.transform.FindChild("Title1").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1060108);
		obj.transform.FindChild("Value1").GetComponent<UILabel>().text = string.Format("+{0}", revengePoint);
		obj.transform.FindChild("Title2").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1060110);
		obj.transform.FindChild("Value2").GetComponent<UILabel>().text = string.Format("{0} GOLD", gradeGold );
		// The point sum is taken here, before total is reused for gold, so it must be written to
		// Line4's Value1 before the reassignment below.
		int total = resultPoint + streakPoint + revengePoint;

		obj = GameObject.Find("Line4");
		obj.transform.FindChild("Title1").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1060109);
		obj.transform.FindChild("Value1").GetComponent<UILabel>().text = string.Format("+{0}", total);
		// total is overwritten with the gold sum only after the point total has already been
		// placed in its label.
		total = basicGold + resultGold + gradeGold;
		obj.transform.FindChild("Title2").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009110);
		obj.transform.FindChild("Value2").GetComponent<UILabel>().text = string.Format("{0} GOLD", total );
	}
	
	
	public bool OnBackBtn()
	{
		// Returns true when the press closed the popup, meaning it was consumed; false means the
		// popup was already hidden and the press is left to the caller.
		if( m_MVPPopup.IsShowUI() )
		{	
			m_MVPPopup.ShowUI(false);
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Shows the popup before filling it, and picks the subtitle by whether the card's team ID
	/// equals the player's own team UID.
	/// </summary>
	public void SetTodayMVPInfo( PlayerCard card )
	{
		m_MVPPopup.ShowUI(true);
		m_MVPPopup.SetTitle( m_CommonStringTBL.GetString(1009075) );
		if( card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID )
			m_MVPPopup.SetSubTitle( m_CommonStringTBL.GetString(1009077) );
		else
			m_MVPPopup.SetSubTitle( m_CommonStringTBL.GetString(1009080) );
		
		m_MVPPopup.SetPlayerInfo( card , true , 0);
	}

	public override void Destroy()
	{
	}
	
	/// <summary>
	/// Reports every UI function as handled without acting on any of them.
	/// </summary>
	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return true;
	}
	
	public override void Update()
	{
	}
}
