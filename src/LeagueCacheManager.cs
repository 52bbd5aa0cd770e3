/*
 * Pools league schedule and rank UI slots, keeping one queue of idle GameObjects per cache type.
 * DestroySlot fills the queues and GetSlotFromCache drains them, instantiating a prefab only when
 * the queue for that type is empty. Pooled objects are parked off-screen rather than destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeagueCacheManager 
{
    Queue<GameObject>[] m_LeagueScheduleCacheList;
    /// <summary>
    /// One flag per cache type, set by BuildLeagueScheduleCache.
    /// </summary>
    bool[] m_CreateLeagueScheduleCacheList;

    public LeagueCacheManager()
    {
        m_LeagueScheduleCacheList = new Queue<GameObject>[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX];
        for (int i = 0; i < (int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX; i++)
        {
            m_LeagueScheduleCacheList[i] = new Queue<GameObject>();
        }
        m_CreateLeagueScheduleCacheList = new bool[(int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX];
    }
    ~LeagueCacheManager()
    {
        for (int i = 0; i < (int)LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_MAX; i++)
        {
            m_LeagueScheduleCacheList[i] = null;
        }
        m_LeagueScheduleCacheList = null;
    }

    public void BuildLeagueScheduleCache(LEAGUE_SCHEDULE_CACHE_TYPE type)
    {
        GameObject go = null;

        UIAdjustTool ui = new UIAdjustTool();
        switch(type)
        {
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE:
                break;
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK:
                break;
        }
        m_CreateLeagueScheduleCacheList[(int)type] = true;
    }
    public void Initialize()
    {

    }
    public void Destroy()
    {

    }

    public GameObject GetSlotFromCache(LEAGUE_SCHEDULE_CACHE_TYPE SlotCacheType)
    {
        GameObject go = null;
        // A reused slot is moved back to the origin, undoing the parking position set in
        // DestroySlot.
        if (m_LeagueScheduleCacheList[(int)SlotCacheType].Count > 0)
        {
            go = m_LeagueScheduleCacheList[(int)SlotCacheType].Dequeue();
            go.transform.position = Vector3.zero;
            return go;
        }

        // Only the two listed types are built, and any other type yields null. Rank slots also get
        // their layout applied from RankPrefab_UIInfo after they are instantiated.
        switch(SlotCacheType)
        {
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE:
                go = Object.Instantiate(Resources.Load("UI/MLB/WeekScheduleMatchItem")) as GameObject;
                break;
            case LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK:
                go = Object.Instantiate(Resources.Load("UI/RankPrefab")) as GameObject;

                UIAdjustTool ui2 = new UIAdjustTool();
                ui2.LoadUIInfoInObject("RankPrefab_UIInfo", go);
                break;
        }
        return go;
    }

    public void DestroySlot(LEAGUE_SCHEDULE_CACHE_TYPE SlotCacheType, GameObject go)
    {
        // The object stays active and is only moved far below view to (100, -30000, 0). Nothing
        // checks for repeats, so an object queued twice is handed out twice.
        go.transform.position = new Vector3(100.0f, -30000.0f, 0.0f);
        m_LeagueScheduleCacheList[(int)SlotCacheType].Enqueue(go);
    }

}
