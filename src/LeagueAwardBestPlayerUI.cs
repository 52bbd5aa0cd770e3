/*
 * Shows a best-player award panel with one card slot per BPLAYER_DEF_POSITION and a switch between
 * two leagues. AttachUI must run first: it instantiates the panel under "Anchor", builds a player
 * card inside each slot and then selects the AL side. Callers fill slots through SetBestPlayer.
 * SelectLeague only hides the league-specific pitcher slot, so a slot it hid stays hidden until
 * SetBestPlayer activates it again. The change button flips m_bAL and reports the new side to the
 * owning scene manager.
 */
using UnityEngine;

public class LeagueAwardBestPlayerUI
{
    #region attribute
    /// <summary>
    /// Owner that ChangeLeagueBtn notifies; when it is null the button does nothing.
    /// </summary>
    private MonoBehaviourExtend m_Manager;

    // Object
    GameObject m_AwardBestPlayerGroup;
    
    /// <summary>
    /// True while the AL side is shown; ChangeLeagueBtn flips it and passes the new value to the
    /// manager.
    /// </summary>
    private bool m_bAL;

    // Widget
    UILabel m_AwardPlayerTitle;
    UISprite m_CurrentLeagueMark;
    UIImageButton m_ChangeLeagueBtn;
    /// <summary>
    /// These three arrays are parallel, indexed by BPLAYER_DEF_POSITION and sized by MAX_POS.
    /// </summary>
    GameObject[] m_AwardPlayer;
    GameObject[] m_GetMark;
    PlayerCardDisPlay_s[] m_PlayerCard;
    #endregion

    #region func

    public void AttachUI(MonoBehaviourExtend mgr)
    {
        m_Manager = mgr;

        m_AwardBestPlayerGroup = Object.Instantiate( Resources.Load("UI/CYVERA/AwardBestPlayerGroup") ) as GameObject;
        m_AwardBestPlayerGroup.transform.parent = GameObject.Find("Anchor").transform;
        m_AwardBestPlayerGroup.transform.localScale = Vector3.one;

        m_AwardPlayerTitle = m_AwardBestPlayerGroup.transform.FindChild("AwardTitle").GetComponent<UILabel>();
        m_CurrentLeagueMark = m_AwardBestPlayerGroup.transform.FindChild("LeagueMark").GetComponent<UISprite>();
        m_ChangeLeagueBtn = m_AwardBestPlayerGroup.transform.FindChild("ChangeleagueBtn").GetComponent<UIImageButton>();
        m_ChangeLeagueBtn.onClick = ChangeLeagueBtn;

        m_AwardPlayer = new GameObject[(int)BPLAYER_DEF_POSITION.MAX_POS];
        m_GetMark = new GameObject[(int)BPLAYER_DEF_POSITION.MAX_POS];
        m_PlayerCard = new PlayerCardDisPlay_s[(int)BPLAYER_DEF_POSITION.MAX_POS];

        for( int i = 0; i < (int)BPLAYER_DEF_POSITION.MAX_POS; ++i )
        {
            // Slots are found by the name "AwardPlayer" plus the index, so the prefab needs one
            // such child for every position from 0 up to MAX_POS - 1, each with a "GetMark" child.
            m_AwardPlayer[i] = m_AwardBestPlayerGroup.transform.FindChild("AwardPlayer" + i).gameObject;
            m_GetMark[i] = m_AwardPlayer[i].transform.FindChild("GetMark").gameObject;

            m_PlayerCard[i] = ((GameObject)Object.Instantiate( Resources.Load("UI/CYVERA/TeamManagement/PlayerCard_s") )).GetComponent<PlayerCardDisPlay_s>();
            m_PlayerCard[i].Initialize();
            // Each card is parented to its slot with zero local position and unit scale, so it
            // sits exactly on the slot.
            m_PlayerCard[i].m_RootObj.transform.parent = m_AwardPlayer[i].transform;
            m_PlayerCard[i].m_RootObj.transform.localPosition = Vector3.zero;
            m_PlayerCard[i].m_RootObj.transform.localScale = Vector3.one;
        }

        // Default AL
        SelectLeague( true );
    }

    public void SetShowGroup(bool show)
    {
        m_AwardBestPlayerGroup.SetActive(show);
    }

    public void SetTitle( string text )
    {
        m_AwardPlayerTitle.text = text;
    }

    public void SetBestPlayer( BPLAYER_DEF_POSITION pos, BPlayerCardBaseInfo player  )
    {
        // The slot is shown before the team lookup, so if the team is missing it stays visible
        // with whatever its card showed before.
        m_AwardPlayer[(int)pos].SetActive( true );

        // Get TeamID String
        TeamIDTBL teamIDTBL = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);
        TeamID pInfo = null;

        if (!teamIDTBL.FindFromTBL((byte)player.GetTeamNo(), out pInfo))
        {
            Debug.LogError( "TeamIDTBL ID not Exist!! ID : " + player.GetTeamNo() );
            return;
        }

        bool isMyTeam = false;
        // GetMark is shown only when the player's team number equals the stored team UID of the
        // user's team.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == player.GetTeamNo())
        {
            isMyTeam = true;
        }

        m_GetMark[(int)pos].SetActive( isMyTeam );
        m_PlayerCard[(int)pos].m_RootObj.SetActive( true );
        m_PlayerCard[(int)pos].DisplayPlayerCard( player, false );
    }

    /// <summary>
    /// The league mark and the button icon always get opposite sprites, so the button shows the
    /// side it would switch to.
    /// </summary>
    public void SelectLeague( bool bAL )
    {
        m_bAL = bAL;

        if (m_bAL)
        {
            m_CurrentLeagueMark.spriteName = "team-creation-league-american";
            m_ChangeLeagueBtn.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "team-creation-league-national";

            // This only hides a slot; the reliever slot hidden by an earlier NL call is not shown
            // again here.
            m_AwardPlayer[(int)BPLAYER_DEF_POSITION.POS_CLOSER].SetActive(false);
        }
        else
        {
            m_CurrentLeagueMark.spriteName = "team-creation-league-national";
            m_ChangeLeagueBtn.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = "team-creation-league-american";

            m_AwardPlayer[(int)BPLAYER_DEF_POSITION.POS_RELIEVER].SetActive(false);
        }
    }

    /// <summary>
    /// The class type picks the manager cast: the league history scene manager, otherwise the
    /// league result scene manager. SelectLeague runs first so OnSilverSluggerChange receives the
    /// already flipped value.
    /// </summary>
    void ChangeLeagueBtn( GameObject go )
    {
        if (m_Manager != null)
        {
            if (m_Manager.GetClassType() == (int)CLASS_TYPE.LA_LEAGUE_HISTORY_SCENE_MGR)
            {
                SelectLeague(!m_bAL);
                ((LeagueHistorySceneManager)m_Manager).OnSilverSluggerChange(m_bAL);
            }
            else
            {
                SelectLeague(!m_bAL);
                ((LeagueResultSceneManager)m_Manager).OnSilverSluggerChange(m_bAL);
            }
        }
    }
    #endregion
}
