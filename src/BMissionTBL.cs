/*
 * Loads the mission definition table from a comma-separated asset whose first field on each row
 * names the row's kind. Each mission row becomes a MissionInfo stored by UID in one shared
 * dictionary. It is also appended, in file order, to the list for its kind, so every loaded UID
 * sits in one kind list and in the dictionary. Condition rows have no UID of their own and are
 * attached to whichever mission row came last. Initialize fills everything in one pass; the
 * getters then hand out the stored lists, and GetMissionData resolves a UID back to its
 * MissionInfo.
 */
using UnityEngine;

using System;
using System.Text;
using System.Security;
using System.IO;
using System.Collections.Generic;

public class BMissionTBL : ClassObject
{
	/// <summary>
	/// Holds every mission of every kind keyed by UID. The kind lists below hold only UIDs that
	/// index into it.
	/// </summary>
	private Dictionary<uint, MissionInfo> m_dicMissionDataList;

    /// <summary>
    /// One UID list per mission kind, filled in the order rows appear in the file. Callers use
    /// these to go through one kind without scanning the dictionary.
    /// </summary>
    private List<uint> m_SingleMissionList;
    private List<uint> m_CollectMissionList;
    private List<uint> m_DailyMissionList;
    private List<uint> m_AssignMissionList;
	private List<uint> m_LinkMissionList;
    private List<uint> m_BasicMissionList;
	private List<uint> m_ChallengeMissionList;
	private List<uint> m_AchievementMissionList;

    public BMissionTBL()
	{
		m_dicMissionDataList = new Dictionary<uint, MissionInfo>();

        m_SingleMissionList = new List<uint>();
        m_CollectMissionList = new List<uint>();
        m_DailyMissionList = new List<uint>();
        m_AssignMissionList = new List<uint>();
		m_LinkMissionList = new List<uint>();
        m_BasicMissionList = new List<uint>();
		m_ChallengeMissionList = new List<uint>();
		m_AchievementMissionList = new List<uint>();
    }
	
