/*
 * Plays, stops, mutes and fades the game's effect sounds and background music by finding scene
 * objects by name and driving their AudioSource. Initialize fills two arrays indexed by the
 * GAME_SOUND and GAME_BGM enums and records each source's authored volume. It must run before any
 * other call, since every other method indexes those arrays. Play calls check a global on/off flag
 * and the mute settings in the level manager's game config. Fades are queued by FadeOutBGM and
 * stepped each frame in Update, and PlayBGM pulls a track back out of that queue.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour 
{
	private bool m_bInitialize = false;
	
	/// <summary>
	/// Holds one slot per GAME_SOUND value; the loops run up to GS_END, so that enum count must not
	/// exceed 46.
	/// </summary>
	private GameObject[] m_SoundList = new GameObject[46];
	/// <summary>
	/// Authored volumes captured once in Initialize, used as the base that SetEffectSoundVolume
	/// scales.
	/// </summary>
	private float[] m_SoundVolumeList = new float[46];
	
	/// <summary>
	/// Holds one slot per GAME_BGM value; the loops run up to GBGM_END, so that count must not
	/// exceed 6.
	/// </summary>
	private GameObject[] m_BGMList   = new GameObject[6];
	private float[] m_BGMVolumeList = new float[6];
	
	/// <summary>
	/// Tracks currently fading; the companion list holds indices of entries that reached zero,
	/// collected during one Update and cleared at its end.
	/// </summary>
	private List<GameObject> m_FadeOutAudioList    = new List<GameObject>();
	private List<int> m_FadeOutAudioEndList = new List<int>();
	
	
	/// <summary>
	/// When false, play, stop and fade requests return at once; Update still lowers queued volumes
	/// and drops finished entries but does not stop them.
	/// </summary>
	private bool m_bActiveSoundSystem = true;
	
	/// <summary>
	/// Last factor passed to SetBgSoundVolume, starting at 1; PlayBGM applies it directly as the
	/// track volume.
	/// </summary>
	private float m_fCurBGVolume = 1.0f;
	
	public void Initialize()
	{
		// Repeat calls do nothing, so base volumes are recorded only once, from the scene's
		// authored values.
		if(!m_bInitialize)
		{
			m_bInitialize = true ;
			
			//SOUND OBJECT LOAD 
			
			m_SoundList[(int)GAME_SOUND.eGS_BUNT]		    		= GameObject.Find("Eff_Bunt")				;
			m_SoundList[(int)GAME_SOUND.eGS_CATCH]		    		= GameObject.Find("Eff_Catch") 				;
			m_SoundList[(int)GAME_SOUND.eGS_DEFENDERCATCH]	    	= GameObject.Find("Eff_DefenderCatch") 		;
			m_SoundList[(int)GAME_SOUND.eGS_FENCECOLLITION]	    	= GameObject.Find("Eff_FenceCollition") 	;
			m_SoundList[(int)GAME_SOUND.eGS_HIT1]				    = GameObject.Find("Eff_Hit1") 				;
			m_SoundList[(int)GAME_SOUND.eGS_HIT2]				    = GameObject.Find("Eff_Hit2") 				;
			m_SoundList[(int)GAME_SOUND.eGS_HIT3]				    = GameObject.Find("Eff_Hit3") 				;
			m_SoundList[(int)GAME_SOUND.eGS_HIT4]				    = GameObject.Find("Eff_Hit4") 				;
			m_SoundList[(int)GAME_SOUND.eGS_PITCH]				    = GameObject.Find("Eff_Pitch") 				;
			m_SoundList[(int)GAME_SOUND.eGS_KPITCH]				    = GameObject.Find("Eff_k_Pitch") 			;
			m_SoundList[(int)GAME_SOUND.eGS_SWINGMISS]			    = GameObject.Find("Eff_SwingMiss") 			;
			m_SoundList[(int)GAME_SOUND.eGS_SCORE]				    = GameObject.Find("Eff_Score") 				;
			m_SoundList[(int)GAME_SOUND.eGS_THROW]				    = GameObject.Find("Eff_Throw") 				;
			m_SoundList[(int)GAME_SOUND.eGS_TIME]				    = GameObject.Find("Eff_Time") 				;
			m_SoundList[(int)GAME_SOUND.eGS_SLIDING]			    = GameObject.Find("Eff_Sliding") 			;
			m_SoundList[(int)GAME_SOUND.eGS_PAIN]				    = GameObject.Find("Eff_Player_pain") 		;
			
			m_SoundList[(int)GAME_SOUND.eGS_CHANCE]				    = GameObject.Find("Eff_Chance") 			;
			m_SoundList[(int)GAME_SOUND.eGS_DANGER]				    = GameObject.Find("Eff_Danger") 			;
			m_SoundList[(int)GAME_SOUND.eGS_STOP]				    = GameObject.Find("Eff_Stop") 				;
			
			m_SoundList[(int)GAME_SOUND.eGS_BALL]				    = GameObject.Find("Judgment_Ball") 			;
			m_SoundList[(int)GAME_SOUND.eGS_BALL2]			    	= GameObject.Find("Judgment_Ball2")			;
			m_SoundList[(int)GAME_SOUND.eGS_BALL3]				    = GameObject.Find("Judgment_Ball3") 		;
			m_SoundList[(int)GAME_SOUND.eGS_BALL4]			    	= GameObject.Find("Judgment_Ball4")	 		;
			m_SoundList[(int)GAME_SOUND.eGS_FOUL]				    = GameObject.Find("Judgment_Foul") 			;
			m_SoundList[(int)GAME_SOUND.eGS_FOURBALL]			    = GameObject.Find("Judgment_FourBall") 		;
			m_SoundList[(int)GAME_SOUND.eGS_BEATBALL]			    = GameObject.Find("Judgment_HitByPitch") 	;
			m_SoundList[(int)GAME_SOUND.eGS_BEATBALL2]			    = GameObject.Find("Judgment_HitByPitch2") 	;
			m_SoundList[(int)GAME_SOUND.eGS_HOMERUN]			    = GameObject.Find("Judgment_HomeRun") 		;
			
			m_SoundList[(int)GAME_SOUND.eGS_HOMEOUT]			    = GameObject.Find("Judgment_HomeOut") 		;
			m_SoundList[(int)GAME_SOUND.eGS_HOMESAFE]			    = GameObject.Find("Judgment_HomeSafe") 		;
			m_SoundList[(int)GAME_SOUND.eGS_OUT]				    = GameObject.Find("Judgment_Out") 			;
			m_SoundList[(int)GAME_SOUND.eGS_SAFE]				    = GameObject.Find("Judgment_Safe") 			;
			m_SoundList[(int)GAME_SOUND.eGS_STRIKEARROW]		    = GameObject.Find("Judgment_Fair") 			;
			m_SoundList[(int)GAME_SOUND.eGS_STRIKE]			    	= GameObject.Find("Judgment_Strike") 		;
			m_SoundList[(int)GAME_SOUND.eGS_STRIKE2]			    = GameObject.Find("Judgment_Strike2")		;
			m_SoundList[(int)GAME_SOUND.eGS_STRIKEOUT]			    = GameObject.Find("Judgment_StrikeOut") 	;
			
			m_SoundList[(int)GAME_SOUND.eGS_SPECTATOR_BALLOON1]		= GameObject.Find("Spectator_balloon1")		;
			m_SoundList[(int)GAME_SOUND.eGS_SPECTATORBALLOON2]		= GameObject.Find("Spectator_balloon2")		;
			m_SoundList[(int)GAME_SOUND.eGS_SPECTATOR_CROWD1]		= GameObject.Find("Spectator_Crowd1")		;
			m_SoundList[(int)GAME_SOUND.eGS_SPECTATOR_CROWD2]		= GameObject.Find("Spectator_Crowd2")		;
			m_SoundList[(int)GAME_SOUND.eGS_SPECTATOR_CROWD3]		= GameObject.Find("Spectator_Crowd3")		;
			m_SoundList[(int)GAME_SOUND.eGS_SPECTATOR_CROWD4]		= GameObject.Find("Spectator_Crowd4")		;
			m_SoundList[(int)GAME_SOUND.eGS_SPECTATORIDLE]			= GameObject.Find("Spectator_Idle")			;
			m_SoundList[(int)GAME_SOUND.eGS_SPECTATOR_SP]			= GameObject.Find("Spectator_ScorePosition"); 	
			
			m_SoundList[(int)GAME_SOUND.eGS_MANGEMENT_EXPUP]		= GameObject.Find("eff_management_expup")	;
			
			m_SoundList[(int)GAME_SOUND.eGS_AI_ALARM]				= GameObject.Find("eff_game_ai_danger")		;
			
			// Reads the AudioSource of every found object, so each named object must exist in the
			// scene with an AudioSource or this loop throws.
			for(int i = 0; i < (int)GAME_SOUND.GS_END; ++i)
			{
				m_SoundVolumeList[i] = m_SoundList[i].audio.volume;
			}
			
			//BGM
			m_BGMList[(int)GAME_BGM.eGBGM_LINEUP]			= GameObject.Find("BGM_LineUp") 			;
			m_BGMList[(int)GAME_BGM.eGBGM_INNING]			= GameObject.Find("BGM_Inning") 			;
			m_BGMList[(int)GAME_BGM.eGBGM_CHANGE]			= GameObject.Find("BGM_Change") 			;
	
			m_BGMList[(int)GAME_BGM.eGBGM_RESULT_WIN]		= GameObject.Find("BGM_Result_win") 		;
			m_BGMList[(int)GAME_BGM.eGBGM_RESULT_LOSE]		= GameObject.Find("BGM_Result_lose") 		;
			
			m_BGMList[(int)GAME_BGM.eGBGM_POSTSEASON_WIN]	= GameObject.Find("BGM_Postseason_Win") 	;
			
			for(int i = 0; i < (int)GAME_BGM.GBGM_END; ++i)
			{
				m_BGMVolumeList[i] = m_BGMList[i].audio.volume;
			}
		}
	}
	
	public void SetActiveSoundSystem( bool bActive )
	{
		m_bActiveSoundSystem = bActive;
	}
	
	public void PlaySound( GAME_SOUND gameSound )
	{
		if(!m_bActiveSoundSystem)
			return;
		
		
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effectSoundMute == true)
		{
			return;
		}
		
	   	// Only forced sounds restart while playing; any other sound already playing is left alone
	   	// and the call returns before PostProcessSound.
	   	if(!IsForcePlay(gameSound))
		{
			if( m_SoundList[(int)gameSound].audio.isPlaying )
			{
				return;
			}
		}
		
		// Volume comes straight from the config effect volume, without the per-sound base captured
		// in Initialize.
		m_SoundList[(int)gameSound].audio.volume = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effVolume;
		m_SoundList[(int)gameSound].audio.Play();
		
		
		PostProcessSound(gameSound);
	}
	
	public void PlayBGM( GAME_BGM gameBGM )
	{
		if(!m_bActiveSoundSystem)
			return;
		
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_BGMMute == true)
		{
			return;
		}
		
		// Uses the current background factor as the absolute volume, e.g. 0.5 after
		// SetBgSoundVolume(0.5), not the authored volume times 0.5.
		m_BGMList[(int)gameBGM].audio.volume = m_fCurBGVolume; 
		// Removing the track from the fade queue keeps a replayed track from continuing to fade
		// and being stopped by Update.
		m_FadeOutAudioList.RemoveAll(o => o == m_BGMList[(int)gameBGM]);
		m_BGMList[(int)gameBGM].audio.Play();
	}
	
	public void StopSound( GAME_SOUND gameSound )
	{	
		if(!m_bActiveSoundSystem)
			return;
		
		m_SoundList[(int)gameSound].audio.Stop();
	}
	
	public void StopBGM( GAME_BGM gameBGM )
	{
		if(!m_bActiveSoundSystem)
			return;
		
		m_BGMList[(int)gameBGM].audio.Stop();
	}
	
	public void FadeOutBGM( GAME_BGM gameBGM )
	{
		if(!m_bActiveSoundSystem)
			return;
		
		// Only queues the track; Update lowers its volume each frame and stops it once it reaches
		// zero.
		m_FadeOutAudioList.Add(m_BGMList[(int)gameBGM]);
	}
	
	public bool IsPlayingSound( GAME_SOUND gameSound )
	{
		return m_SoundList[(int)gameSound].audio.isPlaying;
	}
	
	public bool IsPlayingBGM( GAME_BGM gameBGM )
	{
		return m_BGMList[(int)gameBGM].audio.isPlaying;
	}
	
	/// <summary>
	/// Only the first crowd sound is forced; every other sound is treated as non-forced.
	/// </summary>
	bool IsForcePlay( GAME_SOUND gameSound )
	{
		switch(gameSound)
		{
		case GAME_SOUND.eGS_SPECTATOR_CROWD1:
		{
			return true;
		}
		}
		
		return false ;
	}
	
	public void SetEffectSoundVolume( float volume )
	{
		for(int i = 0; i < (int)GAME_SOUND.GS_END; ++i)
		{
			// Example: a sound authored at 0.8 with volume 0.5 becomes 0.4; passing 1 restores the
			// authored level.
			m_SoundList[i].audio.volume = m_SoundVolumeList[i] * volume;
		}
	}
	
	public void SetMuteEffect()
	{
		
		for(int i = 0; i < (int)GAME_SOUND.GS_END; ++i)
		{
			// Copies the config flag onto every effect source, so this must be called again after
			// the flag changes.
			m_SoundList[i].audio.mute = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effectSoundMute;
		}
	}
	
	public void SetMute()
	{
		for(int i = 0; i < (int)GAME_BGM.GBGM_END; ++i)
		{
			m_BGMList[i].audio.mute = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_BGMMute;
		}
	}
	
	public void SetBgSoundVolume( float volume )
	{
		for(int i = 0; i < (int)GAME_BGM.GBGM_END; ++i)
		{
			// Example: a track authored at 0.6 with volume 0.5 plays at 0.3.
			m_BGMList[i].audio.volume = m_BGMVolumeList[i] * volume;
		}
		
		this.m_fCurBGVolume = volume;
	}
	void Update()
	{	
		for(int i = 0; i < m_FadeOutAudioList.Count; ++i)
		{
			// Lowers by 0.3 per second, so a track at 1.0 reaches zero in about 3.3 seconds
			// regardless of frame rate.
			m_FadeOutAudioList[i].audio.volume-= Time.deltaTime * 0.3f;
			
			if(m_FadeOutAudioList[i].audio.volume <= 0.0f)
			{
				if(m_bActiveSoundSystem)
					m_FadeOutAudioList[i].audio.Stop();
				m_FadeOutAudioEndList.Add(i);
			}
		}
		
		// Removes in descending index order so each removal doesn't shift indices still to be
		// removed; finished entries 0 and 2 of [A,B,C] leave [B].
		for(int i = m_FadeOutAudioEndList.Count - 1; i >= 0; --i)
		{
			m_FadeOutAudioList.RemoveAt(m_FadeOutAudioEndList[i]);
		}
		
		m_FadeOutAudioEndList.Clear();
	}
	
	/// <summary>
	/// The score-position and idle crowd sounds exclude each other: starting one stops the other,
	/// while the four crowd cases add nothing further.
	/// </summary>
	void PostProcessSound( GAME_SOUND eGameSound )
	{
		switch(eGameSound)
		{
		case GAME_SOUND.eGS_SPECTATOR_CROWD1:
			break;
		case GAME_SOUND.eGS_SPECTATOR_CROWD2:
			break;
		case GAME_SOUND.eGS_SPECTATOR_CROWD3:
			break;
		case GAME_SOUND.eGS_SPECTATOR_CROWD4:
			break;
		case GAME_SOUND.eGS_SPECTATOR_SP:
			
			StopSound(GAME_SOUND.eGS_SPECTATORIDLE);	
			break;
			
		case GAME_SOUND.eGS_SPECTATORIDLE:
			
			StopSound(GAME_SOUND.eGS_SPECTATOR_SP);
			break;
		}
	}
	
}
