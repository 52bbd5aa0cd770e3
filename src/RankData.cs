/*
 * Holds the ranking groups: five-slot arrays for total and weekly point ranks, single groups for
 * the homerun ranks, and per-mission-group lists built from the ranking table. Each mission group
 * keeps two parallel lists, one RankGroup and one preview per ranking UID at the same index. Both
 * lookups search these lists by emblem UID.
 */
using System.Collections.Generic;

public class RankData
{
	public RankGroup[] m_TotalPointRank;
	public RankGroup[] m_WeekPointRank;
	public RankGroup m_HomerunPointRank;
	public RankGroup m_HomerunComboRank;
	public Dictionary<MISSION_GROUP, MissionRankListGroup> m_MissionRank;
	public RankData() {
	}
	/// <summary>
	/// Allocates five empty groups for each point rank plus the two homerun groups; always returns
	/// true.
	/// </summary>
	public bool Initialize ()
	{
	    this.m_TotalPointRank = new RankGroup[5];
	    for (int i = 0; i < 5; i++)
	    {
	        this.m_TotalPointRank[i] = new RankGroup();
	    }
	    this.m_WeekPointRank = new RankGroup[5];
	    for (int i = 0; i < 5; i++)
	    {
	        this.m_WeekPointRank[i] = new RankGroup();
	    }
	    this.m_HomerunPointRank = new RankGroup();
	    this.m_HomerunComboRank = new RankGroup();
	    return true;
	}
	/// <summary>
	/// Built only once. Ranking UIDs are read one after another from 44000001 until the first UID
	/// the table lacks, so a gap ends the list. Example: 44000001 and 44000002 of type 2 and
	/// 44000003 of type 5 give group 2 two entries and group 5 one.
	/// </summary>
	public void CreateMissionRankList ()
	{
		if (this.m_MissionRank != null)
		{
			return;
		}
		this.m_MissionRank = new Dictionary<MISSION_GROUP, MissionRankListGroup>();
		uint rankingUID = 44000001u;
		BRankingTBL bRankingTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RANKING_TBL) as BRankingTBL;
		BEmblemTBL bEmblemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_EMBLEM_TBL) as BEmblemTBL;
		BRanking bRanking = null;
		while (true)
		{
			bRankingTBL.FindFromTBL(rankingUID, out bRanking);
			if (bRanking == null)
			{
				break;
			}
			MissionRankListGroup missionRankListGroup = null;
			this.m_MissionRank.TryGetValue((MISSION_GROUP)bRanking.m_Type, out missionRankListGroup);
			if (missionRankListGroup == null)
			{
				missionRankListGroup = new MissionRankListGroup();
				missionRankListGroup.m_group = (MISSION_GROUP)bRanking.m_Type;
				// The group icon comes from the emblem of the group's first ranking UID, looked up
				// with argument 100.
				missionRankListGroup.m_icon = "Texture/" + bEmblemTBL.GetEmblemIcon(rankingUID, 100);
				RankGroup rankGroup = new RankGroup();
				missionRankListGroup.m_list.Add(rankGroup);
				MissionPreveiw preview = new MissionPreveiw
				{
					m_emblenUID = rankingUID
				};
				missionRankListGroup.m_preveiwList.Add(preview);
				this.m_MissionRank.Add(missionRankListGroup.m_group, missionRankListGroup);
			}
			else
			{
				RankGroup rankGroup = new RankGroup();
				missionRankListGroup.m_list.Add(rankGroup);
				MissionPreveiw preview = new MissionPreveiw
				{
					m_emblenUID = rankingUID
				};
				missionRankListGroup.m_preveiwList.Add(preview);
			}
			rankingUID += 1u;
		}
	}
	/// <summary>
	/// Needs CreateMissionRankList first, since m_MissionRank is null until then. Only group keys 0
	/// to 12 are searched. Returns the RankGroup at the index of the matching preview, or null when
	/// no group holds the UID.
	/// </summary>
	public RankGroup GetMissionRankGroup (uint emblemUID)
	{
		MissionRankListGroup missionRankListGroup = null;
		for (int i = 0; i < 13; i++)
		{
			this.m_MissionRank.TryGetValue((MISSION_GROUP)i, out missionRankListGroup);
			if (missionRankListGroup != null)
			{
				for (int j = 0; j < missionRankListGroup.m_preveiwList.Count; j++)
				{
					if (missionRankListGroup.m_preveiwList[j].m_emblenUID == emblemUID)
					{
						return missionRankListGroup.m_list[j];
					}
				}
			}
		}
		return null;
	}
	public MissionPreveiw GetMissionRankPreviewGroup (uint emblemUID)
	{
		MissionRankListGroup missionRankListGroup = null;
		for (int i = 0; i < 13; i++)
		{
			this.m_MissionRank.TryGetValue((MISSION_GROUP)i, out missionRankListGroup);
			if (missionRankListGroup != null)
			{
				for (int j = 0; j < missionRankListGroup.m_preveiwList.Count; j++)
				{
					if (missionRankListGroup.m_preveiwList[j].m_emblenUID == emblemUID)
					{
						return missionRankListGroup.m_preveiwList[j];
					}
				}
			}
		}
		return null;
	}
	private void Update ()
	{
	}
}
