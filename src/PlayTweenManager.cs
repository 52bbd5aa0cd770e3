/*
 * Plays UI tweens in layered batches and tells the broadcast scene when they are done. ResetPlay
 * starts a tween at once if its layer is not above the current layer, and otherwise parks it in a
 * delay list; both lists are fixed 15-slot tables of tweens with finish and start callbacks.
 * Tweens that finish, whether reported through onFinish or found inactive by Update, leave the
 * active list. When the active list empties, OnAniFinish starts the lowest-layer batch of delayed
 * tweens; when both lists are empty, it invokes GoPlay on the scene UI and resets the layer to 10.
 * Init must run before OnEnter, which clears both lists.
 */
using UnityEngine;
using System;
  
public class TweenListItem
{
	public UITweener  tween;
	public ClickDelegate OnFinish;
	public ClickDelegate OnStart; // 모션시작시 1회실행코드
	/// <summary>
	/// 10 is the default layer, and a cleared slot also reports 10, which GetMinLayer relies on.
	/// </summary>
	public int m_Layer = 10;
	public void Init()
	{
		tween = null;
		OnFinish = null;
		m_Layer  = 10;
	}
}

public class TweenList
{	
	public int m_CurCount;	
	public TweenListItem[] m_AniList = new TweenListItem[15];

	public int GetMinLayer()
	{
		// Empty slots carry layer 10, so the result never exceeds 10; for example, delayed layers
		// 3 and 5 give 3.
		int layer = 10;
		for (int i = 0; i < m_AniList.Length; i++)
		{
			if (layer > m_AniList[i].m_Layer)
				layer = m_AniList[i].m_Layer;
		}
		return layer;
	}
	
	public void Init()
	{
		for (int i = 0; i < m_AniList.Length; i++)
		{
			m_AniList[i] = new TweenListItem();
		}
	}
	
	public void clear()
	{
		for (int i = 0; i < m_AniList.Length; i++)
		{			
			m_AniList[i].Init();
		}
		m_CurCount = 0;
	}
	
	public int Count()
	{		
		return m_CurCount;
	}
	
	public void Delete(int Index)
	{		
		m_AniList[Index].Init();
		m_CurCount--;
	}
	
	public bool Insert(TweenListItem Item)
	{	
        return Insert(Item.tween, Item.OnFinish, Item.m_Layer, Item.OnStart);
    }

    /// <summary>
    /// A tween already in the table is overwritten in place without changing the count; otherwise
    /// it takes the first empty slot. Returns false only when all 15 slots are full.
    /// </summary>
    public bool Insert(UITweener tween, ClickDelegate finish, int Layer, ClickDelegate start)
	{
		int Index = Find(tween);
		if (Index != -1)
		{
			m_AniList[Index].tween   = tween;
			m_AniList[Index].OnFinish = finish;
			m_AniList[Index].m_Layer  = Layer;
			m_AniList[Index].OnStart  = start;
			return true;
		}
		for (int i = 0; i < m_AniList.Length; i++)
		{
			if (m_AniList[i].tween == null)
			{
				m_AniList[i].tween  = tween;
				m_AniList[i].OnFinish = finish;
				m_AniList[i].m_Layer  = Layer;
				m_AniList[i].OnStart  = start;
				m_CurCount++;
				return true;
			}
		}
		return false;
	}
	
	public int Find(UITweener  tween)
	{
		for (int i = 0; i < m_AniList.Length; i++)
		{
			if ((m_AniList[i].tween != null) && (m_AniList[i].tween == tween))
			{
				return i;
			}
		}
		return -1;
	}
	
	public void Finish(UITweener go)
	{
		for (int i = 0; i < m_AniList.Length; i++)
		{
			if (m_AniList[i].tween == go)
			{
				if (m_AniList[i].OnFinish != null)
				{
					// The delegate is copied first because Delete clears the slot, and the
					// callback may insert new tweens into the freed slot.
					ClickDelegate finish = m_AniList[i].OnFinish;
					Delete(i);
					finish();
					break;
				}
				else
				{
					Delete(i);
					break;
				}
			}
		}
	}
}

public class PlayTweenManager
{
	private TextBroadCastSceneManager m_Manager;	
	private int m_CurLayer = 10;
	public bool bStart;

	private TweenList m_TweenList = new TweenList();
	private TweenList m_DelayTweenList = new TweenList();

	public void Init(TextBroadCastSceneManager manager)
	{ 
		m_Manager = manager;
		m_TweenList.Init();
		m_DelayTweenList.Init();	
	}

	public void OnEnter()
	{		
		m_TweenList.clear();
		m_DelayTweenList.clear();
		m_CurLayer = 10;
		bStart = false;
	}

