/*
 * Player drives one on-field character: a Unity object built on a base skeleton, an optional
 * shadow copy, equipment parts, and a table that maps each motion slot to an animation clip id.
 * The constructor sizes the part arrays and fills the catcher and runner blocks of that table. The
 * hit and pitch blocks come from data through their setters, and the hit setter also fixes
 * handedness. BuildEquip needs m_BaseObject, m_PlayerData and m_BipedLinker already set. It
 * attaches uniform meshes, then role items, by re-binding prefab meshes onto the base skeleton,
 * and finally paints the back number. The animation, position and facing calls act on the base
 * object and mirror onto m_ShadowObject when it is set.
 */
using UnityEngine;

public class Player
{
	/// <summary>
	/// SetPosition casts its ground ray downward from this height.
	/// </summary>
	private const float				START_RAYCAST_POINT = 100f;
	/// <summary>
	/// This is the ray length, so the ray covers heights from +100 down to -100 and misses ground
	/// outside that band.
	/// </summary>
	private const float				END_RAYCAST_POINT = 200f;

	public uint						m_ServerID;
	public string					m_UserID = string.Empty;
	public MAIN_ROLE				m_eMainRole = MAIN_ROLE.eMR_NONE;
	public GAME_ROLE				m_eGameRole = GAME_ROLE.eGR_NONE;
	public PLAYER_CONTROLER			m_eControler = PLAYER_CONTROLER.ePC_NONE;

	public BPlayerCardBaseInfo		m_PlayerData = null;
	
	public GameObject				m_BaseObject = null;
	public GameObject				m_ShadowObject = null;
	
	/// <summary>
	/// Indexed by ITEM_EQUIP. Each entry holds the re-bound LOD objects of one attached item, and
	/// null means nothing is attached in that slot.
	/// </summary>
	public PartsObject[] 			m_Parts	= null;
	/// <summary>
	/// Indexed by TEAM_UNIFORM_MATCH and filled the same way as m_Parts, but only by the uniform
	/// path in BuildTeamEquip.
	/// </summary>
	public PartsObject[] 			m_Teamparts	= null;

	/// <summary>
	/// Set only through SetLeftHitter, which SetPlayerHitMotionTypeList calls after loading a hit
	/// table.
	/// </summary>
	private bool					m_bIsLeftHitter;
	private BipedLinker				m_BipedLinker = null;
	private MotionEvent				m_MotionEvent = null;

	/// <summary>
	/// Indexed by PLAYER_MOTION_TYPE, with hit, pitch, catcher and runner clips each in their own
	/// range of slots. Values are PLAYER_MOTION2 ids, and a slot no setter has written stays 0.
	/// </summary>
	private uint[]					m_PlayerMotionTypeList = new uint [0xff];

	/// <summary>
	/// Only the catcher and runner blocks are filled here, because they need no per-player data.
	/// Hit and pitch slots stay 0 until their setters run.
	/// </summary>
	public Player()
	{
		m_eMainRole = MAIN_ROLE.eMR_NONE;
		m_eGameRole = GAME_ROLE.eGR_NONE;
		m_eControler = PLAYER_CONTROLER.ePC_NONE;
		m_UserID = string.Empty;

		m_Parts = new PartsObject[(int)ITEM_EQUIP.eIE_MAX];
		m_Teamparts = new PartsObject[(int)TEAM_UNIFORM_MATCH.eTUM_MAX];

		SetPlayerCatcherMotionTypeList();
		SetPlayerRunnerMotionTypeList();
	}

	/// <summary>
	/// Drops the reference only; the part objects are destroyed by ClearAllEquip, not here.
	/// </summary>
	~Player()
	{
		m_Parts = null;
	}

	/// <summary>
	/// Call this before playing any hit-slot motion. Until then those slots map to clip id 0, and
	/// IsLeftHitter keeps whatever it held before.
	/// </summary>
	public void SetPlayerHitMotionTypeList(uint [] pDatalist)
	{
		// pDatalist must hold at least ePMT_B_MAX entries; the hit block starts at slot zero of
		// the clip table.
		for (int index = 0; index < (int)PLAYER_MOTION_TYPE.ePMT_B_MAX; index++)
		{
			m_PlayerMotionTypeList[index] = pDatalist[index];
		}

		// Batting handedness is inferred from the first hit clip: any id at or above
		// B_L_cancel marks a left hitter, so the clip enum must keep every left-handed batter
		// clip from that value upward.
		if (m_PlayerMotionTypeList[(int)PLAYER_MOTION_TYPE.ePMT_B_CANCEL] >= (int)PLAYER_MOTION2.B_L_cancel)
		{
			SetLeftHitter(true);
		}
		else
		{
			SetLeftHitter(false);
		}
	}
	/// <summary>
	/// Unlike the hit setter, this leaves the handedness flag alone.
	/// </summary>
	public void SetPlayerPitchMotionTypeList(uint [] pDatalist)
	{
		for (int index= 0; index < (int)PLAYER_MOTION_TYPE.ePMT_P_MAX; index++)
		{
			// Pitch clips go into the block that starts at ePMT_P_RETURN, so pDatalist needs at
			// least ePMT_P_MAX entries and the block must end before slot 255.
			m_PlayerMotionTypeList[(int)PLAYER_MOTION_TYPE.ePMT_P_RETURN + index] = pDatalist[index];
		}
	}

