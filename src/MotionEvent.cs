/*
 * Watches the legacy Animation on its GameObject and reports finished motions to the GameManager's
 * MonoBehaviourExtend. The play, queue and cross-fade methods start a clip and record the motion
 * and, for most of them, its type. Update detects the frame on which playback stops and calls
 * OnMotionComplete, which forwards the last recorded type. If Start cannot find the manager,
 * completions are only logged.
 */
using UnityEngine;

public class MotionEvent : MonoBehaviour
{
	MonoBehaviourExtend m_GameManager = null;
	
	PLAYER_MOTION2 m_completeMotion = PLAYER_MOTION2.NoMotion;
	PLAYER_MOTION_TYPE m_CompleteMotionType = PLAYER_MOTION_TYPE.ePMT_NONE;
	/// <summary>
	/// Holds the isPlaying value from the previous Update, so a change from true to false marks one
	/// completion.
	/// </summary>
	bool m_bLastPlay = false;

	void Start()
	{
		var gameManager		= GameObject.Find("GameManager");

		if(gameManager == null)
		{
			Debug.LogError("Motion Event Can't Find Game Manager...");
			return;
		}

		m_GameManager		= gameManager.GetComponent<MonoBehaviourExtend>();
		
		if(m_GameManager == null)
		{
			Debug.LogError("Motion Event Can't GetComponent  MonoBehaviourExtend...");
			return;
		}
	}

	public bool IsPlaying()
	{
		return m_bLastPlay;
	}
	
	/// <summary>
	/// Any exception from Play is swallowed, so the motion is still recorded even when no clip has
	/// the enum's name.
	/// </summary>
	public void PlayAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
	{
		gameObject.animation.Stop();
		try
		{
			gameObject.animation.Play( animation.ToString() );
		}
		catch
		{
		}
		m_completeMotion = animation;
		m_CompleteMotionType = aniType;
	}
		
	/// <summary>
	/// Leaves m_CompleteMotionType unchanged, so the completion reports the type from the previous
	/// typed call.
	/// </summary>
	public void PlayAnimation(PLAYER_MOTION2 animation)
	{
		gameObject.animation.Stop();
		gameObject.animation.Play( animation.ToString() );
		m_completeMotion = animation;
	}
	
	public void QueueAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
	{
		// Clip names come from MotionUtil.GetMotionName here, not from ToString as in the
		// PlayAnimation overloads.
		gameObject.animation.PlayQueued(MotionUtil.GetMotionName(animation));
		m_completeMotion = animation;
		m_CompleteMotionType = aniType;
	}

	public void CrossFadeAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
	{
		// 이전 애니메이션 보간
		gameObject.animation.CrossFade(MotionUtil.GetMotionName(animation), 0.5f);
		m_completeMotion = animation;
		m_CompleteMotionType = aniType;
	}

	public void CrossFadeQueueAnimation(PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
	{
		gameObject.animation.CrossFadeQueued(MotionUtil.GetMotionName(animation), 0.1f);
		m_completeMotion = animation;
		m_CompleteMotionType = aniType;
	} 
	
	public PLAYER_MOTION2 GetLastMotion()
	{
		return m_completeMotion;
	}
	
	public PLAYER_MOTION_TYPE GetLastMotionType()
	{
		return m_CompleteMotionType;
	}
	
	/// <summary>
	/// Picks the enabled state with the highest weight, and the first one wins a tie. For example,
	/// weights 0.3 and 0.7 return the 0.7 clip, and the result is null when no state is enabled.
	/// </summary>
	public string RetriveCurrentAnimation()
	{
		string playAni	= null;
		float playWeight= -1.0f;
		
		foreach(AnimationState state in gameObject.animation)
		{
			if(state.enabled == true && state.weight > playWeight)
			{
				playAni		= state.name;
				playWeight	= state.weight;
			}
		}
		
		return playAni;
	}
	
	
	void Update()
	{
		if(gameObject.animation.isPlaying)
		{
			if(m_bLastPlay == false)
			{
				m_bLastPlay = true;
			}
		}
		else
		{
			if(m_bLastPlay == true)
			{
				m_bLastPlay = false;
				OnMotionComplete();
			}
		}
	}
	
	void OnMotionComplete()
	{		
		if(m_GameManager == null)
		{
			Debug.LogError("TestMotionEventTrigger, GameObject : " + gameObject.name + ", AnimName" + gameObject.animation.name);
		}
		else
		{
			m_GameManager.OnMotionComplete(gameObject, m_CompleteMotionType);
		}
	}
}