	~BMissionTBL()
	{
		m_dicMissionDataList = null;

        m_SingleMissionList = null;
        m_CollectMissionList = null;
        m_DailyMissionList = null;
        m_AssignMissionList = null;
		m_LinkMissionList = null;
        m_BasicMissionList = null;
		m_ChallengeMissionList = null;
		m_AchievementMissionList = null;
	}
	
	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_MISSION_TBL;
	}

    /// <summary>
    /// A second call on the same instance re-adds UIDs already present, so Dictionary.Add throws on
    /// the first one.
    /// </summary>
    public bool Initialize(string tblName) 
	{
		return LoadMissionData(tblName);
	}
	
	/// <summary>
	/// Returns null for an unknown ID, so callers must check before reading fields.
	/// </summary>
	public MissionInfo GetMissionData(uint missionID)
	{
		MissionInfo temp;
		if(m_dicMissionDataList.TryGetValue(missionID, out temp))
			return m_dicMissionDataList[missionID];
		
		return null;
	}

    /// <summary>
    /// Each list getter returns the stored list itself. Adding or removing entries through it
    /// changes what later callers see.
    /// </summary>
    public List<uint> GetSingleMissionList()
    {
        return m_SingleMissionList;
    }

    public List<uint> GetCollectMissionList()
    {
        return m_CollectMissionList;
    }

    public List<uint> GetDailyMissionList()
    {
        return m_DailyMissionList;
    }

    public List<uint> GetAssignMissionList()
    {
        return m_AssignMissionList;
    }

	public List<uint> GetLinkMissionList()
	{
		return m_LinkMissionList;
	}

    public List<uint> GetBasicMissionList()
    {
        return m_BasicMissionList;
    }

	public List<uint> GetChallengeMissionList()
	{
		return m_ChallengeMissionList;
	}

	public List<uint> GetAchievementMissionList()
	{
		return m_AchievementMissionList;
	}

    /// <summary>
    /// Returns false only when the asset cannot be loaded. Malformed numbers or short rows throw
    /// out of the loop instead, and whatever rows were read before them stay in the table.
    /// </summary>
    private bool LoadMissionData(string tblName)
	{
		TextAsset tblText = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		if (tblText == null)
		{
			Debug.LogError(" MissionTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		
		MemoryStream mStream = new MemoryStream(tblText.bytes);
		StreamReader sr = new StreamReader(mStream, Encoding.UTF8);

		if (null != sr)
		{
			string lineString = null;
            // Remembers the UID of the last mission row so later condition rows know which mission
            // to join. It is never reset, so a condition row before any mission row targets UID 0
            // and throws KeyNotFoundException unless UID 0 was loaded.
            uint missionStateUID = 0;
			while (sr.EndOfStream == false)
			{
				lineString = sr.ReadLine();
				
				// Splits on the single comma character with no quoting, so a comma in any field
				// shifts every later field.
				string[] vString = lineString.Split(","[0]);
				int i = 0;

				uint elementState = uint.Parse(vString[i++]);
				
				// The number is cast straight to MISSION_ELEMENT_STATE. A number with no named
				// member is still a valid cast and lands in default.
				switch ((MISSION_ELEMENT_STATE)elementState)
				{
				// Every mission row except achievements has six fields:
				// state,UID,NameID,SubNameID,DescID,RewardID. The last four are numeric IDs, and
				// each new mission starts in the ACCEPT state.
				case MISSION_ELEMENT_STATE.MIS_SINGLE:
				{
					MissionInfo data = new MissionInfo();
					data.Type = MISSION_TYPE.SINGLE;
					
					data.UID = uint.Parse(vString[i++]);
                    missionStateUID = data.UID;
                    data.NameID = uint.Parse(vString[i++]);
                    data.SubNameID = uint.Parse(vString[i++]);
                    data.DescID = uint.Parse(vString[i++]);
                    data.RewardID = uint.Parse(vString[i++]);
					data.State = MISSION_STATE.ACCEPT;

                    m_SingleMissionList.Add(data.UID);
                    m_dicMissionDataList.Add(data.UID, data);
				}
				break;
                case MISSION_ELEMENT_STATE.MIS_COLLECT:
                    {
                        MissionInfo data = new MissionInfo();
                        data.Type = MISSION_TYPE.COLLECT;

                        data.UID = uint.Parse(vString[i++]);
                        missionStateUID = data.UID;
                        data.NameID = uint.Parse(vString[i++]);
                        data.SubNameID = uint.Parse(vString[i++]);
                        data.DescID = uint.Parse(vString[i++]);
                        data.RewardID = uint.Parse(vString[i++]);
                        data.State = MISSION_STATE.ACCEPT;

                        m_CollectMissionList.Add(data.UID);
                        m_dicMissionDataList.Add(data.UID, data);
                    }
                    break;
                case MISSION_ELEMENT_STATE.MIS_DAILY:
                    {
                        MissionInfo data = new MissionInfo();
                        data.Type = MISSION_TYPE.DAILY;

                        data.UID = uint.Parse(vString[i++]);
                        missionStateUID = data.UID;
						data.NameID = uint.Parse(vString[i++]); 
						data.SubNameID = uint.Parse(vString[i++]);
						data.DescID = uint.Parse(vString[i++]);
                        data.RewardID = uint.Parse(vString[i++]);
                        data.State = MISSION_STATE.ACCEPT;

                        m_DailyMissionList.Add(data.UID);
                        m_dicMissionDataList.Add(data.UID, data);
                    }
                    break;
                case MISSION_ELEMENT_STATE.MIS_ASSIGN:
                    {
                        MissionInfo data = new MissionInfo();
                        data.Type = MISSION_TYPE.ASSIGN;

                        data.UID = uint.Parse(vString[i++]);
                        missionStateUID = data.UID;
                        data.NameID = uint.Parse(vString[i++]);
                        data.SubNameID = uint.Parse(vString[i++]);
                        data.DescID = uint.Parse(vString[i++]);
                        data.RewardID = uint.Parse(vString[i++]);
                        data.State = MISSION_STATE.ACCEPT;

                        m_AssignMissionList.Add(data.UID);
                        m_dicMissionDataList.Add(data.UID, data);
                    }
                    break;
                case MISSION_ELEMENT_STATE.MIS_LINK:
					{
						MissionInfo data = new MissionInfo();
						data.Type = MISSION_TYPE.LINK;

						data.UID = uint.Parse(vString[i++]);
                        missionStateUID = data.UID;
						data.NameID = uint.Parse(vString[i++]); 
						data.SubNameID = uint.Parse(vString[i++]);
                        data.DescID = uint.Parse(vString[i++]);
						data.RewardID = uint.Parse(vString[i++]);
						data.State = MISSION_STATE.ACCEPT;

						m_LinkMissionList.Add(data.UID);
                        m_dicMissionDataList.Add(data.UID, data);
                    }
                    break;
                // The condition row layout is state,NameID,variable,function,value. After a row
                // for mission 12 and then a row for mission 15, a condition row is added to
                // mission 15 and not to 12.
                case MISSION_ELEMENT_STATE.MIS_CONDITION_SUCCESS:
                    {
                        MissionCondition condition = new MissionCondition();
                        condition.m_NameID = uint.Parse(vString[i++]); 
                        condition.m_eVariable = (MISSION_VARIABLES)uint.Parse(vString[i++]);
                        condition.m_eFunction = (MISSION_FUNCTIONS)uint.Parse(vString[i++]);
                        // The value is parsed as a signed int while the other numeric fields are
                        // uint, so only the value may be negative.
                        condition.m_iValue = int.Parse(vString[i++]);

                        m_dicMissionDataList[missionStateUID].AddSuccessConditioin(condition);
                    }
                    break;
                case MISSION_ELEMENT_STATE.MIS_BASIC:
                    {
                        MissionInfo data = new MissionInfo();
                        data.Type = MISSION_TYPE.BASIC;

                        data.UID = uint.Parse(vString[i++]);
                        missionStateUID = data.UID;
                        data.NameID = uint.Parse(vString[i++]);
                        data.SubNameID = uint.Parse(vString[i++]);
                        data.DescID = uint.Parse(vString[i++]);
                        data.RewardID = uint.Parse(vString[i++]);
                        data.State = MISSION_STATE.ACCEPT;

                        m_BasicMissionList.Add(data.UID);
                        m_dicMissionDataList.Add(data.UID, data);
                    }
                    break;
				case MISSION_ELEMENT_STATE.MIS_CHALLENGE:
					{
						MissionInfo data = new MissionInfo();
						data.Type = MISSION_TYPE.CHALLENGE;

						data.UID = uint.Parse(vString[i++]);
						missionStateUID = data.UID;
						data.NameID = uint.Parse(vString[i++]);
						data.SubNameID = uint.Parse(vString[i++]);
                        data.DescID = uint.Parse(vString[i++]);
						data.RewardID = uint.Parse(vString[i++]);
						data.State = MISSION_STATE.ACCEPT;

						m_ChallengeMissionList.Add(data.UID);
						m_dicMissionDataList.Add(data.UID, data);
					}
					break;

				// Achievement rows carry two extra text fields after RewardID, eight fields in
				// all. The two social IDs are kept as strings and not parsed.
				case MISSION_ELEMENT_STATE.MIS_ACHIEVEMENT:
					{
						MissionInfo data = new MissionInfo();
						data.Type = MISSION_TYPE.ACHIEVEMENT;

						data.UID = uint.Parse(vString[i++]);
						missionStateUID = data.UID;
						data.NameID = uint.Parse(vString[i++]);
						data.SubNameID = uint.Parse(vString[i++]);
                        data.DescID = uint.Parse(vString[i++]);
						data.RewardID = uint.Parse(vString[i++]);
						data.State = MISSION_STATE.ACCEPT;
						data.SocialID = vString[i++];
						data.SocialAndroidID = vString[i++];

						m_AchievementMissionList.Add(data.UID);
						m_dicMissionDataList.Add(data.UID, data);
					}
					break;
				// Unknown leading values are skipped silently, but the first field must still
				// parse as a uint or the load throws.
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
