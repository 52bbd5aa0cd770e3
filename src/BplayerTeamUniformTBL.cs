/*
 * Loads team uniform rows from the "AssetBundle_TBL" bundle into a dictionary keyed by m_UID and
 * looks them up by that key. Initialize runs LoadData, and FindFromTBL reads the filled
 * dictionary. The static GetUniformPhoto fetches this table through the level manager's table
 * registry, then goes through FindFromTBL.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class BplayerTeamUniformTBL : ClassObject
{
	private Dictionary<uint, BPlayerTeamUniform> m_PlayerTeamUniformTBL = null;

	public BplayerTeamUniformTBL()
	{
		m_PlayerTeamUniformTBL = new Dictionary<uint, BPlayerTeamUniform>();
	}

	~BplayerTeamUniformTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BPLAYER_TEAM_UNIFORM_TBL;
	}

	private bool LoadData(string tblName)
	{
		TextAsset pAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if(pAsset == null)
		{
			Debug.LogError(" BplayerTeamUniformTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		MemoryStream pStream = new MemoryStream(pAsset.bytes);
		StreamReader pReader = new StreamReader(pStream, Encoding.UTF8);
		string sTemp = null;
		while(!pReader.EndOfStream)
		{
			sTemp = pReader.ReadLine();
			string[] splitString = sTemp.Split(new char[]{','});
			BPlayerTeamUniform data = new BPlayerTeamUniform();
			int i = 0;

			// Columns are read in order: UID, name, year, team UID, dugout, mesh IDs, color IDs,
			// the photo name and a name-texture byte.
			data.m_UID = uint.Parse(splitString[i++]);
			data.m_Name = splitString[i++];
			data.m_Year = ushort.Parse(splitString[i++]);
			data.m_TeamUID = uint.Parse(splitString[i++]);
			data.m_DugOut = splitString[i++];

			// The number of mesh and color columns is set by the TEAM_UNIFORM and PJ_COLOR enum
			// ranges, so changing either enum shifts every later column in the row.
			for(TEAM_UNIFORM eType = TEAM_UNIFORM.eTU_START; eType < TEAM_UNIFORM.eTU_MAX; eType++)
			{
				data.m_Mesh[(int)eType] = int.Parse(splitString[i++]);
			}

			for(PJ_COLOR eType = PJ_COLOR.ePC_NUMBER1; eType < PJ_COLOR.ePC_MAX; eType++)
			{
				data.m_ColorID[(int)eType] = uint.Parse(splitString[i++]);
			}

			data.m_UniformPhoto = splitString[i++];

			data.m_NameTexture_Condition = byte.Parse(splitString[i++]);

			// Dictionary.Add throws on a repeated UID, so each UID may appear on only one row.
			m_PlayerTeamUniformTBL.Add(data.m_UID, data);
		}

		Debug.LogWarning("-Player m_PlayerTeamUniformTBL Data " + m_PlayerTeamUniformTBL.Count + " Loaded!!");

		pReader.Close();
		pStream.Close();

		return 	true;	
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint playerID, out BPlayerTeamUniform pData)
	{
		if(m_PlayerTeamUniformTBL.TryGetValue(playerID, out pData))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns string.Empty and logs an error when no row has this ID, so callers get an empty name
	/// rather than null.
	/// </summary>
	public static string GetUniformPhoto(uint ID)
	{
		BplayerTeamUniformTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
		BPlayerTeamUniform data = null;
		if(!tbl.FindFromTBL(ID, out data))
		{
			Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + ID);
			return string.Empty;
		}

		return data.m_UniformPhoto;
	}
}