	/// <summary>
	/// Writes the same values each time, so calling it again after the constructor changes nothing.
	/// </summary>
	public void SetPlayerCatcherMotionTypeList()
	{
		for (int index = 0; index < (int)PLAYER_MOTION_TYPE.ePMT_C_MAX; ++ index)
		{
			// Catcher clips are fixed, not read from data: slot k of the catcher block gets
			// HD_return_1 + k, so the clip enum must list them in the same order as
			// the motion types.
			m_PlayerMotionTypeList[(int)PLAYER_MOTION_TYPE.ePMT_C_RETURN_1 + index] = (uint)((int)PLAYER_MOTION2.HD_return_1 + index);
		}
	}

	public void SetPlayerRunnerMotionTypeList()
	{
		for (int index = 0; index < (int)PLAYER_MOTION_TYPE.ePMT_R_MAX; ++ index)
		{
			// Runner clips follow the same fixed rule, starting at R_finish; e.g. the
			// third runner slot gets that id + 2.
			m_PlayerMotionTypeList[(int)PLAYER_MOTION_TYPE.ePMT_R_FINISH + index] = (uint)((int)PLAYER_MOTION2.R_finish + index);
		}
	}

	public void SetPlayerData(BPlayerCardBaseInfo bData)
	{
		m_PlayerData = bData;
	}

	public BPlayerCardBaseInfo GetPlayerData()
	{
		return m_PlayerData;
	}

	public void SetGameObject(GameObject go)
	{
		m_BaseObject = go;
	}

	public GameObject GetGameObject()
	{
		return m_BaseObject;
	}

	/// <summary>
	/// ApplyBackNo looks objects up through this field, while the Build*Equip methods fetch the
	/// BipedLinker component from m_BaseObject themselves. Set it before BuildEquip reaches
	/// BuildBackNo.
	/// </summary>
	public void SetBipedLinker(BipedLinker bLinker)
	{
		m_BipedLinker = bLinker;
	}

	public BipedLinker GetBipedLinker()
	{
		return m_BipedLinker;
	}

	public void SetMotionEvent(MotionEvent me)
	{
		m_MotionEvent = me;
	}

	public MotionEvent GetMotionEvent()
	{
		return m_MotionEvent;
	}

	/// <summary>
	/// Each call instantiates fresh helmet and bat copies from Resources and attaches them to named
	/// points on the base object's BipedLinker. The bat always goes to the left-side bat point.
	/// Both glove objects are hidden, and the texture data is applied last.
	/// </summary>
	public void BuildBatterEquip( TEXTURE_DATA tData )
	{
		BipedLinker bLinker = m_BaseObject.GetComponent<BipedLinker>();	
		
		GameObject helmetObj = Object.Instantiate(Resources.Load("Player/Item/Helmet")) as GameObject;
		helmetObj.name = MotionUtil.GetItemName(ITEM_NAME.eIN_HELMET);
		bLinker.AttachGameObject(MotionUtil.GetAttachName(ATTACH_POINT.eAP_HELMET), helmetObj );
		
		GameObject batObj = Object.Instantiate(Resources.Load("Player/Item/Bat")) as GameObject;
		batObj.name = MotionUtil.GetItemName(ITEM_NAME.eIN_BAT);
		bLinker.AttachGameObject(MotionUtil.GetAttachName(ATTACH_POINT.eAP_BAT_L), batObj );
	
		bLinker.FindBiped( MotionUtil.GetObjecthName( OBJECT_NAME.eON_GLOVE_R ) ).SetActive( false );
		bLinker.FindBiped( MotionUtil.GetObjecthName( OBJECT_NAME.eON_GLOVE_L ) ).SetActive( false );

		bLinker.ChangeTexture( tData );
	}

		
	/// <summary>
	/// Same pattern as the batter build, with a cap. Here the right glove and the left hand objects
	/// are hidden.
	/// </summary>
	public void BuildPitcherEquip(TEXTURE_DATA tData )
	{
		BipedLinker bLinker = m_BaseObject.GetComponent<BipedLinker>();
		
		GameObject capObj = Object.Instantiate(Resources.Load("Player/Item/Cap")) as GameObject;
		capObj.name = MotionUtil.GetItemName(ITEM_NAME.eIN_CAP);
		bLinker.AttachGameObject(MotionUtil.GetAttachName(ATTACH_POINT.eAP_CAP), capObj );

		bLinker.FindBiped( MotionUtil.GetObjecthName( OBJECT_NAME.eON_GLOVE_R ) ).SetActive( false );
		bLinker.FindBiped( MotionUtil.GetObjecthName( OBJECT_NAME.eON_HAND_L ) ).SetActive( false );

		bLinker.ChangeTexture( tData );
	}