	public void Update()
	{				
		// With nothing queued, the scene's on flag is set once both m_On and bStart are false.
		if (m_TweenList.Count() == 0 && m_DelayTweenList.Count() == 0)
		{
			// play_broadcastscene의 on을 설정해준다
			if (!m_Manager.m_On && !bStart)
				m_Manager.SetOn();

			return;
		}

		int Count = m_TweenList.Count();
		int Find = 0;
		for (int i = 0; i < m_TweenList.m_AniList.Length; i++)
		{
			if (m_TweenList.m_AniList[i].tween != null)
			{
				Find++;
				// A tween whose object is no longer active in the hierarchy is finished here, as
				// if its onFinish had fired.
				if (!m_TweenList.m_AniList[i].tween.gameObject.activeInHierarchy)
				{
					OnAniFinish(m_TweenList.m_AniList[i].tween);
				}
			}
			// Stops the scan once it has seen as many non-empty slots as the count records.
			if (Count == Find)
			{
				break;
			}
		}
		

	}

	public bool IsPlay()
	{
		if (!bStart && m_DelayTweenList.Count() + m_TweenList.Count() == 0)
			return false;
		return true;
	}

	public bool CheckDelayTweenList()
	{
		if (m_DelayTweenList.Count() == 0)
			return true;
		
		// Only the delayed tweens on the lowest layer start, and higher layers wait for this batch
		// to finish. Setting m_CurLayer first lets their ResetPlay calls pass LayerCheck.
		m_CurLayer = m_DelayTweenList.GetMinLayer();
		int Count = m_DelayTweenList.Count();
		int Find = 0;
		for (int i = 0; i < m_DelayTweenList.m_AniList.Length; i++)
		{
			if (m_DelayTweenList.m_AniList[i].tween != null && m_DelayTweenList.m_AniList[i].m_Layer == m_CurLayer)
			{
				Find++;
				if (m_DelayTweenList.m_AniList[i].OnStart != null)
				{
					m_DelayTweenList.m_AniList[i].OnStart();
				}
				ResetPlay(m_DelayTweenList.m_AniList[i]);
				m_DelayTweenList.Delete(i);
			}
			if (m_DelayTweenList.m_AniList[i].tween != null)
				Find++;

			if (Count == Find)				
				break;
		}
		// Returning false tells OnAniFinish that a batch was started, so GoPlay is not invoked
		// yet.
		return false;
	}

	private bool LayerCheck(int Layer)
	{
		// A larger layer number waits: with m_CurLayer at 3, a layer-5 tween is delayed while
		// layer 3 or 1 plays at once.
		if (m_CurLayer < Layer)
			return false;
		return true;
	}
	
	private void ResetPlay(TweenListItem Item)
	{		
		// CheckDelayTweenList has already run the start callback, so null is passed.
		ResetPlay(Item.tween, TextBroadCastSceneManager.INTERVARSPEED, Item.OnFinish, Item.m_Layer, null);
	}

	public void ResetPlayAll(GameObject go, float Speed, int Layer, ClickDelegate finish = null, ClickDelegate start = null)
	{
		UITweener[] tweens = go.GetComponents<UITweener>();
		
		if (tweens.Length <= 0)
		{
			Debug.LogError("ResetPlayAll mTweens.Length = 0");
			return;
		}		
		
		for (int i = 0; i < tweens.Length; ++i)
		{
			ResetPlay(tweens[i], Speed, finish, Layer, start);
		}
	}
	
	public void ResetPlay(UITweener Tweener, float Speed, ClickDelegate finish = null, int Layer = 0, ClickDelegate start = null)
	{
		if (!LayerCheck(Layer))
		{
			if (!m_DelayTweenList.Insert(Tweener, finish, Layer, start))
				Debug.LogError("m_DelayTweenList Insert Failed");
			return;
		}
		m_CurLayer = Layer;
		if (m_TweenList.Insert(Tweener, finish, Layer, start))
		{			
			if (start != null) start();
			if (!Tweener.gameObject.activeSelf)  Tweener.gameObject.SetActive(true);
			// Speed divides the default duration; a default of 1 second at speed 2 plays for 0.5
			// seconds.
			Tweener.duration = Tweener.DefaultDuration / Speed;
			Tweener.style = UITweener.Style.Once;
			Tweener.ResetPlay();				
			Tweener.onFinish = OnAniFinish;
			// Setting m_On false and bStart true makes IsPlay report playing and stops Update from
			// calling SetOn.
			m_Manager.m_On = false;
			bStart = true;
		}
		else
			Debug.LogError("TweenList Insert Failed");
	}
	
	/// <summary>
	/// Removes the object's tweens from the active list without calling their finish callbacks, and
	/// leaves the delay list as it is.
	/// </summary>
	public void ForceStop(GameObject go)
	{
		UITweener[] tweens = go.GetComponents<UITweener>();
		
		if (tweens.Length <= 0) return;
		
		for (int i = 0; i < tweens.Length; ++i)
		{
			int Index = m_TweenList.Find(tweens[i]);
			if (Index != -1)
			{
				m_TweenList.Delete(Index);
			}
		}
	}
	
	public void OnAniFinish(UITweener go)
	{		
		m_TweenList.Finish(go);
		if ( m_TweenList.Count() == 0
		     && CheckDelayTweenList())
		{ // 시뮬레이션 끝  
			// GoPlay is invoked by name on the scene UI object.
			m_Manager.m_SceneUI.Invoke("GoPlay", 0);
			m_CurLayer = 10;
			bStart = false;
		}
	}
}
