/*
 * A queued state machine for the client match flow, from scene prepare through throw preparation,
 * throw, throw end and hit. SetSceneState only enqueues, so a change takes effect on the next
 * Update, which exits the old state, enters each queued one in order and then runs the current
 * state's per-step handler. OnEnter and OnExit dispatch on m_SceneState, so they must be called
 * while it holds the state being entered or left. Most handlers delegate to AIViewManager and read
 * UCArenaInfo, both injected by UClient before the first Update. The throw state times itself
 * against the FS meter and moves on to throw end when that time runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UClientSceneState : SceneState2
{
	private Queue<UCLIENT_SCENESTATE> m_StateMsgQueue;
	private UCLIENT_SCENESTATE	m_SceneState;

	private AIViewManager m_AIManager;
	private UCArenaInfo m_ArenaInfo;

	/// <summary>
	/// Accumulates time spent in the throw state.
	/// </summary>
	private CustomTimer m_StateTimer;

	public UClientSceneState()
	{
		m_StateMsgQueue = new Queue<UCLIENT_SCENESTATE>();
		m_StateTimer = new CustomTimer();
	}

	~UClientSceneState()
	{
	}

	public override bool Initialize( ClassObject obj) { return true; }
	public override void Destroy() { }
	public override void Update() 
	{
		// Every pending change is applied in one pass, so intermediate states still get their
		// enter and exit calls; more than one pending change is logged as an error.
		if ( m_StateMsgQueue.Count > 0 )
		{
			if ( m_StateMsgQueue.Count > 1 ){
				Debug.LogError( " Scene Change Message Count :" + m_StateMsgQueue.Count );
			}

			UCLIENT_SCENESTATE sceneState = UCLIENT_SCENESTATE.eUS_NONE; 
			
			do
			{
				sceneState = m_StateMsgQueue.Dequeue();
				
				// The starting eUS_NONE state is never exited; only real states get OnExit.
				if ( m_SceneState != UCLIENT_SCENESTATE.eUS_NONE ){
					Debug.LogError( "OnExit Scene : " + m_SceneState );
					OnExit();
				}

				m_SceneState = sceneState;
	
				Debug.LogError( "OnEnter Scene : " + m_SceneState );
				// The lastScene argument is passed as 0 and OnEnter does not read it.
				OnEnter(0);
				
			}while( m_StateMsgQueue.Count > 0 );
		}

		switch( m_SceneState )
		{
		case UCLIENT_SCENESTATE.eUS_NONE:break;
		case UCLIENT_SCENESTATE.eUS_SCENE_PREPARE: OnUpdateScenePrepare(); break;
		case UCLIENT_SCENESTATE.eUS_PREPARE_STATE: break;
		case UCLIENT_SCENESTATE.eUS_LINEUP_STATE: break;
		case UCLIENT_SCENESTATE.eUS_THROW_PREPARE_STATE: OnUpdateThrowPrepareState();break;
		case UCLIENT_SCENESTATE.eUS_THROW_STATE: OnUpdateThrowState();break;
		case UCLIENT_SCENESTATE.eUS_THROW_END_STATE: OnUpdateThrowEndState(); break;
		case UCLIENT_SCENESTATE.eUS_HIT_STATE: OnUpdateHitState(); break;
		}
	}

	/// <summary>
	/// Changes are deferred: the int is cast to the enum and queued, not applied, so calls made
	/// inside an update handler cannot re-enter OnExit or OnEnter.
	/// </summary>
	public override void SetSceneState( int state ) {
		UCLIENT_SCENESTATE sceneState = (UCLIENT_SCENESTATE)state;
		m_StateMsgQueue.Enqueue( sceneState );
	}

	public override int GetSceneState (){ return (int)m_SceneState; }
	public override ClassObject GetClassObject( int classObject ){ return null; }

	public override void OnEnter (int lastScene)
	{
		switch( m_SceneState )
		{
		case UCLIENT_SCENESTATE.eUS_NONE:break;
		case UCLIENT_SCENESTATE.eUS_SCENE_PREPARE:	OnEnterScenePrepare();break;
		case UCLIENT_SCENESTATE.eUS_PREPARE_STATE: OnEnterPrepare();break;
		case UCLIENT_SCENESTATE.eUS_LINEUP_STATE: break;
		case UCLIENT_SCENESTATE.eUS_THROW_PREPARE_STATE:OnEnterThrowPrepareState();break;
		case UCLIENT_SCENESTATE.eUS_THROW_STATE:OnEnterThrowState();break;
		case UCLIENT_SCENESTATE.eUS_THROW_END_STATE:OnEnterThrowEndState(); break;
		case UCLIENT_SCENESTATE.eUS_HIT_STATE: OnEnterHitState(); break;
		}
	}

	public override void OnExit()
	{
		switch( m_SceneState )
		{
		case UCLIENT_SCENESTATE.eUS_NONE:break;
		case UCLIENT_SCENESTATE.eUS_SCENE_PREPARE:	OnExitScenePrepare();break;
		case UCLIENT_SCENESTATE.eUS_PREPARE_STATE: break;
		case UCLIENT_SCENESTATE.eUS_LINEUP_STATE: break;
		case UCLIENT_SCENESTATE.eUS_THROW_PREPARE_STATE:OnExitThrowPrepareState();break;
		case UCLIENT_SCENESTATE.eUS_THROW_STATE:OnExitThrowState();break;
		case UCLIENT_SCENESTATE.eUS_THROW_END_STATE:OnExitThrowEndState(); break;
		case UCLIENT_SCENESTATE.eUS_HIT_STATE: OnExitHitState(); break;
		}
	}

	public void SetAIViewManager( AIViewManager viewManager ){ m_AIManager = viewManager; }
	public void SetArenaInfo( UCArenaInfo arenaInfo ) { m_ArenaInfo = arenaInfo; }

	/// <summary>
	/// Sets the attacking side from the arena info before building, so the build sees the right
	/// team.
	/// </summary>
	private void	OnEnterScenePrepare() 
	{
		m_AIManager.SetAttackTeam( (TEAM_TYPE)m_ArenaInfo.GetInningAttackType() );
		m_AIManager.BuildForScenePrepare();
	}
	private void	OnUpdateScenePrepare() 
	{
	}
	private void	OnExitScenePrepare() { }

	private void OnEnterPrepare()
	{
		m_AIManager.OnEntePrepare();
	}

	private void OnEnterThrowPrepareState() 
	{
		m_AIManager.OnEnterThrowPrepare();
	}
	private void OnUpdateThrowPrepareState()
	{
	}
	private void OnExitThrowPrepareState()
	{
	}

	// 투구 동작을 시작해라.
	// ------------------------------------
	private void OnEnterThrowState()
	{
		m_StateTimer.Active = true;
	}

	/// <summary>
	/// Update is driven from UClient.FixedUpdate, where Time.deltaTime returns the fixed step. With
	/// an FS meter of 0.5 and 0.2 elapsed, the AI gets a ratio of 0.4; at 0.5 or more it queues
	/// throw end, which is applied on the next Update. An FS meter of zero or less ends the throw
	/// on the first step.
	/// </summary>
	private void OnUpdateThrowState()
	{
		m_StateTimer.Time += Time.deltaTime;

		float fsValue = m_ArenaInfo.GetGameInfo().GetBallFSMeter();
		if ( m_StateTimer.Time < fsValue )
		{
			float ratioTime = m_StateTimer.Time/fsValue;
			m_AIManager.OnThrowUpdate( ratioTime );
		}
		else
		{
			Debug.Log ( " SetSceneState : UCLIENT_SCENESTATE.eUS_THROW_END_STATE");
			SetSceneState( (int)UCLIENT_SCENESTATE.eUS_THROW_END_STATE );
		}
	}

	private void OnExitThrowState() {
	}


	// 투수의 공이 끝나서 Ball 영역으로 간다.
	// -------------------------------------------
	private void OnEnterThrowEndState()
	{
		m_AIManager.OnEnterThrowEnd();
	}
	private void OnUpdateThrowEndState()
	{
	}
	private void OnExitThrowEndState() {
	}

	private void OnEnterHitState()
	{
	}

	private void OnUpdateHitState()
	{
	}

	private void OnExitHitState()
	{
	}

}