	/// <summary>
	/// Depth-first, pre-order search that checks the given transform itself before its children.
	/// With duplicate names, the first match in child order wins; if nothing matches, it returns
	/// null.
	/// </summary>
	Transform FindChildByName(string ThisName, Transform ThisGObj)
	{
	    if(ThisGObj.name == ThisName)
	        return ThisGObj.transform;
	     
	    foreach(Transform child in ThisGObj)
	    {    
   	 		Transform found = FindChildByName(ThisName, child);
        	
        	if(found != null) {
            	return found;
        	}
	    }
	    
	    return null;
	}
	
	/// <summary>
	/// The copy lives under baseTransform on the player layer. Each source bone is matched by name
	/// somewhere under baseTransform, so the mesh deforms with this player's skeleton; a bone name
	/// not found leaves a null entry in the bone array.
	/// </summary>
	GameObject ProcessBonedObject(Transform baseTransform, SkinnedMeshRenderer ThisRenderer)
	{		
		// create a new object to hold the skinned mesh
		GameObject ThisMesh = new GameObject(ThisRenderer.sharedMesh.name);
		
		ThisMesh.transform.parent = baseTransform;
		ThisMesh.layer = (int) GAMEOBJECT_LAYER.eGOL_PLAYER;
		
		// add the skinned mesh renderer to that object
		SkinnedMeshRenderer newRenderer = ThisMesh.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		
		// clone the skeleton
		Transform [] TransformArray = new Transform[ThisRenderer.bones.Length];
		
		// go through the skeleton, looking for bone
		// names and compare them with the existing skeleton
		for(int i = 0; i < ThisRenderer.bones.Length; i++)
		{
			TransformArray[i] = FindChildByName( ThisRenderer.bones[i].name, baseTransform );
		}
		
		// connect the bones
		newRenderer.bones = TransformArray;
		
		// connect the mesh
		newRenderer.sharedMesh = ThisRenderer.sharedMesh;
		
		// connecgt the material (s)
		newRenderer.materials = ThisRenderer.materials;
		
		return ThisMesh;
	}
	
