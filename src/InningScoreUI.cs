/*
 * Drives the game's line-score panel: the four total rows, a scrolling strip of per-inning
 * columns, and the winning, losing and save pitcher labels. AttachUI looks every widget up by
 * scene name and must run before any other method, since all the others dereference the fields it
 * fills. The total rows reuse InningScoreItem to bind their Title, Home and Away labels.
 * AddInningScore instantiates one column per inning into the grid, and RepositionList must then be
 * called to lay the columns out and scroll to the newest ones. The pitcher setters read the season
 * flag from the level manager registered in GlobalData.
 */
using UnityEngine;

public class InningScoreUI
{
	private GameObject	m_Group;
	private GameObject	m_ScrollPanel;
	private GameObject	m_ScrollGrid;

	private InningScoreItem	m_TeamName;
	private InningScoreItem	m_Run;
	private InningScoreItem	m_Hit;
	private InningScoreItem m_Ball;

	private UILabel			m_WinningPitcherName;
	private UILabel			m_LosingPitcherName;
	private UILabel			m_SavePitcherName;

	/// <summary>
	/// Panel position captured in AttachUI, used by RepositionList as the unscrolled baseline.
	/// </summary>
	private	Vector3			m_ScrollPanelOriPos = Vector3.zero;

	/// <summary>
	/// False until the first RepositionList call, so TopLeftFill runs only once.
	/// </summary>
	private bool	bInningGridFirst;

	public InningScoreUI()
	{
	}

	public void AttachUI() 
	{
		m_Group = GameObject.Find ( "InningScoreGroup" );

		m_ScrollPanel = GameObject.Find ( "InningScorePanel" );
		// Stored before any scrolling so RepositionList can always shift relative to, and return
		// to, this spot.
		m_ScrollPanelOriPos = m_ScrollPanel.transform.localPosition;

		m_ScrollGrid = m_ScrollPanel.transform.FindChild("Grid").gameObject;

		GameObject parent = GameObject.Find ( "Name" );
		m_TeamName = new InningScoreItem();
		m_TeamName.Attach(parent);

		parent = GameObject.Find ( "Run" );
		m_Run = new InningScoreItem();
		m_Run.Attach(parent);

		parent = GameObject.Find ( "Hit" );
		m_Hit = new InningScoreItem();
		m_Hit.Attach(parent);

		parent = GameObject.Find ( "Ball" );
		m_Ball = new InningScoreItem();
		m_Ball.Attach(parent);

		m_WinningPitcherName = GameObject.Find ( "WinningPitcherName" ).GetComponent<UILabel>();
		m_LosingPitcherName = GameObject.Find ( "LosingPitcherName" ).GetComponent<UILabel>();
		m_SavePitcherName = GameObject.Find ( "SavePitcherName" ).GetComponent<UILabel>();
	}

	public void ShowUI( bool show ) { 
		m_Group.SetActive( show );
	}

	public void SetTeamName( string home, string away ) {
		m_TeamName.m_Home.text = home;
		m_TeamName.m_Away.text = away;
	}

	public void SetRun( int home, int away ) {
		m_Run.m_Home.text = home.ToString();
		m_Run.m_Away.text = away.ToString();
	}

	public void SetHit( int home, int away ) {
		m_Hit.m_Home.text = home.ToString();
		m_Hit.m_Away.text = away.ToString();
	}

	public void SetBall( int home, int away ) {
		m_Ball.m_Home.text = home.ToString();
		m_Ball.m_Away.text = away.ToString();
	}

	/// <summary>
	/// Columns are not checked for duplicates, so adding the same inning twice gives two columns;
	/// call RepositionList afterwards to lay them out.
	/// </summary>
	public void AddInningScore( int inning, string home, string away )
	{
		GameObject item = Object.Instantiate( Resources.Load("UI/MLB/InningScoreItem") ) as GameObject; 
		// Appends the inning number to the clone's name, so each column is named distinctly.
		item.name += inning;
		item.transform.parent = m_ScrollGrid.transform;
		// Resets scale after reparenting so the column keeps unit local scale under the grid.
		item.transform.localScale = Vector3.one;

		GameObject src = item.transform.FindChild("Title").gameObject;
		UILabel title = src.GetComponent<UILabel>();
		title.text = inning.ToString();

		src = item.transform.FindChild("Home").gameObject;
		UILabel lbHome = src.GetComponent<UILabel>();
		lbHome.text = home;

		src = item.transform.FindChild("Away").gameObject;
		UILabel lbAway = src.GetComponent<UILabel>();
		lbAway.text = away;
	}

	/// <summary>
	/// Empties the inning grid so a new game's columns can be added.
	/// </summary>
	public void ClearLIst()
	{
		// Destroy is deferred to the end of the frame, so childCount stays the same and the index
		// walk reaches every child.
		for ( int i = 0; i < m_ScrollGrid.transform.childCount; i++ )
		{
			Object.Destroy (  m_ScrollGrid.transform.GetChild(i).gameObject );
		}

		// Detaching makes the grid report zero children right away, so a RepositionList in the
		// same frame treats the list as empty.
		m_ScrollGrid.transform.DetachChildren();
	}

