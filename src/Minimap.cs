/*
 * Draws a top-down minimap of the players on the field, together with the defensive-formation
 * picker. Initialize finds the UI objects, derives scale ratios from the world positions of 1st
 * and 2nd base, and fills a pool of four marker objects. AddPlayer takes a marker from the pool
 * and labels it with the player's last name and speed, and UpdatePosition maps each listed
 * player's world position onto the board. DeletePlayer and ClearAllPlayer return markers to the
 * pool. The formation buttons send the choice to the scene manager and show it in the toggles and
 * the formation sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Pairs a player with the marker object that displays them; m_AIPlayer is null whenever the item
/// is in the pool.
/// </summary>
public class MinimapItem
{
	public AIPlayer m_AIPlayer; 		//player

	public GameObject m_MM_BaseGroup;   //game object
};
/// <summary>
/// An icon paired with a timer; the constructor creates the timer, so m_StealSignTime is set from
/// the start.
/// </summary>
public class StealSign
{
	public GameObject m_StealIcon;		//icon obj
	public CustomTimer m_StealSignTime; 	//사인 남아 있는 시간

	public StealSign()
	{
		m_StealSignTime = new CustomTimer();
	}
};

public class Minimap
{
	private GameObject m_MinimapGroup;
	private UISprite m_BaseBackBoard;   			//Minimap root object
	private UISprite m_FormaitionMinimap;
	/// <summary>
	/// Markers currently on the board, in the order they were added; each one was taken out of the
	/// pool.
	/// </summary>
	private List<MinimapItem> m_PlayerList; 		//dynamic player objects
	private GameObject m_FormationGroup;
	private GameObject m_FormationToggleGroup;
	private UIImageButton m_FormationMain;
	private UIToggle m_FormationDefault;
	private UIToggle m_FormationBunt;
	private UIToggle m_FormationInfield;
	private UIToggle m_FormationOutField;
	private GameObject m_MM_OUTBTN1;
	private GameObject m_MM_OUTBTN2;
	private GameObject m_MinimapBroadCastGroup;
	private GameObject m_MininmapFormationGroup;

	//Ratio cross center base
	private float m_fHalfWidth;
	/// <summary>
	/// Board pixels per world unit: m_fXRatio for world x and m_fYRatio for world z, which becomes
	/// the board's vertical axis.
	/// </summary>
	private float m_fXRatio;
	private float m_fYRatio;
	/// <summary>
	/// Size of the MM_Base sprite, read from the first pooled marker; AddPlayer resets every marker
	/// it hands out to this size.
	/// </summary>
	private float m_BaseWidth;
	private float m_BaseHeight;
	/// <summary>
	/// The world point that maps to the board's origin; only z is set, to the 1st base x position.
	/// </summary>
	private Vector3 m_Center = Vector3.zero;	//center
	/// <summary>
	/// Holds the four pooled markers. Queue.Dequeue throws on an empty queue, so a fifth AddPlayer
	/// without a DeletePlayer or ClearAllPlayer throws InvalidOperationException.
	/// </summary>
	private Queue<MinimapItem> m_MinimapCacheList;

	public Minimap()
	{
		m_PlayerList = new List<MinimapItem>();
	}

	~Minimap()
	{
	}

	private void CreateMinimapItemCache()
	{
		m_MinimapCacheList = new Queue<MinimapItem>();

		MinimapItem item = null;
		// Each marker is parented to the board before its localScale is set to one, so it keeps
		// unit scale relative to the board.
		for(int i = 0; i < 4; ++i)
		{
			item = new MinimapItem();

			item.m_MM_BaseGroup = MonoBehaviour.Instantiate(Resources.Load("UI/MLB/MM_BaseGroup")) as GameObject;
			item.m_MM_BaseGroup.transform.parent = m_BaseBackBoard.transform;
			item.m_MM_BaseGroup.transform.localScale = Vector3.one;

			if(0 == i)
			{
				// Only the first marker is measured; all four come from the same prefab.
				m_BaseWidth = item.m_MM_BaseGroup.transform.FindChild("MM_Base").gameObject.GetComponent<UISprite>().width;
				m_BaseHeight = item.m_MM_BaseGroup.transform.FindChild("MM_Base").gameObject.GetComponent<UISprite>().height;
			}

			PushMinimapItem2Cache(item);
		}
	}

	private void DestroyMinimapItemCache()
	{
		MinimapItem item = null;
		// The do-while dequeues before it checks the count, so this needs at least one pooled
		// item. Markers still in m_PlayerList are not destroyed here.
		do
		{
			item = m_MinimapCacheList.Dequeue();

			item.m_AIPlayer = null;

			GameObject.Destroy(item.m_MM_BaseGroup);
			item = null;

		}while(0 != m_MinimapCacheList.Count);

		m_MinimapCacheList.Clear();
	}

	private MinimapItem PopMinimapItemFromCache()
	{
		// A marker leaves the pool with no player and is made visible; the caller assigns the
		// player.
		MinimapItem item = m_MinimapCacheList.Dequeue();

		item.m_AIPlayer = null;

		item.m_MM_BaseGroup.SetActive(true);

		return item;
	}

	private void PushMinimapItem2Cache(MinimapItem item)
	{
		// Used both to fill the pool and to return markers: the player link is cleared and the
		// marker is hidden.
		item.m_AIPlayer = null;

		item.m_MM_BaseGroup.SetActive(false);

		m_MinimapCacheList.Enqueue(item);
	}

	public void Initialize()
	{
		m_MinimapGroup = GameObject.Find("UIMinimap");
		m_BaseBackBoard = GameObject.Find("MM_Minimap").GetComponent<UISprite>();
		m_FormationGroup = GameObject.Find("FromationGroup");
		m_FormaitionMinimap = GameObject.Find("MM_FromationMinimap").GetComponent<UISprite>();

		m_FormationMain = GameObject.Find("FormationMain").GetComponent<UIImageButton>();
		m_FormationDefault = GameObject.Find("FormationDefault").GetComponent<UIToggle>();
		m_FormationBunt = GameObject.Find("FormationBunt").GetComponent<UIToggle>();
		m_FormationInfield = GameObject.Find("FormationInfield").GetComponent<UIToggle>();
		m_FormationOutField = GameObject.Find("FormationOutField").GetComponent<UIToggle>();

		m_FormationToggleGroup =  GameObject.Find("formaitonToggleGroup");

		m_FormationMain.onClick = OnFormation;

		GameObject.Find("FormationDefault").GetComponent<UIButton>().ClickDelegate = OnDefenceFormation1Button;
		GameObject.Find("FormationBunt").GetComponent<UIButton>().ClickDelegate = OnDefenceFormation2Button;
		GameObject.Find("FormationOutField").GetComponent<UIButton>().ClickDelegate = OnDefenceFormation3Button;
		GameObject.Find("FormationInfield").GetComponent<UIButton>().ClickDelegate = OnDefenceFormation4Button;

		m_MM_OUTBTN1 = GameObject.Find("MM_OUTBTN1");
		m_MM_OUTBTN2 = GameObject.Find("MM_OUTBTN2");

		m_MinimapBroadCastGroup = GameObject.Find("MinimapBroadCastGroup");
		m_MininmapFormationGroup = GameObject.Find("MinimapFormationGroup");

		//calc ratio
		GameObject base1st = GameObject.Find("1stBase");
		// 1st base world x is taken as half the field width, so the full width is twice it, and
		// 2nd base z is the height. For example, a 200×150 board with 1st base x = 20 and 2nd base
		// z = 30 gives m_fXRatio = 200/40 = 5 and m_fYRatio = 150/30 = 5.
		m_fHalfWidth = base1st.transform.position.x;
		float fHalfheight = m_fHalfWidth + m_fHalfWidth;

		GameObject base2nd = GameObject.Find("2stBase");
		float fBaseHeightRatio = base2nd.transform.position.z;

		m_fXRatio = (m_BaseBackBoard.width / fHalfheight);
		m_fYRatio = (m_BaseBackBoard.height / fBaseHeightRatio);

		m_Center.z = m_fHalfWidth;

		// The pool is built after m_BaseBackBoard is found, because the markers are parented to
		// it.
		CreateMinimapItemCache();

		// The formation list, the formation group and the minimap all start hidden until
		// ShowMinimapGroup or ShowDefenceFormationList shows them.
		m_FormationToggleGroup.SetActive(false);

		m_FormationGroup.SetActive(false);
		m_MinimapGroup.SetActive(false);
	}

	public void ShowDefenceFormationList(bool show)
	{
		m_FormationGroup.SetActive(show);
	}

	public bool IsFormationMenuOpen()
	{
		return m_FormationToggleGroup.activeSelf;
	}

	private void OnFormation(GameObject go)
	{
		// Toggles the formation list. When it opens, only the toggle that matches the defense
		// team's current shift ID, cast to DEF_FORMATION, is refreshed; IDs outside the four cases
		// refresh nothing.
		m_FormationToggleGroup.SetActive(!m_FormationToggleGroup.activeSelf);

		HDLSceneManager gameScene = ((HDLSceneManager)GlobalData.GetGameManager());
		if(m_FormationToggleGroup.activeSelf)
		{
			switch((DEF_FORMATION)gameScene.GetAIPlayerManager().m_DefenseTeam.GetDefenseShiftID())
			{
			case DEF_FORMATION.eMMDF_NORMAL:
				m_FormationDefault.Refresh();
				break;
			case DEF_FORMATION.eMMDF_BUNT:
				m_FormationBunt.Refresh();
				break;
			case DEF_FORMATION.eMMDF_INFIELD:
				m_FormationInfield.Refresh();
				break;
			case DEF_FORMATION.eMMDF_OUTFIELD:
				m_FormationOutField.Refresh();
				break;
			}
		}
	}

	public void SelectDefenceFormationList(DEF_FORMATION def)
	{
		// Updates only the display, the toggle and the formation sprite; the formation itself is
		// applied by the button handlers through SetDefenceFormation.
		switch(def)
		{
		case DEF_FORMATION.eMMDF_NORMAL:
			m_FormationDefault.value = true;
			m_FormaitionMinimap.spriteName = "39_defense_nomal";
			break;
		case DEF_FORMATION.eMMDF_BUNT:
			m_FormationBunt.value = true;
			m_FormaitionMinimap.spriteName = "39_defense_bunt";
			break;
		case DEF_FORMATION.eMMDF_INFIELD:
			m_FormationInfield.value = true;
			m_FormaitionMinimap.spriteName = "39_defense_infield_forward";
			break;
		case DEF_FORMATION.eMMDF_OUTFIELD:
			m_FormationOutField.value = true;
			m_FormaitionMinimap.spriteName = "39_defense_outfield_forward";
			break;
		}
	}

	private void OnDefenceFormation1Button()
	{
		
		// Each button handler applies its formation to the scene manager, updates the list, closes
		// the toggles and logs a Flurry event. This normal-formation handler alone adds no
		// CHANGED_FORMATION mission record.
		HDLSceneManager gameScene = ((HDLSceneManager)GlobalData.GetGameManager());
		gameScene.SetDefenceFormation(DEF_FORMATION.eMMDF_NORMAL);
		SelectDefenceFormationList(DEF_FORMATION.eMMDF_NORMAL);
		m_FormationToggleGroup.SetActive(false);
		
		FlurryAgent.FlurryEvent (E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_CHANGE_FOMATION,"");
	}

	private void OnDefenceFormation2Button()
	{
		HDLSceneManager gameScene = ((HDLSceneManager)GlobalData.GetGameManager());
		gameScene.SetDefenceFormation(DEF_FORMATION.eMMDF_BUNT);
		GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_FORMATION, 1, true);
		SelectDefenceFormationList(DEF_FORMATION.eMMDF_BUNT);
		m_FormationToggleGroup.SetActive(false);
		
		FlurryAgent.FlurryEvent (E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_CHANGE_FOMATION,"");
	}

	private void OnDefenceFormation3Button()
	{
		HDLSceneManager gameScene = ((HDLSceneManager)GlobalData.GetGameManager());
		gameScene.SetDefenceFormation(DEF_FORMATION.eMMDF_OUTFIELD);
		GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_FORMATION, 1, true);
		SelectDefenceFormationList(DEF_FORMATION.eMMDF_OUTFIELD);
		m_FormationToggleGroup.SetActive(false);
		
		FlurryAgent.FlurryEvent (E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_CHANGE_FOMATION,"");
	}

	private void OnDefenceFormation4Button()
	{
		HDLSceneManager gameScene = ((HDLSceneManager)GlobalData.GetGameManager());
		gameScene.SetDefenceFormation(DEF_FORMATION.eMMDF_INFIELD);
		SelectDefenceFormationList(DEF_FORMATION.eMMDF_INFIELD);
		GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_FORMATION, 1, true);
		m_FormationToggleGroup.SetActive(false);
		
		FlurryAgent.FlurryEvent (E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY, E_FLURRY_KEY.eFK_CHANGE_FOMATION,"");
	}

	//enter game
	public void ShowMinimapGroup(bool bShow)
	{
		// Listed markers follow the group's visibility; markers in the pool stay hidden either
		// way.
		m_MinimapGroup.SetActive(bShow);

		ShowMinimapItem(bShow);
	}

	private void ShowMinimapItem(bool bShow)
	{
		foreach(MinimapItem item in m_PlayerList)
		{
			item.m_MM_BaseGroup.SetActive(bShow);
		}
	}

	//create item
	public void AddPlayer(AIPlayer player)
	{
		MinimapItem item = PopMinimapItemFromCache();

		item.m_AIPlayer = player;

		// The sprite is reset to the stored base size in case a reused marker's size was changed.
		UISprite mmicon = item.m_MM_BaseGroup.transform.FindChild("MM_Base").gameObject.GetComponent<UISprite>();
		mmicon.width = (int)m_BaseWidth;
		mmicon.height = (int)m_BaseHeight;

		// CommonSpeed for the player's role is truncated by the int cast, so 72.9 shows as 72 on
		// the second line of the label.
		int speed = (int)player.m_AIPlayerData.CommonSpeed(player.GetAIRole ());
		string text = string.Format("{0}\n\r{1}", player.GetCardBaseInfo().GetLastName(), speed);  
		UILabel mmname = item.m_MM_BaseGroup.transform.FindChild("MM_BaseName").gameObject.GetComponent<UILabel>();
		mmname.text = text;

		m_PlayerList.Add(item);

		// Repositions every listed marker, not only the new one.
		UpdatePosition();
	}

	//change item
	public void ChangePlayer(AIPlayer player, AIPlayer newPlayer)
	{
		// Only the first item with a matching player is relabelled; if nothing matches, nothing
		// changes. The marker's position changes only on the next UpdatePosition.
		foreach(MinimapItem item in m_PlayerList)
		{
			if(item.m_AIPlayer == player)
			{
				item.m_AIPlayer = newPlayer;

				int speed = (int)item.m_AIPlayer.m_AIPlayerData.CommonSpeed(item.m_AIPlayer.GetAIRole ());
				string text = string.Format("{0}\n\r{1}", item.m_AIPlayer.GetCardBaseInfo().GetLastName(), speed);
				UILabel mmname = item.m_MM_BaseGroup.transform.FindChild("MM_BaseName").gameObject.GetComponent<UILabel>();
				mmname.text = text;

				return;
			}
		}
	}

	public void UpdatePlayerInfo()
	{
		foreach(MinimapItem item in m_PlayerList)
		{
			// Items with no player are skipped, so their labels keep their old text.
			if(item.m_AIPlayer!=null)
			{
				int speed = (int)item.m_AIPlayer.m_AIPlayerData.CommonSpeed(item.m_AIPlayer.GetAIRole ());
				string text = string.Format("{0}\n\r{1}", item.m_AIPlayer.GetCardBaseInfo().GetLastName(),speed);  
				UILabel mmname = item.m_MM_BaseGroup.transform.FindChild("MM_BaseName").gameObject.GetComponent<UILabel>();
				mmname.text = text;			
			}
		}
	}

	public void DeletePlayer(AIPlayer aiPlayer)
	{
		foreach(MinimapItem item in m_PlayerList)
		{
			if(item.m_AIPlayer == aiPlayer)
			{
				// The method returns right after Remove, so the foreach never continues over the
				// changed list, which would throw.
				PushMinimapItem2Cache(item);
				m_PlayerList.Remove(item);
				return;
			}
		}
	}

	public void SetStealSign(AIATK_PLAYER_ROLE baseRole)
	{
		switch(baseRole)
		{
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			break;
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			break;
		}
	}

	//clear all
	public void ClearAllPlayer()
	{
		// Every marker goes back to the pool inside the loop, and the list is cleared only
		// afterwards, because removing items during a foreach would throw.
		foreach(MinimapItem item in m_PlayerList)
		{
			item.m_AIPlayer = null;
		    
			PushMinimapItem2Cache(item);
		}
		m_PlayerList.Clear();
	}


	//Update Minimap
	public void UpdatePosition()
	{
		Vector3 v1 = Vector3.zero;
		Vector3 v2 = Vector3.zero;

		// Each listed item must have a player set. Example: center (0,0,20), player at (10,0,25)
		// and both ratios 5 give (10,0,5)×0.85 = (8.5,0,4.25), which becomes board position (42.5,
		// 21.25, 0).
		for (int i = 0; i < m_PlayerList.Count; ++i)
		{
			MinimapItem tempItem = m_PlayerList[i];
			v1 = tempItem.m_AIPlayer.GetObjectRootDummyPos();
			v2 = (v1 - m_Center) * 0.85f;
			v2.x *= m_fXRatio;
			v2.z *= m_fYRatio;
			tempItem.m_MM_BaseGroup.transform.localPosition = new Vector3(v2.x, v2.z, 0);
		}
	}

	public void SetOutCount(int Count)
	{
		// 0 outs hides both lamps, 1 shows the first, 2 shows both; any other value, including 3
		// or a negative number, hides both.
		switch(Count)
		{
		case 0:
			m_MM_OUTBTN1.SetActive(false);
			m_MM_OUTBTN2.SetActive(false);
			break;
		case 1:
			m_MM_OUTBTN1.SetActive(true);
			m_MM_OUTBTN2.SetActive(false);
			break;
		case 2:
			m_MM_OUTBTN1.SetActive(true);
			m_MM_OUTBTN2.SetActive(true);
			break;
		default:
			m_MM_OUTBTN1.SetActive(false);
			m_MM_OUTBTN2.SetActive(false);
			break;
		}
	}

	public void ActiveBroadCastMinimap(bool active)
	{
		// The broadcast and formation minimap groups are always shown one at a time: activating
		// one hides the other.
		if(active == true)
		{
			m_MinimapBroadCastGroup.SetActive(true);
			m_MininmapFormationGroup.SetActive(false);
		}
		else
		{
			m_MinimapBroadCastGroup.SetActive(false);
			m_MininmapFormationGroup.SetActive(true);
		}
	}
}