	/// <summary>
	/// A UID of 0 skips the table lookup entirely. Otherwise the item row is fetched and
	/// AttachEquip loads and binds its mesh into m_Parts.
	/// </summary>
	void AttachItem(ITEM_EQUIP iEquip, uint itemUID)
	{
		if (itemUID > 0) // 0[장착무] 1~[장착](확장성을 위해서)
		{
			BPlayerPartsItemTBL  pItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_PARTSITEM_TBL ) as BPlayerPartsItemTBL;
			BPlayerPartsItem   pPartsItem = null;
			
			// A missing UID is only logged, and nothing is attached.
			if( !pItemTBL.FindFromTBL( itemUID, out pPartsItem ) )
			{
				Debug.LogError( " BPlayerPartsItemTBL, NO UID : " +  itemUID );
			}
			
			if (null != pPartsItem)
				AttachEquip(iEquip, pPartsItem);
		}
	}

	/// <summary>
	/// Differs from ProcessBonedObject in using two roots: bones are searched under boneTransform,
	/// the base skeleton, while the new object is parented to baseTransform, which is the LOD
	/// holder built by ProcessLODObject.
	/// </summary>
	GameObject ProcessBonedLODObject(Transform boneTransform, Transform baseTransform, SkinnedMeshRenderer ThisRenderer)
	{
		// create a new object to hold the skinned mesh
		GameObject ThisMesh = new GameObject(ThisRenderer.sharedMesh.name);
		
		ThisMesh.transform.parent = baseTransform;
		ThisMesh.layer = (int) GAMEOBJECT_LAYER.eGOL_PLAYER;

		// add the skinned mesh renderer to that object
		SkinnedMeshRenderer newRenderer = ThisMesh.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		
		// clone the skeleton
		Transform [] TransformArray = new Transform[ThisRenderer.bones.Length];
		
		for (int i = 0; i < ThisRenderer.bones.Length; i++)
		{
			TransformArray[i] = FindChildByName( ThisRenderer.bones[i].name, boneTransform );
		}

		// connect the bones
		newRenderer.bones = TransformArray;
		
		// connect the mesh
		newRenderer.sharedMesh = ThisRenderer.sharedMesh;
		
		// connecgt the material (s)
		newRenderer.materials = ThisRenderer.materials;
		
		return ThisMesh;
	}
	
	
	/// <summary>
	/// Rebuilds one LevelOfDetail holder under the player with an LOD_OBJECT array of the same
	/// length. Entry i is the re-bound copy of source entry i, so level order is kept. Every source
	/// entry must carry a SkinnedMeshRenderer.
	/// </summary>
	GameObject ProcessLODObject(Transform baseTransform, LevelOfDetail LOD)
	{
		// create a new object to hold the skinned mesh
		GameObject ThisMesh = new GameObject(LOD.name);
		
		ThisMesh.transform.parent = baseTransform;
		ThisMesh.layer = (int) GAMEOBJECT_LAYER.eGOL_PLAYER;
		
		LevelOfDetail newLOD = ThisMesh.AddComponent(typeof(LevelOfDetail)) as LevelOfDetail;
		SkinnedMeshRenderer ThisRenderer = null;
		
		newLOD.LOD_OBJECT = new GameObject[LOD.LOD_OBJECT.Length];
		
		for ( int i = 0; i < LOD.LOD_OBJECT.Length; ++ i )
		{
			ThisRenderer = LOD.LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
			// The base object is passed as the bone root and the new holder as parent, so the
			// meshes follow the player's bones but are grouped per LOD holder.
			newLOD.LOD_OBJECT[i] = ProcessBonedLODObject(baseTransform, ThisMesh.transform, ThisRenderer);
		}
		
		return ThisMesh;
	}
	
	/// <summary>
	/// A missing prefab is logged and the slot keeps its old value. Otherwise a temporary clone is
	/// made, each of its LevelOfDetail components is rebuilt on the base skeleton in the order
	/// GetComponentsInChildren returns them, and the collected objects replace the slot's
	/// PartsObject.
	/// </summary>
	void AttachEquip(ITEM_EQUIP iEquip, BPlayerPartsItem bPartsItem)
	{
		Object prefab = Resources.Load(bPartsItem.m_MeshName );
		if ( (Object) null == prefab )
		{
			Debug.LogError(" AttachEquip, MeshName : " + bPartsItem.m_MeshName + ", Not Found~~~~~~~~"  );
			return;
		}	
		
		GameObject equipGo = Object.Instantiate(prefab) as GameObject;
		
		LevelOfDetail[] arrLOD = equipGo.GetComponentsInChildren<LevelOfDetail>();
		
		int index = 0;
		
		PartsObject pUnit = new PartsObject();
		pUnit.Initilaize( arrLOD.Length );
		
		GameObject newGo = null;
		
		foreach(LevelOfDetail LOD in arrLOD)
		{
			newGo = ProcessLODObject( m_BaseObject.transform, LOD);  // Attach LOD bone array to the base skeleton
			pUnit.SetObject(index, newGo);
			++ index;
		}
		
		m_Parts[(int) iEquip] = pUnit;

		// Only the meshes and materials are reused by the rebuilt objects, so the clone with its
		// own skeleton is discarded; Unity defers the destroy to the end of the frame.
		Object.Destroy(equipGo);  // remove clone object
	}

	/// <summary>
	/// Same steps as AttachEquip, but the result is stored in m_Teamparts under the uniform slot.
	/// </summary>
	void Attach2TeamEquip(TEAM_UNIFORM_MATCH teamEquip, BPlayerPartsItem bPartsItem)
	{
		Object prefab = Resources.Load(bPartsItem.m_MeshName );
		if ( (Object) null == prefab )
		{
			Debug.LogError(" AttachEquip, MeshName : " + bPartsItem.m_MeshName + ", Not Found~~~~~~~~"  );
			return;
		}

		GameObject equipGo = Object.Instantiate(prefab) as GameObject;

		LevelOfDetail[] arrLOD = equipGo.GetComponentsInChildren<LevelOfDetail>();

		int index = 0;
		
		PartsObject pUnit = new PartsObject();
		pUnit.Initilaize( arrLOD.Length );
		
		GameObject newGo = null;
		
		foreach(LevelOfDetail LOD in arrLOD)
		{
			newGo = ProcessLODObject( m_BaseObject.transform, LOD);  // Attach LOD bone array to the base skeleton
			pUnit.SetObject(index, newGo);
			++ index;
		}
		
		m_Teamparts[(int) teamEquip] = pUnit;

		Object.Destroy(equipGo);  // remove clone object
	}

	/// <summary>
	/// Mirrors AttachItem, including the skip on UID 0, but routes through Attach2TeamEquip.
	/// </summary>
	void AttachItem2TeamParts(TEAM_UNIFORM_MATCH teamEquip, uint itemUID)
	{
		if (itemUID > 0) // 0[장착무] 1~[장착](확장성을 위해서)
		{
			BPlayerPartsItemTBL  pItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_PARTSITEM_TBL ) as BPlayerPartsItemTBL;
			BPlayerPartsItem   pPartsItem = null;
			
			if( !pItemTBL.FindFromTBL( itemUID, out pPartsItem ) )
			{
				Debug.LogError( " BPlayerPartsItemTBL, NO UID : " +  itemUID );
			}
			
			if (null != pPartsItem)
				Attach2TeamEquip(teamEquip, pPartsItem);
		}
	}

	/// <summary>
	/// The object is looked up by name through m_BipedLinker and the call returns quietly if it is
	/// absent. Each material is then matched by substring: BNS takes the stroke color, B_Name the
	/// name color, BNM the number color and CNM the second number color. _R keys use the second
	/// file and _L keys the first, and materials matching no key are left unchanged.
	/// </summary>
	void ApplyBackNo(	string		ObjectName,
						string		backNameTexture,
						string		FirstFileName,
						string		SecondFileName,
						string		NumberFirstFileName,
						string		NumberSecondFileName,
						BPlayerTeamColor	colorStroke,
						BPlayerTeamColor	colorNumber,
						BPlayerTeamColor	colorNumber2,
						BPlayerTeamColor	colorName)
	{
		GameObject linkObject = m_BipedLinker.FindBiped( ObjectName );
		
		if( null == linkObject )
		{
			return;
		}

		SkinnedMeshRenderer mr = linkObject.GetComponent<SkinnedMeshRenderer>();

		Texture texture = null;
		
		for ( int index = 0; index < mr.materials.Length; ++ index )
		{
			if ( mr.materials[index].name.Contains("Uniform_BNS_R"))
			{
				// The bundle name is the prefix plus the last path segment. For example,
				// "BTexture/MBNS22003" loads from bundle "AssetBundle_BTexture_MBNS22003" with the
				// full path as the asset name.
				texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_BTexture_" + System.IO.Path.GetFileName(SecondFileName), SecondFileName, false) as Texture;

				mr.materials[index].SetColor("_Color", new Color( colorStroke.m_RValue, colorStroke.m_GValue, colorStroke.m_BValue, 1 ) );	
				
				mr.materials[index].SetTexture ("_MainTex", texture);
			}
			else if ( mr.materials[index].name.Contains("Uniform_BNS_L"))
			{
				texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_BTexture_" + System.IO.Path.GetFileName(FirstFileName), FirstFileName, false) as Texture;

				mr.materials[index].SetColor("_Color", new Color	( colorStroke.m_RValue, 	colorStroke.m_GValue, 	colorStroke.m_BValue, 	1 ) );	

				mr.materials[index].SetTexture ("_MainTex", texture);
			}
			else if ( mr.materials[index].name.Contains("Uniform_B_Name"))
			{
				texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_BTexture_" + System.IO.Path.GetFileName(backNameTexture), backNameTexture, false) as Texture;
			
				mr.materials[index].SetColor("_Color", new Color	( colorName.m_RValue, 	colorName.m_GValue, 	colorName.m_BValue, 	1 ) );	
				
				mr.materials[index].SetTexture ("_MainTex", texture);
			}
			else if ( mr.materials[index].name.Contains("Uniform_BNM_R") )
			{
				texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_BTexture_" + System.IO.Path.GetFileName(NumberSecondFileName), NumberSecondFileName, false) as Texture;

				mr.materials[index].SetColor("_Color", new Color	( colorNumber.m_RValue, 	colorNumber.m_GValue, 	colorNumber.m_BValue, 	1 ) );	
				mr.materials[index].SetTexture ("_MainTex", texture);
			}
			else if ( mr.materials[index].name.Contains("Uniform_BNM_L") )
			{
				texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_BTexture_" + System.IO.Path.GetFileName(NumberFirstFileName), NumberFirstFileName, false) as Texture;

				mr.materials[index].SetColor("_Color", new Color	( colorNumber.m_RValue, 	colorNumber.m_GValue, 	colorNumber.m_BValue, 	1 ) );	
				
				mr.materials[index].SetTexture ("_MainTex", texture);
			}

			// This chain is a separate if, not an else-if of the chain above, so a material name
			// is tested against the CNM keys even after a B key has matched it.
			if ( mr.materials[index].name.Contains("Uniform_CNM_R")) 
			{
				texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_BTexture_" + System.IO.Path.GetFileName(NumberSecondFileName), NumberSecondFileName, false) as Texture;

				mr.materials[index].SetColor("_Color", new Color	( colorNumber2.m_RValue, 	colorNumber2.m_GValue, 	colorNumber2.m_BValue, 	1 ) );	

				mr.materials[index].SetTexture ("_MainTex", texture);
			}
			else if ( mr.materials[index].name.Contains("Uniform_CNM_L") )
			{
				texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_BTexture_" + System.IO.Path.GetFileName(NumberFirstFileName), NumberFirstFileName, false) as Texture;
				
				mr.materials[index].SetColor("_Color", new Color	( colorNumber2.m_RValue, 	colorNumber2.m_GValue, 	colorNumber2.m_BValue, 	1 ) );	
				
				mr.materials[index].SetTexture ("_MainTex", texture);
			}
		}
	}

	/// <summary>
	/// Color ids are read by position: index 0 is stroke, 1 is number, 2 is second number and 3 is
	/// name. A lookup that misses leaves that color null, and nothing stops the later steps.
	/// </summary>
	public void BuildBackNo( BPlayerTeamUniform teamUniform, string backNameTexture, uint bodyType)
	{
		BPlayerTeamColorTBL colorTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL ) as BPlayerTeamColorTBL;
		
		BPlayerTeamColor colorStroke		= null;		
		BPlayerTeamColor colorNumber		= null;		
		BPlayerTeamColor colorNumber2		= null;		
		BPlayerTeamColor colorName		= null;		
		
		if( !colorTBL.FindFromTBL( teamUniform.m_ColorID[0], out colorStroke ) )
		{
			Debug.LogError( " BPlayerTeamColorTBL, NO UID : " +  teamUniform.m_ColorID[0] );
		}
		if( !colorTBL.FindFromTBL( teamUniform.m_ColorID[1], out colorNumber ) )
		{
			Debug.LogError( " BPlayerTeamColorTBL, NO UID : " +  teamUniform.m_ColorID[1] );
		}
		if( !colorTBL.FindFromTBL( teamUniform.m_ColorID[2], out colorNumber2 ) )
		{
		}
		if( !colorTBL.FindFromTBL( teamUniform.m_ColorID[3], out colorName ) )
		{
			Debug.LogError( " BPlayerTeamColorTBL, NO UID : " +  teamUniform.m_ColorID[3] );
		}

		string cachedStringFirst = null;
		string cachedStringSecond = null;
		string numberStringFirst = null;
		string numberStringSecond = null;

		// Two-digit numbers split into tens and units, one per texture half. For 37, nSon is 3 and
		// nDaughter is 7, giving "BTexture/MBNS22003" and "BTexture/MBNS22007". A single digit
		// such as 5 uses one digit with different prefixes, giving "BTexture/MBNS11005" and
		// "BTexture/MBNS12005".
		if(m_PlayerData.GetBackNo() > 9)
		{
		    int nSon = m_PlayerData.GetBackNo() / 10;
		    int nDaughter = m_PlayerData.GetBackNo() % 10;
		
		    cachedStringFirst = "BTexture/MBNS2200" + nSon;
		    cachedStringSecond = "BTexture/MBNS2200" + nDaughter;
		
		    numberStringFirst = "BTexture/MBNM2200" + nSon;
		    numberStringSecond = "BTexture/MBNM2200" + nDaughter;
		}
		else
		{
		    cachedStringFirst = "BTexture/MBNS1100" + m_PlayerData.GetBackNo();
		    cachedStringSecond = "BTexture/MBNS1200" + m_PlayerData.GetBackNo();
		
		    numberStringFirst = "BTexture/MBNM1100" + m_PlayerData.GetBackNo();
		    numberStringSecond = "BTexture/MBNM1200" + m_PlayerData.GetBackNo();
		}
		
		// A null name means this uniform and body type has no back-number object, and nothing is
		// painted.
		string ObjectName = teamUniform.GetBackNumberTypeString(bodyType);
		if( null != ObjectName )
		{
			ApplyBackNo(	ObjectName,
						backNameTexture,
						cachedStringFirst,
						cachedStringSecond,
						numberStringFirst,
						numberStringSecond,
						colorStroke,
						colorNumber,
						colorNumber2,
						colorName);	

			// The same textures go onto the "_LOD1" and "_LOD2" objects so every level of detail
			// shows the same number. A level without that object is skipped by ApplyBackNo's null
			// check.
			ObjectName = string.Format("{0}_LOD1", teamUniform.GetBackNumberTypeString(bodyType));
			
			ApplyBackNo(	ObjectName,
							backNameTexture,
							cachedStringFirst,
							cachedStringSecond,
							numberStringFirst,
							numberStringSecond,
							colorStroke,
							colorNumber,
							colorNumber2,
							colorName);

			ObjectName = string.Format("{0}_LOD2", teamUniform.GetBackNumberTypeString(bodyType));
			
			ApplyBackNo(	ObjectName,
							backNameTexture,
							cachedStringFirst,
							cachedStringSecond,
							numberStringFirst,
							numberStringSecond,
							colorStroke,
							colorNumber,
							colorNumber2,
							colorName);							
		}
		
	}
	
	public void BuildTeamItem()
	{
	}
	
	void MatchingTeamEquip()
	{
	}
	
	/// <summary>
	/// Walks every uniform slot from eTUM_START up to eTUM_MAX, and slots without a case do
	/// nothing. Which mesh id goes in each slot depends on shirt and pants style, role and batting
	/// hand. AttachItem2TeamParts then ignores ids of 0.
	/// </summary>
	void BuildTeamEquip(BPlayerCardBaseInfo baseInfo, BPlayerParts bParts, BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType)
	{
		for (TEAM_UNIFORM_MATCH teamEquip = TEAM_UNIFORM_MATCH.eTUM_START; teamEquip < TEAM_UNIFORM_MATCH.eTUM_MAX; ++ teamEquip)
		{
			switch(teamEquip)
			{
				case TEAM_UNIFORM_MATCH.eTUM_START:
					if(teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_UNDERSHIRT_NECK] > 0)
						AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_UNDERSHIRT_NECK]);
					
					// The arm undershirt is added only with short sleeves, and it is filed under
					// the same start slot as the neck piece.
					if(bParts.m_bShirtsStyle == (int) SHIRTS_STYLE_TYPE.eSST_SHORT)
					{
						if(teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_UNDERSHIRT_ARM] > 0)
							AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_UNDERSHIRT_ARM]);
					}

				break;
		
				case TEAM_UNIFORM_MATCH.eTUM_CAP:
					
					// Batters get a helmet chosen by hand: a switch hitter gets D, a left hitter
					// L, and anyone else R. Catchers get nothing in this slot, and other roles get
					// the cap.
					if(equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER)
					{
						if (GameRule.IsSwitchHit(baseInfo.GetHand()))
						{
							AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_HELMET_D]);
						}
						else if (GameRule.IsLeftHit(baseInfo.GetHand()))
						{
							AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int) TEAM_UNIFORM.eTU_HELMET_L]);
						}
						else
						{
							AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_HELMET_R]);
						}
				    }
				    else if(equipType != PLAYER_EQUIP_TYPE.ePET_CATCHER)
				    {
				        AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_CAP]);
				    }
					

				break;

				case TEAM_UNIFORM_MATCH.eTUM_PANTS:
				    
			        if (bParts.m_bPantsStyle == (int) PANTS_STYLE_TYPE.eST_SHORT)
			        {
			            AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int) (TEAM_UNIFORM.eTU_PANTS_SHORT)]);
			        }
			        else
			        {
			            AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int) (TEAM_UNIFORM.eTU_PANTS_NORMAL)]);
			        }
			        
				break;

				case TEAM_UNIFORM_MATCH.eTUM_BODY:
					AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_BODY]);
				break;
				
				case TEAM_UNIFORM_MATCH.eTUM_SPIKE:
				    {
				        // Uniform spikes are used only when the role's own shoe entry is negative.
				        // Attackers read m_AtkEquip, while catchers and defenders read m_defEquip,
				        // the same split BuildEquip uses.
				        if(equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER)
				        {
    						if(bParts.m_AtkEquip[(int)ITEM_EQUIP.eIE_SHOSE] < 0)
    						{
    						    AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_SPIKE]);
    						}
				        }
				        else
				        {
    						if(bParts.m_defEquip[(int)ITEM_EQUIP.eIE_SHOSE] < 0)
    						{
    						    AttachItem2TeamParts(teamEquip, (uint)teamUniform.m_Mesh[(int)TEAM_UNIFORM.eTU_SPIKE]);
    						}
				        }
				    }
				break;
			}
		}
	}
	
	/// <summary>
	/// Destroys each attached part and nulls its slot, so a second call finds nothing to do.
	/// </summary>
	public void ClearAllEquip()
	{
		for (int index = 0; index < m_Parts.Length; ++ index)
		{
			if (null != m_Parts[index])
			{
				m_Parts[index].Destroy();
				m_Parts[index] = null;
			}
		}
	}
	
	/// <summary>
	/// Same as ClearAllEquip, but for the uniform slots.
	/// </summary>
	public void ClearTeamEquip()
	{
		for (int index = 0; index < m_Teamparts.Length; ++ index)
		{
			if (null != m_Teamparts[index])
			{
				m_Teamparts[index].Destroy();
				m_Teamparts[index] = null;
			}
		}
	}
	  
	/// <summary>
	/// The steps run in a fixed order: parts row lookup, uniform pieces, role items, then
	/// BipedLinker.Initialize once every part is attached, then the back number. The back number
	/// reads m_PlayerData and m_BipedLinker, so both must already be set.
	/// </summary>
	public void BuildEquip(BPlayerCardBaseInfo baseInfo, BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType)
	{
		
		BPlayerPartsTBL  pTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_PARTS_TBL ) as BPlayerPartsTBL;
		BPlayerParts   pParts = null;
		
		if( !pTBL.FindFromTBL( baseInfo.GetPartsID(), out pParts ) )
		{
			Debug.LogError( " BPlayerPartsTBL, NO UID : " +  baseInfo.GetPartsID() );
		}

		BuildTeamEquip(baseInfo, pParts, teamUniform, equipType);
	
		int[] equip = null;
		
		// Attackers use the attack list; catchers and defenders share the defence list.
		if (PLAYER_EQUIP_TYPE.ePET_ATTACKER == equipType)
		{
			equip = pParts.m_AtkEquip;		
		}
		else
		{
			equip = pParts.m_defEquip;		
		}

		// An item is attached only if the role's GameRule check accepts the slot and the id is
		// positive. For example, a defender's slot with id 0 or a rejected slot is skipped.
		for (ITEM_EQUIP iEquip = ITEM_EQUIP.eIE_BODY; iEquip < ITEM_EQUIP.eIE_MAX; ++ iEquip)
		{
		    switch (equipType)
		    {
		        case PLAYER_EQUIP_TYPE.ePET_ATTACKER:
        			if ( GameRule.CheckAttackerItem( iEquip ) && equip[(int) iEquip] > 0)
    				{
    					AttachItem(iEquip, (uint) equip[(int) iEquip] );
    				}
    				
			    break;
			    
			    case PLAYER_EQUIP_TYPE.ePET_CATCHER:
        			if ( GameRule.CheckCatcherItem( iEquip ) && equip[(int) iEquip] > 0)
    				{
    					AttachItem(iEquip, (uint) equip[(int) iEquip] );
    				}
    				
			    break;
			    
		        case PLAYER_EQUIP_TYPE.ePET_DEFENDER:
        			if ( GameRule.CheckDefenderItem( iEquip ) && equip[(int) iEquip] > 0)
    				{
    					AttachItem(iEquip, (uint) equip[(int) iEquip] );
    				}
    				
			    break;			    		
		    }
		}	

		BipedLinker bLinker = m_BaseObject.GetComponent<BipedLinker>();
		
		bLinker.Initialize();

		BuildBackNo(teamUniform, pParts.m_PartsNameTexture, pParts.m_BodyType);
	}
	
	public void ApplyRTPJShadow()
	{
		ApplyPJShadow();		// RTPジョイントはいらない！
	}

	/// <summary>
	/// Switches the linker to projection shadows and destroys any separate shadow object.
	/// Afterwards, the animation and transform calls affect only the base object.
	/// </summary>
	public void ApplyPJShadow()
	{
		BipedLinker bLinker = m_BaseObject.GetComponent<BipedLinker>();
		
		bLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_PROJECTION);
		
		if (null != m_ShadowObject)
		{
			Object.Destroy(m_ShadowObject);
			m_ShadowObject = null;
		}
	}

	/// <summary>
	/// Same teardown as ApplyPJShadow, but with the shadow option set to none.
	/// </summary>
	public void DisableShadow()
	{
		BipedLinker bLinker = m_BaseObject.GetComponent<BipedLinker>();
		
		bLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NONE);
		
		if (null != m_ShadowObject)
		{
			Object.Destroy(m_ShadowObject);
			m_ShadowObject = null;
		}
	}

	/// <summary>
	/// Plays the given clip directly, bypassing the motion table.
	/// </summary>
	public void PlayAnimation(PLAYER_MOTION2 playerMotion)
	{
		MotionUtil.PlayAnimation(m_BaseObject, playerMotion);
		
		if (null != m_ShadowObject)
		{
			MotionUtil.PlayObjectAnimation(m_ShadowObject, playerMotion); 
		}
	}

	/// <summary>
	/// The slot is resolved through the table. For example, ePMT_C_RETURN_1 yields HD_return_1 once
	/// the constructor has run, while an unset hit or pitch slot yields clip 0. The shadow gets
	/// only the resolved clip, not the slot.
	/// </summary>
	public void PlayAnimation(PLAYER_MOTION_TYPE playerMotionType)
	{
		PLAYER_MOTION2 playerMotion = (PLAYER_MOTION2) m_PlayerMotionTypeList[(uint) playerMotionType];
		
		MotionUtil.PlayAnimation(m_BaseObject, playerMotionType, playerMotion); 

		if (null != m_ShadowObject)
		{
			MotionUtil.PlayObjectAnimation(m_ShadowObject, playerMotion); 
		}
	}

	/// <summary>
	/// Resolves the clip through the table the same way as PlayAnimation, but queues it rather than
	/// playing it at once.
	/// </summary>
	public void QueueAnimation(PLAYER_MOTION_TYPE playerMotionType)
	{
		PLAYER_MOTION2 playerMotion = (PLAYER_MOTION2) m_PlayerMotionTypeList[(uint) playerMotionType];

		MotionUtil.QueueAnimation(m_BaseObject, playerMotionType, playerMotion); 
		
		if (null != m_ShadowObject)
		{
			MotionUtil.QueueObjectAnimation(m_ShadowObject, playerMotion); 
		}
	}

	/// <summary>
	/// Snaps a point to the ground by casting straight down against the floor and visual-ground
	/// layers. For Pos (3, 0, 5) with ground at height 0.2, the result is (3, 0.2, 5). If the ray
	/// misses, Pos is used unchanged.
	/// </summary>
	public void SetPosition(Vector3 Pos)
	{	
		RaycastHit hit;
		
		Vector3 origin = new Vector3(Pos.x, START_RAYCAST_POINT, Pos.z);
		Vector3 retPos = Pos;
		
		int layer = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_FLOOR, GAMEOBJECT_LAYER.eGOL_VIS_COLLISION_GROUND);
		
		if(Physics.Raycast(origin, new Vector3(0, -1, 0), out hit, END_RAYCAST_POINT, layer))
		{
			retPos = hit.point;
		}	
		
		m_BaseObject.transform.position = retPos;
	
		if (null != m_ShadowObject)
		{
			m_ShadowObject.transform.position = retPos;
		}
	}
	
	/// <summary>
	/// Both objects turn toward the same world point, so the shadow copy keeps the same facing as
	/// the base object.
	/// </summary>
	public void LookAt(Vector3 Pos)
	{
		m_BaseObject.transform.LookAt(Pos);
		
		if (null != m_ShadowObject)
		{
			m_ShadowObject.transform.LookAt(Pos);
		}
	}

	public void SetLeftHitter(bool bLeft)
	{
		m_bIsLeftHitter = bLeft;
	}
	
	/// <summary>
	/// Reflects the last hit table loaded, unless SetLeftHitter was called afterwards.
	/// </summary>
	public bool IsLeftHitter()
	{
		return m_bIsLeftHitter;
	}
}
