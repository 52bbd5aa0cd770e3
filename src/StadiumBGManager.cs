/*
 * Finds the home and away dugout, gallery and flag objects plus a post-season object by name and
 * changes their look. Initialize must run first, since ApplyDugOut indexes the arrays it creates.
 * ApplyPostSeason toggles the post-season object. ApplyDugOut resolves a dugout texture name from
 * the uniform table, falling back to the player's team home uniform. It then loads that texture
 * from an asset bundle onto the dugout mesh.
 */
using UnityEngine;

using System.IO;									// file read write

using System.Text;									// unicode

// Sound //
using System;										// EventArgs
using System.Collections.Generic;					// List

using System.Reflection;							// reflect code using

public class StadiumBGManager : MonoBehaviour {

	// Team apply DugOut // 
	GameObject[] m_BGDugOut 	= null;
	GameObject[] m_BGGallery 	= null;
	GameObject[] m_BGFlag		= null;
	GameObject	m_PostSeason	= null;
	
	public void Initialize()
	{
		m_BGDugOut 		= new GameObject[2];
		m_BGDugOut[(int)TEAM_TYPE.eTM_HOME]	= GameObject.Find("DUGOUT_HOME");
		m_BGDugOut[(int)TEAM_TYPE.eTM_AWAY]	= GameObject.Find("DUGOUT_AWAY");
		
		m_BGGallery 	= new GameObject[2];
		m_BGGallery[(int)TEAM_TYPE.eTM_HOME]	= GameObject.Find("GALLERY_HOME");
		m_BGGallery[(int)TEAM_TYPE.eTM_AWAY]	= GameObject.Find("GALLERY_AWAY");
		
		m_BGFlag		= new GameObject[2];
		m_BGFlag[(int)TEAM_TYPE.eTM_HOME]		= GameObject.Find("FLAG_HOME");
		m_BGFlag[(int)TEAM_TYPE.eTM_AWAY]		= GameObject.Find("FLAG_AWAY");
		
		
		m_PostSeason	= GameObject.Find("POST_OBJ_01");
		
	}
	
	public void ApplyPostSeason( bool bActive)
	{
		// The post-season object is optional; if it wasn't found, the call does nothing.
		if(m_PostSeason)
		{
			m_PostSeason.SetActive(bActive);
		}
		
	}
	public void ApplyDugOut( TEAM_TYPE teamType, uint uniformID )
	{
		if(m_BGDugOut[(int)teamType] == null)
		{
			Debug.LogError(" StadiumBGManager,  ApplyDugOut Object Not Exist!!");
			return ;
		}
		
		BplayerTeamUniformTBL	PlayerTeamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform PlayerTeamUniform = null;
		if(!PlayerTeamUniformTBL.FindFromTBL(uniformID,out PlayerTeamUniform))
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);		
			return ;
		}
		
		BTeamTBL TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam TeamData = null;
		// The fallback team is always the player's own team from game data storage, whatever
		// teamType is passed.
		if(!TeamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out TeamData))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
			return ;
		}
		
		BplayerTeamUniformTBL	HomeTeamUniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform HomeTeamUniform= null;
		if(!HomeTeamUniformTBL.FindFromTBL(TeamData.m_HomeUniform, out HomeTeamUniform))
		{
			// A missing home uniform only logs here; the method returns later only if the fallback
			// is actually needed.
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + TeamData.m_HomeUniform);		
		}
		
		// A dugout value of "0" means use the home uniform's dugout; the value is written into the
		// table entry itself, so later lookups of that uniform see it.
		if(PlayerTeamUniform.m_DugOut == "0")
		{
			if(HomeTeamUniform == null)
				return ;
			PlayerTeamUniform.m_DugOut = HomeTeamUniform.m_DugOut;
		}
		
		string strPath = "TEXTURE/DUGOUT/" + PlayerTeamUniform.m_DugOut;
		// The bundle name is built from the last path segment, so dugout "X" loads
		// "TEXTURE/DUGOUT/X" from bundle "AssetBundle_Texture_DUGOUT_X".
		Texture tex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_DUGOUT_"+Path.GetFileName(strPath), strPath, true) as Texture ;
		if(tex == null)
		{
			Debug.LogError(" StadiumBGManager, ApplyDugOut Texture Not Exist!! : " + strPath);		
		}
		
		// Runs even after the missing-texture log, so a failed load assigns null as the main
		// texture.
		m_BGDugOut[(int)teamType].GetComponent<MeshRenderer>().material.SetTexture("_MainTex",tex);
		
		tex = null ;
		
	}
	
	public void ApplyGallery(TEAM_TYPE teamType , BTeam teamData)
	{
		;
	}
	
	public void ApplyFlag(TEAM_TYPE teamType, BTeam teamData)
	{
		;
	}
	
}