	/// <summary>
	/// Lays out the inning columns and, when they overflow, scrolls the panel so the newest ones
	/// stay visible.
	/// </summary>
	public void RepositionList()
	{
		m_ScrollGrid.GetComponent<UIGrid>().Reposition();

		if ( bInningGridFirst == false ){
			m_ScrollPanel.GetComponent<UIPanel>().TopLeftFill();
			bInningGridFirst = true;
		}

		// Up to nine columns fit without scrolling. With 12 columns and a cellWidth of 40, count
		// is 3 and width is 120: the panel moves 120 left of its stored position and the clip x
		// moves 120 right, so the same window shows the last nine.
		if ( m_ScrollGrid.transform.childCount > 9 ) {
			int count = m_ScrollGrid.transform.childCount - 9;
			float width = count * m_ScrollGrid.GetComponent<UIGrid>().cellWidth;
			
			Vector3 vPos = m_ScrollPanelOriPos;
			vPos.x -= width;
			m_ScrollPanel.transform.localPosition = vPos;
			
			Vector4 clipRge = m_ScrollPanel.GetComponent<UIPanel>().clipRange;
			clipRge.x = width;
			m_ScrollPanel.GetComponent<UIPanel>().clipRange = clipRge;
		} else if ( m_ScrollPanel.transform.localPosition != m_ScrollPanelOriPos ) {
			m_ScrollPanel.transform.localPosition = m_ScrollPanelOriPos;

			Vector4 clipRge = m_ScrollPanel.GetComponent<UIPanel>().clipRange;
			clipRge.x = 0f;
			m_ScrollPanel.GetComponent<UIPanel>().clipRange = clipRge;
		}

	}

	/// <summary>
	/// Shows "Name [W-L]", or clears the label when player is null. In the postseason the record is
	/// month plus today's values, otherwise total plus today's, so 10 total wins and 1 today gives
	/// 11.
	/// </summary>
	public void SetWinningPitcher( AISimulationPlayer player )
	{
		if ( player == null ){ 
			m_WinningPitcherName.text = string.Empty;
			return;
		}

		int win 	= 0;
		int lose 	= 0;

		if (GlobalData.GetLevelManager ().m_GameDataStorage.m_LeagueData.m_PostSeason) {
			win 	= player.GetPlayerCardInfo ().GetMonthRecordValue (PLAYERCARD_RECORD.WIN) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.WIN);
			lose 	= player.GetPlayerCardInfo ().GetMonthRecordValue (PLAYERCARD_RECORD.LOSE) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.LOSE);
		} else {
			win 	= player.GetPlayerCardInfo ().GetTotalRecordValue (PLAYERCARD_RECORD.WIN) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.WIN);
			lose 	= player.GetPlayerCardInfo ().GetTotalRecordValue (PLAYERCARD_RECORD.LOSE) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.LOSE);			
		}

		string name = string.Format ("{0} [{1}-{2}]", player.GetPlayerCardBaseInfo().GetName(), win, lose);
		m_WinningPitcherName.text = name;
	}

	/// <summary>
	/// Same rules as SetWinningPitcher, written to the losing pitcher label.
	/// </summary>
	public void SetLosingPitcher( AISimulationPlayer player )
	{
		if ( player == null ){ 
			m_LosingPitcherName.text = string.Empty;
			return;
		}

		int win 	= 0;
		int lose 	= 0;
		
		if (GlobalData.GetLevelManager ().m_GameDataStorage.m_LeagueData.m_PostSeason) {
			win 	= player.GetPlayerCardInfo ().GetMonthRecordValue (PLAYERCARD_RECORD.WIN) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.WIN);
			lose 	= player.GetPlayerCardInfo ().GetMonthRecordValue (PLAYERCARD_RECORD.LOSE) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.LOSE);
		} else {
			win 	= player.GetPlayerCardInfo ().GetTotalRecordValue (PLAYERCARD_RECORD.WIN) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.WIN);
			lose 	= player.GetPlayerCardInfo ().GetTotalRecordValue (PLAYERCARD_RECORD.LOSE) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.LOSE);			
		}

		string name = string.Format ("{0} [{1}-{2}]", player.GetPlayerCardBaseInfo().GetName(), win, lose);
		m_LosingPitcherName.text = name;
	}

	/// <summary>
	/// Shows "Name [S]", where S is the month (postseason) or total save count plus today's saves;
	/// a null player clears the label.
	/// </summary>
	public void SetSavePitcher( AISimulationPlayer player )
	{
		if ( player == null ){ 
			m_SavePitcherName.text = string.Empty;
			return;
		}

		int save 	= 0;
		
		if (GlobalData.GetLevelManager ().m_GameDataStorage.m_LeagueData.m_PostSeason) {
			save 	= player.GetPlayerCardInfo ().GetMonthRecordValue (PLAYERCARD_RECORD.SAVE) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.SAVE);
		} else {
			save 	= player.GetPlayerCardInfo ().GetTotalRecordValue (PLAYERCARD_RECORD.SAVE) 	+ player.GetPlayerCardInfo ().GetTodayRecordValue (PLAYERCARD_RECORD.SAVE);
		}
		
		string name = string.Format ("{0} [{1}]", player.GetPlayerCardBaseInfo().GetName(), save );
		m_SavePitcherName.text = name;
	}
}
