/*
 * Builds a table of mission assignments from a comma-separated asset, where the first field of
 * every row selects its kind. An assign row creates a MissionAssignInfo keyed by its UID. Each
 * condition row that follows is attached to the most recently created assignment, so row order in
 * the file carries meaning. Rows with any other leading value are ignored. GetMissionAssignData
 * and GetAllMissionAssignData read the result after Initialize has loaded it.
 */
using UnityEngine;

using System;
using System.Text;
using System.Security;
using System.IO;
using System.Collections.Generic;

public class BMissionAssignTBL : ClassObject {
    private Dictionary<uint, MissionAssignInfo> m_dicMissionAssignDataList;
	
	public BMissionAssignTBL() {
        m_dicMissionAssignDataList = new Dictionary<uint, MissionAssignInfo>();
	}
	
	~BMissionAssignTBL() {
        m_dicMissionAssignDataList = null;
	}
	
	public override int GetClassType() {
		return (int)CLASS_OBJECT.eCO_MISSION_ASSIGN_TBL;
	}

    public bool Initialize(string tblName) {
		return LoadMissionData(tblName);
	}
	
    /// <summary>
    /// Returns the stored dictionary itself, so changes made by the caller alter the table.
    /// </summary>
    public Dictionary<uint, MissionAssignInfo> GetAllMissionAssignData()
    {
        return m_dicMissionAssignDataList;
    }

    /// <summary>
    /// Yields null rather than throwing when the ID was never loaded.
    /// </summary>
    public MissionAssignInfo GetMissionAssignData(uint missionID)
    {
        MissionAssignInfo temp;
        if (m_dicMissionAssignDataList.TryGetValue(missionID, out temp))
            return m_dicMissionAssignDataList[missionID];

        return null;
    }

    private bool LoadMissionData(string tblName)
    {
        TextAsset tblText = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (tblText == null)
        {
            Debug.LogError(" BMissionAssignTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream mStream = new MemoryStream(tblText.bytes);
        StreamReader sr = new StreamReader(mStream, Encoding.UTF8);

        if (null != sr)
        {
            string lineString = null;
            // Keeps the UID of the last assign row across loop iterations. It starts at 0, so a
            // condition row before any assign row looks up key 0 and throws KeyNotFoundException
            // unless that key exists.
            uint missionStateUID = 0;
            while (sr.EndOfStream == false)
            {
                lineString = sr.ReadLine();

                string[] vString = lineString.Split(","[0]);
                int i = 0;

                uint elementState = uint.Parse(vString[i++]);

                switch ((MISSION_ELEMENT_STATE)elementState)
                {
                    // The assign row layout is state,UID,MissionID. A row ending in 7,300 yields
                    // UID 7 pointing at mission 300, starting in the ACCEPT state.
                    case MISSION_ELEMENT_STATE.MIS_MISSION_ASSIGN:
                        {
                            MissionAssignInfo data = new MissionAssignInfo();
                            data.Type = MISSION_TYPE.ASSIGN;

                            data.UID = uint.Parse(vString[i++]);
                            missionStateUID = data.UID;
                            data.MissionID = uint.Parse(vString[i++]);
                            data.State = MISSION_STATE.ACCEPT;

                            m_dicMissionAssignDataList.Add(data.UID, data);
                        }
                        break;
                    // Condition rows here carry only variable, function and value, one field fewer
                    // than the condition rows read by BMissionTBL, which also have a NameID.
                    case MISSION_ELEMENT_STATE.MIS_CONDITION_SUCCESS:
                        {
                            MissionCondition condition = new MissionCondition();
                            condition.m_eVariable = (MISSION_VARIABLES)uint.Parse(vString[i++]);
                            condition.m_eFunction = (MISSION_FUNCTIONS)uint.Parse(vString[i++]);
                            condition.m_iValue = int.Parse(vString[i++]);

                            m_dicMissionAssignDataList[missionStateUID].AddAssignConditioin(condition);
                        }
                        break;
                    default:
                        break;
                }
            }

            Debug.LogWarning("-LoadMissionData " + tblName + " Loaded!!");

            sr.Close();
        }

        mStream.Close();

        return true;
    }
}
