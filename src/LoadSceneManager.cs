/*
 * Loading-screen component that gathers the assets a game will need for both teams, preloads them
 * into the player cache and then loads the target scene asynchronously. Start finds two labels,
 * runs Initialize and starts the OnLoad coroutine. Initialize frees memory, clears the cache and,
 * for the local game scene, calls one of three mode setups. Those setups fill shared fields
 * through the Setting*MotionList overloads and SettingTextureList: motion paths with counters,
 * texture paths, equipment IDs and uniform records. OnLoad reads those fields. Update reports
 * scene-load progress only on the path where OnLoad skips preloading.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;


/// <summary>
/// Initialize registers this component through GlobalData.SetGameManager and Destroy clears that
/// registration. The joystick, UI, motion and report overrides are empty, and the button overrides
/// return false, so this screen reacts to none of those events.
/// </summary>
public class LoadSceneManager : MonoBehaviourExtend
{
	/// <summary>
	/// Guard that lets the memory cleanup, list allocation and mode setup in Initialize run only
	/// once per instance. Initialize sets it before the mode setup runs, so an early return in a
	/// mode method does not make Initialize repeat.
	/// </summary>
	bool	m_bInitilaize = false;

    /// <summary>
    /// Filled by AttachingLevelManager from the object named "LevelManager". Initialize, the mode
    /// setups and OnLoad read it without a null check, so that object and its component must be
    /// present before Start runs.
    /// </summary>
    s_LevelManager				m_LevelManager = null;

	/// <summary>
	/// Stays null until the last step of OnLoad. CheckLoadComplete tests it for null, so Update can
	/// run every frame before scene loading starts.
	/// </summary>
	AsyncOperation		m_AsyncLoad		= null;
	UILabel				m_ProgressLabel = null;
	UILabel				m_Loading	 = null;

	// 모션 같이 리소스 파일이 동일완 파일이 있을경우 하나만 리스트에 넣자!!

	string[]			m_PitcherSpecialMotionList = null;
	/// <summary>
	/// Both motion arrays have 28 slots, are set to string.Empty in Initialize and are filled from
	/// index 0 upward. OnLoad reads all 28 slots and skips the empty ones.
	/// </summary>
	string[]			m_BatterSpecialMotionList = null;

	/// <summary>
	/// Each counter is the number of filled slots in its array and also the index of the next
	/// write. The duplicate checks scan only the slots below it.
	/// </summary>
	uint				m_CurrPitcherMotionCount	= 0;
	uint				m_CurrBatterMotionCount		= 0;

    /// <summary>
    /// Uniform records come from the mode setups. OnLoad reads the 19 mesh IDs of the chosen
    /// uniforms. Where a slot holds 0, the matching _Default record supplies the ID if that record
    /// is non-null.
    /// </summary>
    BPlayerTeamUniform	m_bMyTeamUniform = null;
    BPlayerTeamUniform	m_bMyTeamUniform_Default = null;
    BPlayerTeamUniform	m_bCpuTeamUniform = null;
    BPlayerTeamUniform	m_bCpuTeamUniform_Default = null;

	/// <summary>
	/// Start calls Initialize on this helper first, and the mode setups call SetLogo later with the
	/// two team UIDs.
	/// </summary>
	LoadSceneUI			m_LoadSceneUI = new LoadSceneUI();

	/// <summary>
	/// Part item IDs from the attack and defence equip arrays of every parts record that is
	/// processed, kept without duplicates. OnLoad turns each ID into a mesh bundle through the
	/// parts item table.
	/// </summary>
	List<int>	m_EquipList		= new List<int>();

	// 게임에 많이 사용되는 텍스쳐들!
	List<string>		m_BackNameTexture = new List<string>();
	/// <summary>
	/// Photo paths start with the three card paths added in Initialize. SettingTextureList then
	/// adds each player's large and small photo paths, skipping any path already in the list.
	/// </summary>
	List<string>		m_PlayerPhotoTexture = new List<string>();

	public override void SceneChangeSetting()
	{}

	public override int GetClassType()
	{ return (int)CLASS_TYPE.CT_LOAD_SCENE_MGR;	}

    /// <summary>
    /// The order matters. The labels must exist before Initialize, and Initialize must fill the
    /// lists and allocate the motion arrays before OnLoad starts, because OnLoad reads them.
    /// GameObject.Find returns null when no object has the given name, so the scene must contain
    /// "ProgressLabel" and "LoadingLabel".
    /// </summary>
    void Start()
    {
		m_ProgressLabel = GameObject.Find("ProgressLabel").GetComponent<UILabel>();
		m_ProgressLabel.text = "0%";

		m_Loading = GameObject.Find("LoadingLabel").GetComponent<UILabel>();
		
		m_LoadSceneUI.Initialize();

		Initialize();

		// The labels sit at one layout only for match-day play with neither league nor network
		// mode, which is the same condition under which OnLoad holds the screen for three seconds.
		if( GlobalData.g_bLeagueMode == false && GlobalData.g_bNetworkBattleMode == false 
			&& GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY )
		{
			m_Loading.transform.localPosition = new Vector3(0.0f, -91.0f, 0.0f);
			m_ProgressLabel.transform.localPosition = new Vector3(0.0f, -135.0f, 0.0f);
		}
		else
		{
			m_Loading.transform.localPosition = new Vector3( 0.0f, 47.0f, 0.0f );
			m_ProgressLabel.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		}

        StartCoroutine(OnLoad());
	}

	/// <summary>
	/// Coroutine with two paths. When not in patch editor test and either running in the editor or
	/// on the full version, it only waits. Otherwise it loads textures, base player bundles,
	/// special motions, uniform meshes, equipment and four fixed items into the player cache,
	/// yielding between groups while the label advances. Both paths end by loading the scene
	/// asynchronously.
	/// </summary>
	IEnumerator OnLoad()
	{
        // Update tests the same condition, so live async progress is shown only on this no-preload
        // path. On the preload path the label shows fixed steps.
        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false &&
            (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion()) )
        {
            if (GlobalData.g_bLeagueMode == false && GlobalData.g_bNetworkBattleMode == false
                && GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
            {
                // Only match day play (no league, no network) holds the loading
                // screen for 3 seconds; other modes wait a single frame.
                yield return new WaitForSeconds(3.0f);
            }
            else
            {
                yield return null;
            }
        }
        else
        {
			// 레벨이 넘어갈때 공용으로 사용되는 구단별 텍스쳐 미리 가지고 있다가 쓸까 ^^
			// 게임내에서 사용하는건 아니고 게임 로딩중에 처리 이미 로딩이 끝나서 안스탠딩 이미지나 리스트에 있는 이미지 같은걸 이쪽에서 처리~

            for (int i = 0; i < m_BackNameTexture.Count; ++i)
            {
				// SettingTextureList can add a part name texture without checking it, so empty
				// entries can reach this list. They are skipped here rather than passed to the
				// loader.
				if (m_BackNameTexture[i] != string.Empty)
				{
					// The key uses only the file name, because Path.GetFileName drops the folder.
					// "Btexture/MNAM99999" becomes the key "AssetBundle_BTexture_MNAM99999", so
					// two paths with the same file name in different folders share one key.
					string key = "AssetBundle_BTexture_" + System.IO.Path.GetFileName(m_BackNameTexture[i]);
					Debug.LogError("BACK NAME : " + key);
					UnityEngine.Object obj = (UnityEngine.Object)AssetBundleManager.LoadAssetBundleDataNew2(key, m_BackNameTexture[i]);
					// The texture is added only when the load returned something and the key is
					// not cached yet. An earlier entry with the same key is therefore kept and not
					// replaced.
					if (obj != null && GlobalData.GetPlayerCacheManager().FindObj_Texture(key) == null)
					{
					    GlobalData.GetPlayerCacheManager().AddObj_Texture(key,(UnityEngine.Object)obj);
					}
				}
            }

            for (int i = 0; i < m_PlayerPhotoTexture.Count; ++i)
            {
				if (m_PlayerPhotoTexture[i] != string.Empty)
				{
					string key = "AssetBundle_Texture_PlayerPhoto_" + System.IO.Path.GetFileName(m_PlayerPhotoTexture[i]);
					UnityEngine.Object obj = AssetBundleManager.LoadAssetBundleDataNew2(key, m_PlayerPhotoTexture[i]);
					if (obj != null && GlobalData.GetPlayerCacheManager().FindObj_Texture(key) == null)
					{
						GlobalData.GetPlayerCacheManager().AddObj_Texture(key,obj);
					}
				}
            }

            // Runs once the texture loop ends and before the player bundles load, to release
            // unreferenced assets and managed garbage left from the previous scene.
            Resources.UnloadUnusedAssets();
            System.GC.Collect();

            //------------ 기본 

            string basicKey = "AssetBundle_Player_" + Path.GetFileName("Player/PRDefender_L");
            // The seven base player bundles are added without a FindObj check. Initialize has
            // already cleared the cache with ClearAll, so each of these keys is added once per
            // load.
            GlobalData.GetPlayerCacheManager().AddObj(basicKey,
                AssetBundleManager.LoadAssetBundleDataNew(basicKey, "Player/PRDefender_L"));

			// Each label update is followed by a yield, which gives the engine a frame to redraw
			// the label before the next blocking bundle load.
			m_ProgressLabel.text = "10%";

			// On the preload path, match-day play also pauses here for three seconds after the
			// first bundle. Other modes wait a single frame.
			if( GlobalData.g_bLeagueMode == false && GlobalData.g_bNetworkBattleMode == false 
				&& GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY )
			{
            	yield return new WaitForSeconds(3.0f);
			}
			else
  			{
                yield return null;
            }

            basicKey = "AssetBundle_Player_" + Path.GetFileName("Player/PRDefender_R");
            GlobalData.GetPlayerCacheManager().AddObj(basicKey,
                AssetBundleManager.LoadAssetBundleDataNew(basicKey, "Player/PRDefender_R"));

			m_ProgressLabel.text = "15%";
			yield return null;

            basicKey = "AssetBundle_Player_" + Path.GetFileName("Player/PRCatcher");
			GlobalData.GetPlayerCacheManager().AddObj(basicKey,
				AssetBundleManager.LoadAssetBundleDataNew(basicKey, "Player/PRCatcher"));

			m_ProgressLabel.text = "20%";
            yield return null;

            basicKey = "AssetBundle_Player_" + Path.GetFileName("Player/PRBatter_L");
			GlobalData.GetPlayerCacheManager().AddObj(basicKey,
				AssetBundleManager.LoadAssetBundleDataNew(basicKey, "Player/PRBatter_L"));

			m_ProgressLabel.text = "25%";
			yield return null;

            basicKey = "AssetBundle_Player_" + Path.GetFileName("Player/PRBatter_R");
			GlobalData.GetPlayerCacheManager().AddObj(basicKey,
				AssetBundleManager.LoadAssetBundleDataNew(basicKey,"Player/PRBatter_R"));

			m_ProgressLabel.text = "30%";
            yield return null;

            basicKey = "AssetBundle_Player_" + Path.GetFileName("Player/PRBatter_Run");
			GlobalData.GetPlayerCacheManager().AddObj(basicKey,
				AssetBundleManager.LoadAssetBundleDataNew(basicKey,"Player/PRBatter_Run"));

			m_ProgressLabel.text = "35%";
			yield return null;

            basicKey = "AssetBundle_Player_" + Path.GetFileName("Player/Pitcher/P_RIGHT_DEFAULT");
			GlobalData.GetPlayerCacheManager().AddObj(basicKey,
				AssetBundleManager.LoadAssetBundleDataNew(basicKey,"Player/Pitcher/P_RIGHT_DEFAULT"));

			m_ProgressLabel.text = "10%";
            yield return null;

            basicKey = "AssetBundle_Player_" + Path.GetFileName("Player/Pitcher/P_LEFT_DEFAULT");
			GlobalData.GetPlayerCacheManager().AddObj(basicKey,
				AssetBundleManager.LoadAssetBundleDataNew(basicKey,"Player/Pitcher/P_LEFT_DEFAULT"));

			m_ProgressLabel.text = "40%";
            yield return null;

			//------------------- 스페셜 모션 

			for (int i = 0; i < m_PitcherSpecialMotionList.Length; ++i)
			{
				if (m_PitcherSpecialMotionList[i] != string.Empty)
				{
                    string key = "AssetBundle_Player_" + Path.GetFileName(m_PitcherSpecialMotionList[i]);
					if (GlobalData.GetPlayerCacheManager().FindObj(key) == null)
					{
						GlobalData.GetPlayerCacheManager().AddObj(key,
							AssetBundleManager.LoadAssetBundleDataNew(key,
							m_PitcherSpecialMotionList[i]));
					}
				}
			}

			m_ProgressLabel.text = "50%";
			yield return null;

            for (int i = 0; i < m_BatterSpecialMotionList.Length; ++i)
			{
				if (m_BatterSpecialMotionList[i] != string.Empty)
				{
                    string key = "AssetBundle_Player_" + Path.GetFileName(m_BatterSpecialMotionList[i]);
					if (GlobalData.GetPlayerCacheManager().FindObj(key) == null)
					{
						GlobalData.GetPlayerCacheManager().AddObj(key,
							AssetBundleManager.LoadAssetBundleDataNew(key,
							m_BatterSpecialMotionList[i]));
					}
				}
			}

			m_ProgressLabel.text = "60%";
			yield return null;

            // This one table is used for the uniform meshes, the equipment IDs and the four fixed
            // item IDs below. The cast uses "as", so a table of a different type gives null.
            BPlayerPartsItemTBL bPartsItemTBL
                = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;
            
            BPlayerPartsItem bPartsItem = null;
			// 시각교체물 
            
            for (int i = 0; i < 19; ++i)
            {
                // Cleared each pass so only the item found for this slot is used. The lookup's
                // return value is ignored, and the null test below decides whether a mesh is
                // loaded.
                bPartsItem = null;
				uint meshID = (uint)m_bCpuTeamUniform.m_Mesh[i];
				if( meshID == 0 && 
					m_bCpuTeamUniform_Default != null )
				{
					meshID = (uint)m_bCpuTeamUniform_Default.m_Mesh[i];
				}

				if( meshID > 0 )
				{
	                if (bPartsItemTBL.FindFromTBL(meshID, out bPartsItem) == false)
    	                {}

        	        if (bPartsItem != null)
            	    {
						// Item meshes use the "AssetBundle_Item_" key prefix. Both teams' uniforms
						// and the equipment share this prefix, so a mesh used by both is loaded
						// once through the FindObj check.
						string key = "AssetBundle_Item_" + Path.GetFileName(bPartsItem.m_MeshName);
						if (GlobalData.GetPlayerCacheManager().FindObj(key) == null)
						{
							GlobalData.GetPlayerCacheManager().AddObj(key,
								AssetBundleManager.LoadAssetBundleDataNew(key,
								bPartsItem.m_MeshName));
						}
    	            }
				}
            }

			m_ProgressLabel.text = "70%";
            yield return null;

            // The same 19-slot pass for the player's own uniform. It falls back to
            // m_bMyTeamUniform_Default, which InitializeMatchDayMode does not set.
            for (int i = 0; i < 19; ++i)
            {
                bPartsItem = null;
				uint meshID = (uint)m_bMyTeamUniform.m_Mesh[i];
				if( meshID == 0 && 
					m_bMyTeamUniform_Default != null )
				{
					meshID = (uint)m_bMyTeamUniform_Default.m_Mesh[i];
				}

				if( meshID > 0 )
				{
	                if (bPartsItemTBL.FindFromTBL(meshID, out bPartsItem) == false)
    	            { }

        	        if (bPartsItem != null)
            	    {
						string key = "AssetBundle_Item_" + Path.GetFileName(bPartsItem.m_MeshName);
						if (GlobalData.GetPlayerCacheManager().FindObj(key) == null)
						{
							GlobalData.GetPlayerCacheManager().AddObj(key,
								AssetBundleManager.LoadAssetBundleDataNew(key,
								bPartsItem.m_MeshName));
						}
    	            }
				}
            }

			m_ProgressLabel.text = "80%";
            yield return null;

            // An equipment ID missing from the parts item table is logged and skipped, and loading
            // carries on with the next ID.
            for(int i=0; i<m_EquipList.Count; ++i)
            {
                BPlayerPartsItem bPartsEquipItem = null;
                if (bPartsItemTBL.FindFromTBL((uint)m_EquipList[i], out bPartsEquipItem) == true)
                {
					string key = "AssetBundle_Item_" + Path.GetFileName(bPartsEquipItem.m_MeshName);
					if (GlobalData.GetPlayerCacheManager().FindObj(key) == null)
					{
						GlobalData.GetPlayerCacheManager().AddObj(key,
							AssetBundleManager.LoadAssetBundleDataNew(key,
							bPartsEquipItem.m_MeshName));
					}
                }
                else
                {
                    Debug.LogError(" BPlayerPartsItemTBL, NO UID : "+m_EquipList[i]);
                }
            }


            BPlayerPartsItem bHandItem = null;
            // Four fixed item IDs are looked up one after another, reusing bHandItem. Each is
            // loaded only if the table has it and its key is not cached yet.
            if (bPartsItemTBL.FindFromTBL(30060001, out bHandItem))
            {
				string key = "AssetBundle_Item_" + Path.GetFileName(bHandItem.m_MeshName);
				if (GlobalData.GetPlayerCacheManager().FindObj(key) == null)
				{
					GlobalData.GetPlayerCacheManager().AddObj(key,
						AssetBundleManager.LoadAssetBundleDataNew(key,
						bHandItem.m_MeshName));
				}
            }

            if (bPartsItemTBL.FindFromTBL(30060002, out bHandItem))
            {
				string key = "AssetBundle_Item_" + Path.GetFileName(bHandItem.m_MeshName);
				if (GlobalData.GetPlayerCacheManager().FindObj(key) == null)
				{
					GlobalData.GetPlayerCacheManager().AddObj(key,
						AssetBundleManager.LoadAssetBundleDataNew(key,
						bHandItem.m_MeshName));
				}
            }


            if (bPartsItemTBL.FindFromTBL(30060003, out bHandItem))
            {
				string key = "AssetBundle_Item_" + Path.GetFileName(bHandItem.m_MeshName);
				if (GlobalData.GetPlayerCacheManager().FindObj(key) == null)
				{
					GlobalData.GetPlayerCacheManager().AddObj(key,
						AssetBundleManager.LoadAssetBundleDataNew(key,
						bHandItem.m_MeshName));
				}
            }

            if (bPartsItemTBL.FindFromTBL(30060004, out bHandItem))
            {
				string key = "AssetBundle_Item_" + Path.GetFileName(bHandItem.m_MeshName);
				if (GlobalData.GetPlayerCacheManager().FindObj(key) == null)
				{
					GlobalData.GetPlayerCacheManager().AddObj(key,
						AssetBundleManager.LoadAssetBundleDataNew(key,
						bHandItem.m_MeshName));
				}
            }

			m_ProgressLabel.text = "90%";
			yield return null;

			// Called after every preload, just before the scene switch.
			GlobalData.GetPlayerCacheManager().DeactiveObjAll();
        }
        
		// The scene name comes from the level manager. Yielding the AsyncOperation keeps the
		// coroutine alive until the load finishes, and CheckLoadComplete reads the same object to
		// show progress meanwhile.
		m_AsyncLoad = Application.LoadLevelAsync(m_LevelManager.GetLoadSceneName());

		yield return m_AsyncLoad;
	}

	/// <summary>
	/// Returns true when the field is already set or when an object named "LevelManager" is found,
	/// in which case the field is set from its "s_LevelManager" component. Initialize ignores the
	/// return value.
	/// </summary>
	bool AttachingLevelManager()
	{
		if(m_LevelManager != null)
		{
			return true;
		}
		else
		{
			GameObject go = GameObject.Find("LevelManager");
			if(go)
			{
				m_LevelManager = (s_LevelManager)go.GetComponent("s_LevelManager");
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Undoes the registration that Initialize makes with GlobalData.SetGameManager.
	/// </summary>
	public override void Destroy()
	{
		GlobalData.SetGameManager(null);
	}

	/// <summary>
	/// SetGameManager is called before the guard, so every call registers this instance again,
	/// while the rest runs once. Bundles and unused resources are released and the player cache is
	/// cleared before any list is built. Per-mode setup runs only when the target scene is
	/// "HitDefenceLocalScene". The network flag is tested first, then league, otherwise match day.
	/// </summary>
	void Initialize()
    {
		GlobalData.SetGameManager(this);

		if( m_bInitilaize == true )
		{
			return;
		}

		AttachingLevelManager();

        System.GC.Collect();

        AssetBundleManager.UnLoadUncompressedAssetBundleData(false);
        AssetBundleManager.UnLoadInGameUsingBundle();

        Resources.UnloadUnusedAssets();

		// Keeps the device screen from dimming or sleeping during the load.
		Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;

        m_bInitilaize = true;

        GlobalData.GetPlayerCacheManager().ClearAll();

		// The capacity is fixed at 28 for all pitchers of both teams together. Each pitcher can
		// add up to two names, and every write goes to the current counter index.
		m_PitcherSpecialMotionList = new string[28];
		for( uint i=0; i < 28; ++i )
		{
			m_PitcherSpecialMotionList[i] = string.Empty;
		}

		m_BatterSpecialMotionList = new string[28];
		for( uint i=0; i < 28; ++i )
		{
			m_BatterSpecialMotionList[i] = string.Empty;
		}

		// Seed entries added before any player-specific texture. SettingTextureList then appends
		// to these same lists, skipping paths already present.
		m_BackNameTexture.Add("Btexture/MNAM99999");
		m_PlayerPhotoTexture.Add("Texture/PlayerPhoto/CARD_L");
		m_PlayerPhotoTexture.Add("Texture/PlayerPhoto/CARD_L2");
		m_PlayerPhotoTexture.Add("Texture/PlayerPhoto/CARD_S");

        if(m_LevelManager.GetLoadSceneName() == "HitDefenceLocalScene")
		{
			if( GlobalData.g_bNetworkBattleMode )
			{	InitializeNetworkMode();	}
			else if( GlobalData.g_bLeagueMode )
			{
				InitializeGameMode();
			}
			else
			{   InitializeMatchDayMode(); }

		}
    }

	void InitializeHomerunMode()
    {
	}

	/// <summary>
	/// Setup for network battles. The opponent is m_NetworkOtherTeamData. Which side is home
	/// decides the uniforms, the stadium and which GlobalData rotation each side uses. Motion,
	/// texture and equipment lists are built from the opponent's card manager first and then from
	/// the player's. Finally all four uniform records, including both defaults, are looked up.
	/// </summary>
	void InitializeNetworkMode()
    {
		int			myPitcherRot = 0;
		int			cpuPitcherRot = 0;

		uint		selectedStadiumUID = 0;
		uint		myUniformID = 0;
		uint		cpuUniformID = 0;

		uint		cpuUniformUID = 0;
		uint		myHomeUniform = 0;

        // Both counters are reset so this mode fills the motion arrays from slot 0.
        m_CurrPitcherMotionCount = 0;
        m_CurrBatterMotionCount = 0;

		m_LoadSceneUI.SetLogo(m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID, m_LevelManager.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID);


        BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam cpuTeam = null;
        // A missing team returns early, before the uniforms are looked up, so the uniform fields
        // keep their previous values.
        if (teamTBL.FindFromTBL(m_LevelManager.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID, out cpuTeam) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.g_OtherTeamUID);
            return;
        }	

		// The visitor wears its away uniform. When the player is at home, the opponent uses
		// m_AwayUniform. The player's default, set below, is the home uniform at home and the away
		// uniform otherwise.
		if( GlobalData.g_bMyHomeGround == true)
		{
			cpuUniformUID = cpuTeam.m_AwayUniform;
		}
		else
		{	
			cpuUniformUID = cpuTeam.m_HomeUniform;
		}

		// Both branches below copy this stored value back into cpuUniformID.
		GlobalData.g_OpponentUniformID = cpuUniformUID;

		BTeam	myTeam = null;
        if (teamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out myTeam) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
            return;
        }

		if( GlobalData.g_bMyHomeGround == true)
		{
			myHomeUniform = myTeam.m_HomeUniform;
		}
		else
		{	
			myHomeUniform = myTeam.m_AwayUniform;
		}

        UInt32 stadiumID = 0;

        if(GlobalData.g_bMyHomeGround)
		{
            // Home side uses g_HomeRotation and away side uses g_AwayRotation, so the two
            // rotations swap depending on who is home.
            myPitcherRot = (int)GlobalData.g_HomeRotation;
            cpuPitcherRot = (int)GlobalData.g_AwayRotation;

            myUniformID = GameRule.GetUniformID(true);
            cpuUniformID = GlobalData.g_OpponentUniformID;

            // The stadium is the home team's ground: the player's own ground at home, otherwise
            // the opponent's.
            stadiumID = myTeam.m_HomeGround;
		}
		else
		{
            cpuPitcherRot = (int)GlobalData.g_HomeRotation;
            myPitcherRot = (int)GlobalData.g_AwayRotation;
  
            myUniformID = GameRule.GetUniformID(false);
            cpuUniformID = GlobalData.g_OpponentUniformID;

            stadiumID = cpuTeam.m_HomeGround;
		}

		// 둘 중 하나가 홈인걸로 넘어오지 않아서 강제로 원정팀 유니폼 코드 셋팅 
		if( cpuUniformID == 0 )
		{
			cpuUniformID = cpuUniformUID;
		}

         BCommonGroundTBL commonGroundTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround nstadium = null;
        if ( commonGroundTBL.GetTBL().TryGetValue(stadiumID, out nstadium) == false)
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + stadiumID);
        }

		selectedStadiumUID = nstadium.m_UID;
        
		// The stored ground name is the stadium resource name with "stadium" removed. For example,
		// "stadiumX" becomes "X".
		GlobalData.g_groundFileName = nstadium.m_Resource.Replace("stadium", string.Empty);

		uint[] cardIDList = null;

        // cardIDList is reused for each out call. From the starting list only the entry at the
        // rotation index is processed, while every sub pitcher, starter and sub batter is
        // processed. The rotation value must be a valid index into the starting list.
        m_LevelManager.m_NetworkOtherTeamPlayerCardManager.GetStartingPitcherList(out cardIDList);
        SettingPitcherMotionList(cardIDList[cpuPitcherRot]);

        m_LevelManager.m_NetworkOtherTeamPlayerCardManager.GetSubPitcherList(out cardIDList);
        SettingPitcherMotionList(cardIDList);

        m_LevelManager.m_NetworkOtherTeamPlayerCardManager.GetStartingBatterList(out cardIDList);
        SettingBatterMotionList(cardIDList);

        m_LevelManager.m_NetworkOtherTeamPlayerCardManager.GetSubBatterList(out cardIDList);
        SettingBatterMotionList(cardIDList, true);


        m_LevelManager.m_MyTeamPlayerCardManager.GetStartingPitcherList(out cardIDList);
        SettingPitcherMotionList(cardIDList[myPitcherRot]);

        m_LevelManager.m_MyTeamPlayerCardManager.GetSubPitcherList(out cardIDList);
        SettingPitcherMotionList(cardIDList);

        m_LevelManager.m_MyTeamPlayerCardManager.GetStartingBatterList(out cardIDList);
        SettingBatterMotionList(cardIDList);

        m_LevelManager.m_MyTeamPlayerCardManager.GetSubBatterList(out cardIDList);
        SettingBatterMotionList(cardIDList, true);

		// 팀별 유니폼 텍스톄 리스트
        BplayerTeamUniformTBL playerTeamUniformTBL 
            = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;

        // Lookup failures are only logged. OnLoad later reads m_bCpuTeamUniform and
        // m_bMyTeamUniform directly.
        if (playerTeamUniformTBL.FindFromTBL(cpuUniformID, out m_bCpuTeamUniform) == false)
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + cpuUniformID);

        if (playerTeamUniformTBL.FindFromTBL(myUniformID, out m_bMyTeamUniform) == false)
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + myUniformID);

        if (playerTeamUniformTBL.FindFromTBL(myHomeUniform, out m_bMyTeamUniform_Default) == false)
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + myHomeUniform);

        if (playerTeamUniformTBL.FindFromTBL(cpuUniformUID, out m_bCpuTeamUniform_Default) == false)
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + cpuUniformUID);
    }

	/// <summary>
	/// Setup for match-day play. The opponent comes from MatchDayManager's AITeam. Lineups from
	/// MatchDayManager and from m_MyTeamPlayerCardManager are added. Only the two chosen uniform
	/// records are set, so the _Default fields keep their earlier values, null on a fresh instance,
	/// and OnLoad then uses no fallback mesh.
	/// </summary>
	void InitializeMatchDayMode()
	{
		int			myPitcherRot = 0;
		int			cpuPitcherRot = 0;
		
		uint		myUniformID = 0;
		uint		cpuUniformUID = 0;

		BTeam			cpuTeam = null;
		BTeamTBL 		teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		
		if (teamTBL.FindFromTBL((uint)Singlton<MatchDayManager>.I.AITeam, out cpuTeam) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.g_OtherTeamUID);
			return;
		}	

		if( GlobalData.IsMyHomeGround() == true)
		{
			// Both rotation values are set to the same rot whichever side is home. Only the
			// uniforms differ: the player's uniform is chosen for home or away, and the opponent
			// wears the other one.
			myPitcherRot = Singlton<MatchDayManager>.I.rot;
			cpuPitcherRot = Singlton<MatchDayManager>.I.rot;

			myUniformID = GameRule.GetUniformID(true);
            cpuUniformUID = cpuTeam.m_AwayUniform;
		}
		else
		{	
			cpuPitcherRot = Singlton<MatchDayManager>.I.rot;
			myPitcherRot = Singlton<MatchDayManager>.I.rot;
			
			myUniformID = GameRule.GetUniformID(false);
			cpuUniformUID = cpuTeam.m_HomeUniform;
		}

		m_LoadSceneUI.SetLogo(m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID, GlobalData.g_OtherTeamUID);
		
		BTeam	myTeam = null;
		// The team record is used only as an existence check. Failure returns before any motion or
		// uniform data is set.
		if (teamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out myTeam) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
			return;
		}
		
		uint[] cardIDList = null;
		SettingPitcherMotionList(Singlton<MatchDayManager>.I.m_StartingPitcherList[myPitcherRot].GetCardID());
		
		// The fixed sizes read that many entries from the MatchDayManager lists: 6 sub pitchers
		// and 9 starting batters. Sub batters number 5 when bDH is set, otherwise 6. Each list
		// must hold at least that many entries.
		uint[] subP = new uint[6];
		for(int i = 0; i < subP.Length; i++)
			subP[i] = Singlton<MatchDayManager>.I.m_SubPitcherList[i].GetCardID();
		
		SettingPitcherMotionList(subP);
		
		uint[] starB = new uint[9];
		for(int i = 0; i < starB.Length; i++)
			starB[i] = Singlton<MatchDayManager>.I.m_StartingBatterList[i].GetCardID();
		
		SettingBatterMotionList(starB);
		
		uint[] subB;
		
		if(Singlton<MatchDayManager>.I.bDH)
		{
			subB = new uint[5];
			for(int i = 0; i < subB.Length; i++)
				subB[i] = Singlton<MatchDayManager>.I.m_SubBatterList[i].GetCardID();
		}
		else
		{
			subB = new uint[6];
			for(int i = 0; i < subB.Length; i++)
				subB[i] = Singlton<MatchDayManager>.I.m_SubBatterList[i].GetCardID();
		}
		
		SettingBatterMotionList(subB, true);
		
		// A second set of lineups, read from m_MyTeamPlayerCardManager and indexed by
		// cpuPitcherRot, which equals myPitcherRot here. The duplicate checks keep shared motion
		// and texture paths from being added twice.
		m_LevelManager.m_MyTeamPlayerCardManager.GetStartingPitcherList(out cardIDList);
		SettingPitcherMotionList(cardIDList[cpuPitcherRot]);
		
		m_LevelManager.m_MyTeamPlayerCardManager.GetSubPitcherList(out cardIDList);
		SettingPitcherMotionList(cardIDList);
		
		m_LevelManager.m_MyTeamPlayerCardManager.GetStartingBatterList(out cardIDList);
		SettingBatterMotionList(cardIDList);
		
		m_LevelManager.m_MyTeamPlayerCardManager.GetSubBatterList(out cardIDList);
		SettingBatterMotionList(cardIDList, true);
		
		// 팀별 유니폼 텍스톄 리스트
		BplayerTeamUniformTBL	playerTeamUniformTBL 
			= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		
		if (playerTeamUniformTBL.FindFromTBL(cpuUniformUID, out m_bCpuTeamUniform) == false)
		{	Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + cpuUniformUID);	}
		if (playerTeamUniformTBL.FindFromTBL(myUniformID, out m_bMyTeamUniform) == false)
		{	Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + myUniformID);	}
	}

	/// <summary>
	/// Setup used for league games. The opponent's team UID comes from the AI league simulation
	/// when its game is on, otherwise from g_OtherTeamUID. Rotations come from the post-season
	/// round or from today's schedule. Motion lists are built for the opponent first and then for
	/// the player. Three uniform records are looked up and m_bCpuTeamUniform_Default is not set.
	/// </summary>
	void InitializeGameMode()
	{
        bool       isAILeagueSimulationTeam = false;

		int			myPitcherRot = 0;
		int			cpuPitcherRot = 0;
		
		uint		myUniformID = 0;
		uint		cpuUniformID = 0;
		uint		myHomeUniform = 0;
		uint		cpuUniformUID = 0;

        m_CurrPitcherMotionCount = 0;
        m_CurrBatterMotionCount = 0;

		uint		myTeam_UID = 0;

		uint		cpu_Pitcher_ID	= 0;
		uint		my_Pitcher_ID	= 0;

		BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

		if( GlobalData.g_bLeagueMode == true)
		{
			// This first pass picks the opponent UID only for the logo. The block below repeats
			// the choice and also reads both simulated pitchers.
			isAILeagueSimulationTeam = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameOn;

			if(isAILeagueSimulationTeam == true)
			{
				if(GlobalData.IsMyHomeGround() == true)
					cpuUniformUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_UID;
				else
					cpuUniformUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_UID;
			}
			else
			{
				cpuUniformUID = GlobalData.g_OtherTeamUID;
			}
		}
		else
		{
			cpuUniformUID = GlobalData.g_OtherTeamUID;
		}

		m_LoadSceneUI.SetLogo(m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID, cpuUniformUID);

		if( GlobalData.g_bLeagueMode == true)
		{
			isAILeagueSimulationTeam = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameOn;

			if( isAILeagueSimulationTeam == true )
			{
				if( GlobalData.IsMyHomeGround() == true )
				{
					// Team index 0 supplies the opponent when the player is at home and index 1
					// when away. The player's pitcher comes from the other index.
					cpuUniformUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_UID;

					cpu_Pitcher_ID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Pitcher.GetPlayerCardInfo().GetCardID();
					my_Pitcher_ID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Pitcher.GetPlayerCardInfo().GetCardID();
					myUniformID = GameRule.GetUniformID(true);
				}
				else
				{
					cpuUniformUID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_UID;

					cpu_Pitcher_ID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Pitcher.GetPlayerCardInfo().GetCardID();
					my_Pitcher_ID = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Pitcher.GetPlayerCardInfo().GetCardID();
					
					myUniformID = GameRule.GetUniformID(false);
				}
			}
			else
			{
				cpuUniformUID = GlobalData.g_OtherTeamUID;

				myTeam_UID = 0;

				// This UID only feeds the existence check below, and failure returns before the
				// rotations and uniforms are set.
				if(GlobalData.IsMyHomeGround() == true)
				{
					myTeam_UID = m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID;
					myUniformID = GameRule.GetUniformID(true);
				}
				else
				{
					myTeam_UID = GlobalData.g_OtherTeamUID;
					myUniformID = GameRule.GetUniformID(false);
				}

                BTeam leagueTeam = null;
                if (teamTBL.FindFromTBL(myTeam_UID, out leagueTeam) == false)
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + myTeam_UID);
                    return;
                }

				if(m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeason)
				{
					// In the post-season both rotations are the round modulo 5. For example, round
					// 7 gives 2 for both sides.
					myPitcherRot = m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueMyRound % 5;
					cpuPitcherRot = m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueMyRound % 5;
				}
				else
				{
			        // Scans today's rounds for the one that contains the player's team and takes
			        // that side's rotation. The player takes the home rotation when listed as
			        // home, otherwise the away one. If no round matches, both rotations stay 0.
			        foreach (TeamRoundInfo info in m_LevelManager.m_GameDataStorage.m_MonthScheduleInfo[m_LevelManager.m_GameDataStorage.m_LeagueData.m_Month].m_DailyScheduleInfo[m_LevelManager.m_GameDataStorage.m_LeagueData.m_Day].m_TeamRoundInfo)
			        {

			            if (m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_homeTeam)
			            {
			                myPitcherRot = info.m_homeTeamPitcherRot;
			                cpuPitcherRot = info.m_awayTeamPitcherRot;
			                break;
			            }
			            else if (m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_awayTeam)
			            {
			                cpuPitcherRot = info.m_homeTeamPitcherRot;
			                myPitcherRot = info.m_awayTeamPitcherRot;
			                break;
			            }
			        }	
				}
			}
		}
		else
		{}

        BTeam cpuTeam = null;
        if (teamTBL.FindFromTBL(cpuUniformUID, out cpuTeam) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.g_OtherTeamUID);
            return;
        }	

		// As in the other modes, the opponent wears its away uniform when the player is at home,
		// and the player's default uniform follows the player's side.
		if( GlobalData.IsMyHomeGround() == true)
		{
			cpuUniformID = cpuTeam.m_AwayUniform;
		}
		else
		{	
			cpuUniformID = cpuTeam.m_HomeUniform;
		}

		BTeam	myTeam = null;
        if (teamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out myTeam) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
            return;
        }

		if( GlobalData.IsMyHomeGround() == true)
		{
			myHomeUniform = myTeam.m_HomeUniform;
		}
		else
		{	
			myHomeUniform = myTeam.m_AwayUniform;
		}

		if( isAILeagueSimulationTeam == true )
		{
            // 홈 원정 고정적인 테이블을 OtherTeam 과 동일하게 맞춰둔다 따라서 같은 파일을 이용하게되면 중복으로 처리 된다. 따라서 팀 구분자를 통해서 처리 하도록 한다. 
			SettingPitcherMotionList(cpu_Pitcher_ID);

            if (GlobalData.g_bLeagueMode == true)
            {
				// The opponent's subs and lineups come from the same simulated team index as its
				// pitcher, 0 at home and 1 away. The player's side below uses the opposite index.
				SettingPitcherMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 0 : 1].m_PitcherSub);
				SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 0 : 1].m_BatterLineup);
				SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 0 : 1].m_BatterSub, true);
            }
            else
            {
				SettingPitcherMotionList(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 0 : 1].m_PitcherSub);
				SettingBatterMotionList(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 0 : 1].m_BatterLineup);
				SettingBatterMotionList(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 0 : 1].m_BatterSub, true);
            }
		}
		else
		{
			// Without the simulation, the opponent's lists come from its team record: one starter
			// picked by cpuPitcherRot, the sub pitchers, the starting lineup and m_NDHSubBatter as
			// bench.
			SettingPitcherMotionList(cpuTeam.m_StartingPitcher[cpuPitcherRot]);
			SettingPitcherMotionList(cpuTeam.m_SubPitcher);
			
            SettingBatterMotionList(cpuTeam.m_StartingBatterLineUp);
			SettingBatterMotionList(cpuTeam.m_NDHSubBatter, true);
		}

		if( isAILeagueSimulationTeam == true )
		{
			// 홈 원정 고정적인 테이블을 OtherTeam 과 동일하게 맞춰둔다 따라서 같은 파일을 이용하게되면 중복으로 처리 된다. 따라서 팀 구분자를 통해서 처리 하도록 한다. 
			SettingPitcherMotionList(my_Pitcher_ID);

            if (GlobalData.g_bLeagueMode == true)
            {
				SettingPitcherMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 1 : 0].m_PitcherSub);
				SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 1 : 0].m_BatterLineup);
				SettingBatterMotionList( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 1 : 0].m_BatterSub, true);
            }
            else
            {
				SettingPitcherMotionList(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 1 : 0].m_PitcherSub);
				SettingBatterMotionList(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 1 : 0].m_BatterLineup);
				SettingBatterMotionList(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[GlobalData.IsMyHomeGround() == true ? 1 : 0].m_BatterSub, true);
            }
		}
		else
		{
            uint[] cardIDList = null;

            m_LevelManager.m_MyTeamPlayerCardManager.GetStartingPitcherList(out cardIDList);
            SettingPitcherMotionList(cardIDList[myPitcherRot]);

            m_LevelManager.m_MyTeamPlayerCardManager.GetSubPitcherList(out cardIDList);
            SettingPitcherMotionList(cardIDList);

            m_LevelManager.m_MyTeamPlayerCardManager.GetStartingBatterList(out cardIDList);
            SettingBatterMotionList(cardIDList);

            m_LevelManager.m_MyTeamPlayerCardManager.GetSubBatterList(out cardIDList);
            SettingBatterMotionList(cardIDList, true);
		}

		// 팀별 유니폼 텍스톄 리스트
		BplayerTeamUniformTBL	playerTeamUniformTBL 
			= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;

		// Only three records are looked up here. m_bCpuTeamUniform_Default keeps its earlier
		// value, so in OnLoad an opponent slot holding 0 falls back only if that field was set
		// before.
		if (playerTeamUniformTBL.FindFromTBL(cpuUniformID, out m_bCpuTeamUniform) == false)
		{	Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + cpuUniformID);	}
		if (playerTeamUniformTBL.FindFromTBL(myUniformID, out m_bMyTeamUniform) == false)
		{	Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + myUniformID);	}
		if (playerTeamUniformTBL.FindFromTBL(myHomeUniform, out m_bMyTeamUniform_Default) == false)
		{	Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + myHomeUniform);	}
	}

	public override void RJoystickOnPress(RJoyStick stick)
	{}

	public override void RJoyStickOnRelease( RJoyStick stick )
	{}

	public override void RJoyStickOnChange( RJoyStick stick )
	{}

	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo )
	{}
  
	/// <summary>
	/// Progress is truncated to a whole percent. For example, 0.456 gives 45 and the text "45 %".
	/// Nothing updates once isDone is true, so the label keeps its last value.
	/// </summary>
	void CheckLoadComplete()
	{
		if( m_AsyncLoad != null )
		{
			if( m_AsyncLoad.isDone == false )
			{
				int str = (int)(m_AsyncLoad.progress * 100.0f);
				m_ProgressLabel.text = str + " %";
			}
		}
	}

	/// <summary>
	/// Polls progress only under the same condition OnLoad uses to skip preloading. On the preload
	/// path the label is left with the fixed steps that OnLoad sets.
	/// </summary>
	void Update()
    {
		if( GlobalData.GetAssetPatchManager().isPatchEditorTest() == false &&
			(Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion()) )
		{
			CheckLoadComplete();
		}
    }

	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
	{}

	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
	{}

	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go )
	{}


	public override bool OnBackButton()
	{ return false; }

	public override bool OnExitButton()
	{ return false; }

	public override bool OnProgressButton()
	{ return false; }

	/// <summary>
	/// Hands every GUI event to the shared Utility.OnGUI.
	/// </summary>
	void OnGUI()
	{
		Utility.OnGUI();
	}

	/// <summary>
	/// Adds one pitcher by card ID. Base info is built from the ID and its parts record is looked
	/// up, and a missing record is logged and nothing is added. Otherwise it adds the textures, the
	/// non -1 entries of the 17 attack and 17 defence equip slots, and up to two motion paths. The
	/// first path is skipped when it is string.Empty and the second when it is null.
	/// </summary>
	void SettingPitcherMotionList(uint cardID)
	{
		BPlayerPartsTBL	bPartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts		bPartsData = null;

		// 몸체 정보 
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize(cardID);
        
        if (bPartsTBL.FindFromTBL(baseInfo.GetPartsID(), out bPartsData) == false)
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
            return;
        }

        // PartsData 토대로 텍스쳐 목록들 셋팅 한다. 
		SettingTextureList(bPartsData, baseInfo);

		// 게임에 사용되는 사용자 장비 리스트!
        for (int i = 0; i < 17; ++i)
        {
            if (bPartsData.m_AtkEquip[i] != -1)
            {
                if (m_EquipList.Contains(bPartsData.m_AtkEquip[i]) == false) 
				{	m_EquipList.Add(bPartsData.m_AtkEquip[i]);	}
            }

            if (bPartsData.m_defEquip[i] != -1)
            {
                if (m_EquipList.Contains(bPartsData.m_defEquip[i]) == false)
				{	m_EquipList.Add(bPartsData.m_defEquip[i]);	}
            }
        }

		//------------ 스페셜 모션
   		string specialMotionFileName = GameRule.GetPitcherMotionFileName(baseInfo, bPartsData);
		if (specialMotionFileName != string.Empty)
		{
			bool check = false;
            // A linear scan over the filled slots only. A path found by an earlier call for the
            // other team or another pitcher is not added again.
            for (int i = 0; i < m_CurrPitcherMotionCount; ++i)
            {
                if (m_PitcherSpecialMotionList[i] == specialMotionFileName)
                    check = true;
            }

            if (check == false)
            {
                // The write index is the counter, and then the counter moves up. For example, with
                // 3 filled slots the new path goes to index 3 and the counter becomes 4.
                m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = specialMotionFileName;
                ++m_CurrPitcherMotionCount;
            }
		}

   		specialMotionFileName = GameRule.GetPitcherDefaultMotionFileName(baseInfo, bPartsData);
		if (specialMotionFileName != null)
		{
			bool check = false;
            for (int i = 0; i < m_CurrPitcherMotionCount; ++i)
            {
                if (m_PitcherSpecialMotionList[i] == specialMotionFileName)
                    check = true;
            }

            if (check == false)
            {
                m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = specialMotionFileName;
                ++m_CurrPitcherMotionCount;
            }
		}
	}

	/// <summary>
	/// Lineup overload for simulated players. Entries whose card ID is 0 are skipped. A missing
	/// parts record returns from the whole method, so the players after it in the array are not
	/// processed.
	/// </summary>
	void SettingPitcherMotionList(AISimulationPlayer[] LineUp)
	{
		BPlayerPartsTBL	bPartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts		bPartsData = null;
        
        for (int index = 0; index < LineUp.Length; index++)
        {
			if(LineUp[index].GetPlayerCardInfo().GetCardID() == 0)
				continue;
			
            if (bPartsTBL.FindFromTBL(LineUp[index].GetPlayerCardBaseInfo().GetPartsID(), out bPartsData) == false)
            {
                Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + LineUp[index].GetPlayerCardBaseInfo().GetPartsID());
                return;
            }

            // PartsData 토대로 텍스쳐 목록들 셋팅 한다. 
			SettingTextureList(bPartsData, LineUp[index].GetPlayerCardBaseInfo());

			// 게임에 사용되는 사용자 장비 리스트!
            for (int i = 0; i < 17; ++i)
            {
                if (bPartsData.m_AtkEquip[i] != -1)
                {
                    if (m_EquipList.Contains(bPartsData.m_AtkEquip[i]) == false) 
						m_EquipList.Add(bPartsData.m_AtkEquip[i]);
                }

                if (bPartsData.m_defEquip[i] != -1)
                {
                    if (m_EquipList.Contains(bPartsData.m_defEquip[i]) == false)
						m_EquipList.Add(bPartsData.m_defEquip[i]);
                }
            }

            //------------ 스페셜 모션
   			string specialMotionFileName = GameRule.GetPitcherMotionFileName(LineUp[index].GetPlayerCardBaseInfo(), bPartsData);
			if (specialMotionFileName != string.Empty)
			{
				bool check = false;
                for (int i = 0; i < m_CurrPitcherMotionCount; ++i)
                {
                    if (m_PitcherSpecialMotionList[i] == specialMotionFileName)
                        check = true;
                }

                if (check == false)
                {
                    m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = specialMotionFileName;
                    ++m_CurrPitcherMotionCount;
                }
			}

   			specialMotionFileName = GameRule.GetPitcherDefaultMotionFileName(LineUp[index].GetPlayerCardBaseInfo(), bPartsData);
			if (specialMotionFileName != null)
			{
				bool check = false;
                for (int i = 0; i < m_CurrPitcherMotionCount; ++i)
                {
                    if (m_PitcherSpecialMotionList[i] == specialMotionFileName)
                        check = true;
                }

                if (check == false)
                {
                    m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = specialMotionFileName;
                    ++m_CurrPitcherMotionCount;
                }
			}
        }
	}

	/// <summary>
	/// Card-ID overload. Every entry, including 0, gets a fresh base info and a parts lookup. The
	/// first failed lookup ends the method for the remaining IDs.
	/// </summary>
	void SettingPitcherMotionList(uint[] LineUp)
	{
		BPlayerPartsTBL	bPartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;

        for (int index = 0; index < LineUp.Length; index++)
        {
			BPlayerCardBaseInfo Local = new BPlayerCardBaseInfo();
			Local.initialize(LineUp[index]);

            BPlayerParts bPartsData = null;

            if (bPartsTBL.FindFromTBL(Local.GetPartsID(), out bPartsData) == false)
            {
                Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + Local.GetPartsID());
                return;
            }

            // PartsData 토대로 텍스쳐 목록들 셋팅 한다. 
			SettingTextureList(bPartsData, Local);

			// 게임에 사용되는 사용자 장비 리스트!
            for (int i = 0; i < 17; ++i)
            {
                if (bPartsData.m_AtkEquip[i] != -1)
                {
                    if (m_EquipList.Contains(bPartsData.m_AtkEquip[i]) == false) 
						m_EquipList.Add(bPartsData.m_AtkEquip[i]);
                }

                if (bPartsData.m_defEquip[i] != -1)
                {
                    if (m_EquipList.Contains(bPartsData.m_defEquip[i]) == false)
						m_EquipList.Add(bPartsData.m_defEquip[i]);
                }
            }

			//------------ 스페셜 모션
			string specialMotionFileName = GameRule.GetPitcherMotionFileName(Local, bPartsData);
			if (specialMotionFileName != string.Empty)
			{
				bool check = false;
				for (int i = 0; i < m_CurrPitcherMotionCount; ++i)
				{
					if (m_PitcherSpecialMotionList[i] == specialMotionFileName)
						check = true;
				}
				
				if (check == false)
				{
					m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = specialMotionFileName;
					++m_CurrPitcherMotionCount;
				}
			}
			
			specialMotionFileName = GameRule.GetPitcherDefaultMotionFileName(Local, bPartsData);
   			if (specialMotionFileName != null)
   			{
   				bool check = false;
                for (int i = 0; i < m_CurrPitcherMotionCount; ++i)
                {
                    if (m_PitcherSpecialMotionList[i] == specialMotionFileName)
                        check = true;
                }

                if (check == false)
                {
                    m_PitcherSpecialMotionList[m_CurrPitcherMotionCount] = specialMotionFileName;
                    ++m_CurrPitcherMotionCount;
                }
   			}
        }
	}

	/// <summary>
	/// Batter version for simulated players. Card ID 0 is skipped, and base info is rebuilt from
	/// the card ID. The one motion path per player comes directly from the parts record's
	/// m_MotionFileNmae, and an empty string adds nothing. Batters fill their own 28-slot array and
	/// counter, separate from the pitchers.
	/// </summary>
	void SettingBatterMotionList(AISimulationPlayer[] LineUp, bool bSub = false)
	{
		BPlayerPartsTBL	bPartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts		bPartsData = null;
        
        for (int index = 0; index < LineUp.Length; index++)
        {
			if(LineUp[index].GetPlayerCardInfo().GetCardID() == 0)
				continue;
			
			// 임시로 사용되는 구조체!
			BPlayerCardBaseInfo  bPlayerInfo = new BPlayerCardBaseInfo();
			bPlayerInfo.initialize(LineUp[index].GetPlayerCardInfo().GetCardID());
			
            if (bPartsTBL.FindFromTBL(bPlayerInfo.GetPartsID(), out bPartsData) == false)
            {
                Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + bPlayerInfo.GetPartsID());
                return;
            }

            // PartsData 토대로 텍스쳐 목록들 셋팅 한다. 
			SettingTextureList(bPartsData, bPlayerInfo);

			// 게임에 사용되는 사용자 장비 리스트!
            for (int i = 0; i < 17; ++i)
            {
                if (bPartsData.m_AtkEquip[i] != -1)
                {
                    if (m_EquipList.Contains(bPartsData.m_AtkEquip[i]) == false) 
						m_EquipList.Add(bPartsData.m_AtkEquip[i]);
                }

                if (bPartsData.m_defEquip[i] != -1)
                {
                    if (m_EquipList.Contains(bPartsData.m_defEquip[i]) == false)
						m_EquipList.Add(bPartsData.m_defEquip[i]);
                }
            }

			if (bPartsData.m_MotionFileNmae != string.Empty)
            {
                string specialMotionFileName = bPartsData.m_MotionFileNmae;

                bool check = false;
                // Only the filled slots are compared. This keeps batters who share a motion file,
                // across both teams, down to one slot.
                for (int i = 0; i < m_CurrBatterMotionCount; ++i )
                {
                    if(m_BatterSpecialMotionList[i] == specialMotionFileName)
                        check = true;
                }

                if (check == false)
                {
                        m_BatterSpecialMotionList[m_CurrBatterMotionCount] = specialMotionFileName;
						m_CurrBatterMotionCount++;
                }
            }
        }
	}

	/// <summary>
	/// Card-ID batter overload. Every ID is processed and none is skipped for 0. A missing parts
	/// record returns and drops the rest of the array.
	/// </summary>
	void SettingBatterMotionList(uint[] LineUp, bool bSub = false)
	{
		BPlayerPartsTBL	bPartsTBL	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		
		for (int index = 0; index < LineUp.Length; index++)
		{
			BPlayerCardBaseInfo  bPlayerInfo = new BPlayerCardBaseInfo();
			bPlayerInfo.initialize(LineUp[index]);
			
            BPlayerParts bPartsData = null;

            if (bPartsTBL.FindFromTBL(bPlayerInfo.GetPartsID(), out bPartsData) == false)
            {
                Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + bPlayerInfo.GetPartsID());
                return;
            }

            // PartsData 토대로 텍스쳐 목록들 셋팅 한다. 
			SettingTextureList(bPartsData, bPlayerInfo);

			// 게임에 사용되는 사용자 장비 리스트!
            for (int i = 0; i < 17; ++i)
            {
                if (bPartsData.m_AtkEquip[i] != -1)
                {
                    if (m_EquipList.Contains(bPartsData.m_AtkEquip[i]) == false) 
						m_EquipList.Add(bPartsData.m_AtkEquip[i]);
                }

                if (bPartsData.m_defEquip[i] != -1)
                {
                    if (m_EquipList.Contains(bPartsData.m_defEquip[i]) == false)
						m_EquipList.Add(bPartsData.m_defEquip[i]);
                }
            }

			if (bPartsData.m_MotionFileNmae != string.Empty)
            {
                string specialMotionFileName = bPartsData.m_MotionFileNmae;

                bool check = false;
                for (int i = 0; i < m_CurrBatterMotionCount; ++i )
                {
                    if(m_BatterSpecialMotionList[i] == specialMotionFileName)
                        check = true;
                }

                if (check == false)
                {
                        m_BatterSpecialMotionList[m_CurrBatterMotionCount] = specialMotionFileName;
						m_CurrBatterMotionCount++;
                }
            }
        }
	}

	/// <summary>
	/// Adds the texture paths one player needs: the part name texture, the front and back number
	/// textures picked from the player's number, and the large and small photos. Each path is added
	/// only when its list does not already hold it, so a number shared by many players adds its
	/// paths once.
	/// </summary>
	void SettingTextureList(BPlayerParts BPartsData, BPlayerCardBaseInfo BaseInfo)
	{
		bool check = false;

		// 전면 이미지 
		for (int i = 0; i < m_BackNameTexture.Count; ++i)
		{
			if (m_BackNameTexture[i] == BPartsData.m_PartsNameTexture)
				check = true;
		}

		if (check == false)
			m_BackNameTexture.Add(BPartsData.m_PartsNameTexture);

		// 등번호 전면 이미지 - Back_P 1/2
		string Back_P1 = null;
		string Back_P2 = null;

		// 등번호 후면 이미지 - Back_N 1/2
		string Back_N1 = null;
		string Back_N2 = null;

		int value = BaseInfo.GetBackNo();

		// Numbers above 99 map every number texture to digit 0. For example, 120 gives
		// "BTexture/MBNS22000" for both front paths and "BTexture/MBNM22000" for both back paths.
		if (value > 99)
		{
			Back_P1 = "BTexture/MBNS2200" + 0;
			Back_P2 = "BTexture/MBNS2200" + 0;
			
			Back_N1 = "BTexture/MBNM2200" + 0;
			Back_N2 = "BTexture/MBNM2200" + 0;
		}
		else if (value > 9)
		{
			// Two-digit numbers split into tens and ones. For example, 27 gives first 2 and second
			// 7, so "BTexture/MBNS22002" and "BTexture/MBNS22007", with the same digits on the
			// MBNM paths.
			int first  = value / 10;
			int second = value % 10;

			Back_P1 = "BTexture/MBNS2200" + first;
			Back_P2 = "BTexture/MBNS2200" + second;
			
			Back_N1 = "BTexture/MBNM2200" + first;
			Back_N2 = "BTexture/MBNM2200" + second;
		}
		else
		{
			// Numbers from 0 to 9 use the 1100 and 1200 prefixes with the same digit. For example,
			// 5 gives "BTexture/MBNS11005" and "BTexture/MBNS12005".
			Back_P1 = "BTexture/MBNS1100" + value;
			Back_P2 = "BTexture/MBNS1200" + value;
			
			Back_N1 = "BTexture/MBNM1100" + value;
			Back_N2 = "BTexture/MBNM1200" + value;
		}

		check = false;

		for (int i = 0; i < m_BackNameTexture.Count; ++i)
		{
			if (m_BackNameTexture[i] == Back_P1)
				check = true;
		}
		
		if (check == false)
			m_BackNameTexture.Add(Back_P1);
		
		check = false;
		
		for (int i = 0; i < m_BackNameTexture.Count; ++i)
		{
			if (m_BackNameTexture[i] == Back_P2)
				check = true;
		}
		
		if (check == false)
			m_BackNameTexture.Add(Back_P2);
		
		check = false;
			
		for (int i = 0; i < m_BackNameTexture.Count; ++i)
		{
			if (m_BackNameTexture[i] == Back_N1)
				check = true;
		}
		
		if (check == false)
			m_BackNameTexture.Add(Back_N1);

		check = false;
		
		for (int i = 0; i < m_BackNameTexture.Count; ++i)
		{
			if (m_BackNameTexture[i] == Back_N2)
				check = true;
		}

		if (check == false)
			m_BackNameTexture.Add(Back_N2);

		check = false;

		// The two photo getters are called again for each comparison. Their paths join the seeded
		// card paths, and OnLoad loads them under the "AssetBundle_Texture_PlayerPhoto_" key
		// prefix.
		for (int i = 0; i < m_PlayerPhotoTexture.Count; ++i)
		{
			if (m_PlayerPhotoTexture[i] == BaseInfo.GetPhotoFileName())
				check = true;
		}

		if (check == false)
			m_PlayerPhotoTexture.Add(BaseInfo.GetPhotoFileName());

		check = false;

		for (int i = 0; i < m_PlayerPhotoTexture.Count; ++i)
		{
			if (m_PlayerPhotoTexture[i] == BaseInfo.GetSmallPhotoFileName())
				check = true;
		}
		
		if (check == false)
			m_PlayerPhotoTexture.Add(BaseInfo.GetSmallPhotoFileName());
	}
}
