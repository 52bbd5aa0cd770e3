/*
 * Pools four kinds of ball GameObjects for reuse, and queues broadcast popups so only one shows at
 * a time. BallCacheManager seeds one inactive instance per queue in BuildCache. GetBallFromCache
 * hands out a queued instance, or instantiates a new one when that queue is empty, and DestroyBall
 * takes balls back. BroadcastPopupUI keeps static state shared by all callers: a first-in,
 * first-out list of pending CBroadcastPopup entries and the one on screen. Every shown popup gets
 * DefaultClose as its close callback, so the queue drains one entry per close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallCacheManager
{
	/// <summary>
	/// One queue per cache type, indexed by the integer value of BALL_CACHE_TYPE. There are four
	/// slots, so cache type values must stay in 0 to 3.
	/// </summary>
	private Queue<GameObject>[] m_BallCacheList;
	public BallCacheManager ()
	{
		this.m_BallCacheList = new Queue<GameObject>[4];
		for (int i = 0; i < 4; i++)
		{
			this.m_BallCacheList[i] = new Queue<GameObject>();
		}
	}
	~BallCacheManager ()
	{
		for (int i = 0; i < 4; i++)
		{
			this.m_BallCacheList[i] = null;
		}
		this.m_BallCacheList = null;
	}
	/// <summary>
	/// Seeds each queue with exactly one inactive instance loaded from the game asset bundle. Slots
	/// 1 and 3 both use the HBall prefab and differ only in the object name.
	/// </summary>
	public void BuildCache ()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/THBall"), Vector3.zero, Quaternion.identity) as GameObject;
		gameObject.transform.position = Vector3.zero;
		gameObject.SetActive(false);
		gameObject.name = "BALL_PHT";
		this.m_BallCacheList[0].Enqueue(gameObject);
		gameObject = (UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject);
		gameObject.SetActive(false);
		gameObject.name = "BALL_HT";
		this.m_BallCacheList[1].Enqueue(gameObject);
		gameObject = (UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/AHBall"), Vector3.zero, Quaternion.identity) as GameObject);
		gameObject.SetActive(false);
		gameObject.name = "BALL_AT";
		this.m_BallCacheList[2].Enqueue(gameObject);
		gameObject = (UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject);
		gameObject.SetActive(false);
		gameObject.name = "BALL_TH";
		this.m_BallCacheList[3].Enqueue(gameObject);
	}
	public void Initialize ()
	{
		this.BuildCache();
	}
	public void Destroy ()
	{
	}
	public GameObject GetBallFromCache (BALL_CACHE_TYPE ballCacheType)
	{
		GameObject gameObject = null;
		// Reuse path: the pooled ball is reset to the origin with identity rotation and activated,
		// since DestroyBall left it inactive.
		if (this.m_BallCacheList[(int)ballCacheType].Count > 0)
		{
			gameObject = this.m_BallCacheList[(int)ballCacheType].Dequeue();
			gameObject.transform.position = Vector3.zero;
			gameObject.transform.rotation = Quaternion.identity;
			gameObject.SetActive(true);
			return gameObject;
		}
		// Empty queue: a fresh instance of the prefab for the type is made. It is not renamed or
		// explicitly activated, and a type with no case here returns null.
		switch (ballCacheType)
		{
		case BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL:
			gameObject = (UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/THBall"), Vector3.zero, Quaternion.identity) as GameObject);
			break;
		case BALL_CACHE_TYPE.eBCT_HIT_BALL:
		case BALL_CACHE_TYPE.eBCT_THROW_BALL:
			gameObject = (UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/HBall"), Vector3.zero, Quaternion.identity) as GameObject);
			break;
		case BALL_CACHE_TYPE.eBCT_ATTACH_BALL:
			gameObject = (UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Game", "Game/AHBall"), Vector3.zero, Quaternion.identity) as GameObject);
			break;
		}
		return gameObject;
	}
	/// <summary>
	/// Returns the ball to the queue of the given type instead of destroying it, so the type must
	/// be the one it was fetched with or the wrong pool grows.
	/// </summary>
	public void DestroyBall (BALL_CACHE_TYPE ballCacheType, GameObject go)
	{
		// Detaching from its parent keeps the pooled object alive if that parent is later
		// destroyed.
		go.transform.parent = null;
		go.transform.position = Vector3.zero;
		switch (ballCacheType)
		{
		case BALL_CACHE_TYPE.eBCT_HIT_BALL:
		case BALL_CACHE_TYPE.eBCT_THROW_BALL:
		{
			BallPhysics3 component = go.GetComponent<BallPhysics3>();
			component.Initialize();
			break;
		}
		case BALL_CACHE_TYPE.eBCT_ATTACH_BALL:
			// Attached balls get a fixed uniform scale of 0.007 back before pooling.
			go.transform.localScale = new Vector3(0.007f, 0.007f, 0.007f);
			break;
		}
		go.SetActive(false);
		this.m_BallCacheList[(int)ballCacheType].Enqueue(go);
	}
}
/// <summary>
/// Plain data for one queued broadcast. The UIDs are stored as int and cast to uint when shown, so
/// -1 would be shown as 4294967295.
/// </summary>
public class CBroadcastPopup
{
	public byte m_btType;
	public byte m_btEnchantCount;
	public int m_nCardUID;
	public int m_nItemUID;
	public string m_strTeamName = string.Empty;
	public CBroadcastPopup (byte btType, byte btEnchantCount, int nCardUID, int nItemUID, string strTeamName)
	{
		this.m_btType = btType;
		this.m_btEnchantCount = btEnchantCount;
		this.m_nCardUID = nCardUID;
		this.m_nItemUID = nItemUID;
		this.m_strTeamName = strTeamName;
	}
}
public class BroadcastPopupUI
{
	/// <summary>
	/// Static, so the queue and the active popup are shared by every caller and outlive scene
	/// changes.
	/// </summary>
	private static List<CBroadcastPopup> m_BroadcastPopupList = new List<CBroadcastPopup>();
	private static CBroadcastPopup m_ActiveBroadcastPopup = null;
	/// <summary>
	/// Outside a playable scene the entry is always queued, with no size limit. In a game scene it
	/// is dropped when more than 10 are already waiting: a list of 10 still accepts an 11th, a list
	/// of 11 rejects. It is queued behind an open popup or a non-empty queue to keep arrival order,
	/// and opens at once only when nothing is showing or waiting.
	/// </summary>
	public static void PushBroadcastPopup (CBroadcastPopup PopupInfo)
	{
		if (!BroadcastPopupUI.GameSceneCheck())
		{
			BroadcastPopupUI.m_BroadcastPopupList.Add(PopupInfo);
			return;
		}
		if (10 < BroadcastPopupUI.m_BroadcastPopupList.Count)
		{
			return;
		}
		if (BroadcastPopupUI.IsOpenBroadcastPopup())
		{
			BroadcastPopupUI.m_BroadcastPopupList.Add(PopupInfo);
			return;
		}
		if (0 < BroadcastPopupUI.m_BroadcastPopupList.Count)
		{
			BroadcastPopupUI.m_BroadcastPopupList.Add(PopupInfo);
			return;
		}
		BroadcastPopupUI.OpenBroadcastPopup(PopupInfo);
	}
	/// <summary>
	/// Removes the head only after it opened successfully, so outside a game scene it stays first
	/// in line for a later call.
	/// </summary>
	public static void PopBroadcastPopup ()
	{
		if (BroadcastPopupUI.m_BroadcastPopupList.Count == 0)
		{
			return;
		}
		if (!BroadcastPopupUI.OpenBroadcastPopup(BroadcastPopupUI.m_BroadcastPopupList[0]))
		{
			return;
		}
		BroadcastPopupUI.m_BroadcastPopupList.RemoveAt(0);
	}
	/// <summary>
	/// Shows nothing and returns false when GameSceneCheck fails. Otherwise it shows the popup with
	/// DefaultClose as callback and records it as active.
	/// </summary>
	private static bool OpenBroadcastPopup (CBroadcastPopup PopupInfo)
	{
		if (!BroadcastPopupUI.GameSceneCheck())
		{
			return false;
		}
		UserBroadCastPopUp.ShowBroadCast(PopupInfo.m_btType, (uint)PopupInfo.m_nCardUID, PopupInfo.m_strTeamName, (uint)PopupInfo.m_nItemUID, new UserBroadCastPopUp.EventFuncter(BroadcastPopupUI.DefaultClose));
		BroadcastPopupUI.m_ActiveBroadcastPopup = PopupInfo;
		return true;
	}
	private static bool IsOpenBroadcastPopup ()
	{
		return BroadcastPopupUI.m_ActiveBroadcastPopup != null;
	}
	/// <summary>
	/// True for any current scene except None, PreLoadingScene and LoadingScene.
	/// </summary>
	private static bool GameSceneCheck ()
	{
		return GlobalData.GetLevelManager().GetCurrentScene() != GameScene.None && GlobalData.GetLevelManager().GetCurrentScene() != GameScene.PreLoadingScene && GlobalData.GetLevelManager().GetCurrentScene() != GameScene.LoadingScene;
	}
	/// <summary>
	/// Clears the active entry and then shows the next queued one, if any. With an empty queue the
	/// state returns to idle, so the next push opens immediately.
	/// </summary>
	private static void DefaultClose ()
	{
		BroadcastPopupUI.m_ActiveBroadcastPopup = null;
		BroadcastPopupUI.PopBroadcastPopup();
	}
}
