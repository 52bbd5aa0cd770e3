/*
 * Loads team identity rows from a comma-separated table into a dictionary keyed by team UID, and
 * offers static helpers that fetch names and icon names by UID. Each helper gets the registered
 * table from the level manager's table manager, looks up the UID, and returns an empty string when
 * the UID is unknown.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class TeamID
{
	// 데이터
	public	byte m_UID;
	public	string m_Initial;
	public	string m_Name;
	public	string m_NickName;
	public	string m_FullName;
	public	byte m_Division;
	public	byte m_League;
	/// <summary>
	/// Sized to nine entries to match the nine icon columns each row carries. The static helpers
	/// index into it directly.
	/// </summary>
	public	string[] m_Icon = new string[9];

	public TeamID()
    {

    }
	
}

public class TeamIDTBL : ClassObject
{
	private Dictionary<byte, TeamID> m_List;

	public TeamIDTBL()
	{
		m_List = new Dictionary<byte, TeamID>();
    }
	~TeamIDTBL()
	{
		m_List = null;
	}

	public override int			GetClassType()	{ return (int)CLASS_OBJECT.eCO_TEAM_ID_TBL; }

	public bool					Initialize(string tblName)	{	return LoadRuleData(tblName);	}

	// TAv Data 로드
	bool	LoadRuleData(string tblName)
	{
		TextAsset binAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		// 로드 실패
		if(binAsset == null)
		{
			Debug.LogError(" TeamIDTBL LoadData Resource Error!! : " + tblName );
			return false;
		}
		
		MemoryStream memoryStream = new MemoryStream(binAsset.bytes);
		StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
		
		string line = null;
        while (!sr.EndOfStream)
        {
            line = sr.ReadLine();
            // A row needs 16 fields: UID, initial, name, nickname, full name, division, league,
            // then nine icon names.
            string[] stringToken = line.Split(","[0]);
            int iToken = 0;

            TeamID newData = new TeamID();
            // UID, division and league must each fit in a byte, 0 to 255, or byte.Parse throws.
            newData.m_UID = byte.Parse(stringToken[iToken++]);
            newData.m_Initial = stringToken[iToken++];
            newData.m_Name = stringToken[iToken++];
            newData.m_NickName = stringToken[iToken++];
            newData.m_FullName = stringToken[iToken++];
            newData.m_Division = byte.Parse(stringToken[iToken++]);
            newData.m_League = byte.Parse(stringToken[iToken++]);
            for(int i = 0; i < 9; i++)
            {
				newData.m_Icon[i] = stringToken[iToken++];	
            }

            // Add throws on a repeated UID, so team UIDs must be unique within the file.
            m_List.Add(newData.m_UID, newData);
        }

		Debug.LogWarning("-TeamIDTBL " + tblName + " Loaded!!");

        sr.Close();
		memoryStream.Close();

		return true;
	}


	/// <summary>
	/// On a miss pData is null and the result is false.
	/// </summary>
	public bool					FindFromTBL(byte uid, out TeamID pData)
	{
		if(m_List.TryGetValue(uid, out pData) == true)
		{
			return true;
		}

		return false;
	}

	public	Dictionary<byte, TeamID>	GetTBL()	{ return m_List; }

	
	/// <summary>
	/// 팀 Full Name 가져오기
	/// </summary>
	/// <returns>팀 Full Name.</returns>
	/// <param name="uid">팀아이덴트 UID.</param>
	public static string GetFullName(byte uid)
	{
		TeamIDTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pTeamInfo;
		
		// A miss leaves pTeamInfo null through TryGetValue, and the check below turns that into an
		// empty string.
		pTbl.FindFromTBL(uid, out pTeamInfo);
		
		if( pTeamInfo == null )
			return string.Empty;
		return pTeamInfo.m_FullName;
	}
	
	/// <summary>
	/// 팀 아이콘 이름 가져오기
	/// </summary>
	/// <returns>아이콘 이름.</returns>
	/// <param name="uid">팀아이덴트 UID.</param>
	public static string GetIcon(byte uid, TEAM_ICON etype)
	{
		TeamIDTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pTeamInfo;
		
		pTbl.FindFromTBL(uid, out pTeamInfo);
		
		if( pTeamInfo == null )
			return string.Empty;
		// The enum value is used directly as the icon index, so it must lie within 0 to 8.
		return pTeamInfo.m_Icon[(int)etype];
	}
	
	/// <summary>
	/// 팀 아이콘 이름 가져오기
	/// </summary>
	/// <returns>아이콘 이름.</returns>
	/// <param name="uid">팀아이덴트 UID.</param>
	public static string GetIconL(byte uid)
	{
		TeamIDTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pTeamInfo;
		
		pTbl.FindFromTBL(uid, out pTeamInfo);
		
		if( pTeamInfo == null )
			return string.Empty;
		// Fixed slot 6, the seventh icon column of the row.
		return pTeamInfo.m_Icon[6];
	}
	public static string GetIconM(byte uid)
	{
		TeamIDTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pTeamInfo;
		
		pTbl.FindFromTBL(uid, out pTeamInfo);
		
		if( pTeamInfo == null )
			return string.Empty;
		// Fixed slot 0, the first icon column of the row.
		return pTeamInfo.m_Icon[0];
	}
	public static string GetInitial(byte uid)
	{
		TeamIDTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pTeamInfo;
		
		pTbl.FindFromTBL(uid, out pTeamInfo);
		
		if( pTeamInfo == null )
			return string.Empty;
		return pTeamInfo.m_Initial;
	}
};
