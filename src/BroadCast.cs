/*
 * Drives the on-screen text commentary of a simulated baseball game. Each public BroadCast_ method
 * picks string-table ids, some at random, queues sound effects and starts tweens on label and
 * sprite objects found in the scene. Initialize must run first, because it caches the broadcast
 * objects, the ball-trail effect and the scene manager whose tween and simulation managers the
 * other methods use. Sounds wait in two shared lists: one is played when the hit tween starts, the
 * other when a tween finishes, and each list is cleared once played. The main label's text is held
 * in m_CurString and written to the label only when its tween finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// All instance state is shared by every broadcast method, so a new broadcast can overwrite text,
/// sounds or the ball-effect index queued by an earlier one whose tween has not finished yet.
/// </summary>
class BroadCast
{
    /// <summary>
    /// Scene objects cached by Initialize. OnEnter hides all of them except the main label, and
    /// OnHitAniFinish hides the hit label again.
    /// </summary>
    GameObject m_ChangePlayerBroadCast;
    GameObject m_BatterBroadCast;
    GameObject m_InningBroadCast;
    GameObject m_MainBroadCast;
    GameObject m_HitBroadCast;

    /// <summary>
    /// -1 means no ball-trail effect is pending. BroadCast_Hit sets it, and OnHitAniStart plays it
    /// once and then resets it to -1.
    /// </summary>
    int m_CurBallEffectIdx = -1;

    /// <summary>
    /// Text from the latest BroadCast_Main call, copied onto the main label only in OnAniFinish. A
    /// second call before the tween ends replaces it, so only the later text is shown.
    /// </summary>
    string m_CurString = string.Empty;

    AI_BallTrail_Effect m_BallTrailEffect;
    /// <summary>
    /// Played by OnPlayStartEffectSound, which only the hit tween's start callback calls, so only
    /// BroadCast_Hit fills this list.
    /// </summary>
    List<GAME_SOUND> m_EffectSoundStartList = new List<GAME_SOUND>();
    /// <summary>
    /// Played by OnPlayFinishEffectSound, which the hit, main and batter tween finish callbacks all
    /// call. Because the method clears the list, whichever callback fires first plays the sounds
    /// and the others find the list empty.
    /// </summary>
    List<GAME_SOUND> m_EffectSoundFinishList = new List<GAME_SOUND>();

    /// <summary>
    /// Supplies the tween manager and the simulation state. It is null until Initialize runs, so
    /// any broadcast made before that throws.
    /// </summary>
    TextBroadCastSceneManager m_Manager = null;
    /// <summary>
    /// Must run before OnEnter. GameObject.Find returns only active objects, so once OnEnter has
    /// deactivated the four side objects, a second call would get null for them. GetComponent is
    /// called directly on the result of Find, so a missing ball-trail object throws here.
    /// </summary>
    public void Initialize(TextBroadCastSceneManager manager)
    {
        m_Manager = manager;
        // Discards any sounds still queued from an earlier use of this instance.
        m_EffectSoundStartList.Clear();
        m_EffectSoundFinishList.Clear();

        m_ChangePlayerBroadCast = GameObject.Find("ChangePlayerBroadCast");
        m_BatterBroadCast = GameObject.Find("BatterBroadCast");
        m_InningBroadCast = GameObject.Find("InningBroadCast");
        m_MainBroadCast = GameObject.Find("MainBroadCast");
        m_HitBroadCast = GameObject.Find("HitBroadCast");
        m_BallTrailEffect = GameObject.Find("MLB14_Eff_AITrail").GetComponent<AI_BallTrail_Effect>();
    }

    /// <summary>
    /// Resets the display to an empty main label with every other broadcast object hidden.
    /// BroadCast_InningStart is the only method here that reactivates an object itself.
    /// </summary>
    public void OnEnter()
    {
        // Cleared right away, since otherwise the main label only changes when a main tween
        // finishes.
        m_MainBroadCast.GetComponent<UILabel>().text = string.Empty;

        m_ChangePlayerBroadCast.SetActive(false);
        m_BatterBroadCast.SetActive(false);
        m_HitBroadCast.SetActive(false);
        m_InningBroadCast.SetActive(false);
    }

    /// <summary>
    /// Only the steal-out and steal-safe colours do anything; any other colour is ignored. Both
    /// paths reach BroadCast_Main with layer 0, which queues the sliding sound.
    /// </summary>
    public void SetBroadCastSteal(int index, TEXT_COLOR_TYPE color)
    {
        switch (color)
        {
            case TEXT_COLOR_TYPE.eTCT_STEAL_OUT:
                BroadCast_Steal_Out(index);
                break;
            case TEXT_COLOR_TYPE.eTCT_STEAL_SAFE:
                BroadCast_Steal_Safe(index);
                break;
        }
    }

    /// <summary>
    /// Maps a play result to a main commentary string id, a short sub-message for the hit label,
    /// and start and finish sound lists. The same id also keys the ball-trail effect. Hits and home
    /// runs queue only start sounds, while the out results add the out sound to the finish list. A
    /// sub-type with no case leaves the id at 0, the sub-message empty and no sounds, and all three
    /// are still used below.
    /// </summary>
    public void BroadCast_Hit(BROADECAST_SUB_TYPE eSubType)
    {
        uint targetIdx = 0;
        
        string subMassege = string.Empty;

        // Clearing both lists first drops sounds still queued by an earlier broadcast whose tween
        // has not finished, such as a steal's sliding sound or a strikeout's out sound.
        m_EffectSoundStartList.Clear();
        m_EffectSoundFinishList.Clear();

        switch (eSubType)
        {
            case BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT:
                {
                    // Unity's integer Random.Range excludes its maximum, so this picks one of the
                    // 14 ids from 1030026 through 1030039.
                    targetIdx = (uint)UnityEngine.Random.Range(1030026, 1030040);
                    subMassege = BCommonStringTBL.GetStringG((uint)1020005);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_1POINT:
                {
                    targetIdx = (uint)1030025;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020005);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_1HIT_2POINT:
                {
                    targetIdx = (uint)1020326;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020005);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT:
                {
                    targetIdx = (uint)1030041;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020006);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT3);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_1POINT:
                {
                    targetIdx = (uint)1030042;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020006);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT3);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_2POINT:
                {
                    targetIdx = (uint)1030043;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020006);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT3);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_2HIT_3POINT:
                {
                    targetIdx = (uint)1030044;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020006);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT3);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT:
                {
                    targetIdx = (uint)1030045;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020007);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT3);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_1POINT:
                {
                    targetIdx = (uint)1030046;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020007);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT3);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_2POINT:
                {
                    targetIdx = (uint)1030047;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020007);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT3);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_3HIT_3POINT:
                {
                    targetIdx = (uint)1030048;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020007);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT3);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;

            case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN:
                {
                    targetIdx = (uint)1030106;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020009);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT1);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_2POINT:
                {
                    // Each home-run case chooses its own sub-message by run count, while the hit
                    // cases share one sub-message per base count.
                    subMassege = BCommonStringTBL.GetStringG((uint)1020010);
                    targetIdx = (uint)1030107;

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT1);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_3POINT:
                {
                    subMassege = BCommonStringTBL.GetStringG((uint)1020011);
                    targetIdx = (uint)1030108;

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT1);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_HOMERUN_4POINT:
                {
                    subMassege = BCommonStringTBL.GetStringG((uint)1020012);
                    targetIdx = (uint)1030109;

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT1);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD2);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_1RUN_BOUT:
                {
                    targetIdx = (uint)1030085;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020023);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BRUN:
                {
                    targetIdx = (uint)1030086;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020005);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_2RUN_BOUT:
                {
                    targetIdx = (uint)1030087;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020023);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_1POINT_BOUT:
                {
                    targetIdx = (uint)1030090;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020023);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_3OUT_BRUN:
                {
                    targetIdx = (uint)1030091;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020005);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN:
                {
                    targetIdx = (uint)1030092;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020022);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT:
                {
                    targetIdx = (uint)1030093;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020022);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_1POINT:
                {
                    targetIdx = (uint)1030094;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020022);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_3OUT:
                {
                    targetIdx = (uint)1030095;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020005);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_2RUN_3OUT:
                {
                    targetIdx = (uint)1030097;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020005);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_2RUN_3RUN:
                {
                    targetIdx = (uint)1030096;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020023);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1OUT_2RUN_1POINT:
                {
                    targetIdx = (uint)1030100;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020022);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BOUT_1RUN_2OUT_1POINT:
                {
                    targetIdx = (uint)1030101;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020022);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_BRUN_1RUN_2RUN_3OUT:
                {
                    targetIdx = (uint)1030099;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020005);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            // Shares id 1030084 with the next case, so both give the same commentary and the same
            // ball effect.
            case BROADECAST_SUB_TYPE.eTCT_GROUND_DOUBLE_PLAY:
                {
                    targetIdx = (uint)1030084;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020022);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND_1OUT_BOUT:
                {
                    targetIdx = (uint)1030084;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020022);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_INFIELD_FLY:
                {
                    // Random pick from 1030049 through 1030053, since the maximum is exclusive.
                    targetIdx = (uint)UnityEngine.Random.Range(1030049,1030054);
                    subMassege = BCommonStringTBL.GetStringG((uint)1020021);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY:
                {
                    // Picks from the 12 ids 1030055 through 1030066. The one-point and two-out fly
                    // cases below reuse this same range.
                    targetIdx = (uint)UnityEngine.Random.Range(1030055,1030067);
                    subMassege = BCommonStringTBL.GetStringG((uint)1020020);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1RUN:
                {
                    targetIdx = (uint)1030068;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020020);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2RUN_1POINT:
                {
                    targetIdx = (uint)1030070;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020020);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1POINT:
                {
                    targetIdx = (uint)UnityEngine.Random.Range(1030055, 1030067);
                    subMassege = BCommonStringTBL.GetStringG((uint)1020020);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_1OUT:
                {
                    targetIdx = (uint)1030069;
                    subMassege = BCommonStringTBL.GetStringG((uint)1020020);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);

                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_BATTER_OUTFIELD_FLY_2OUT:
                {
                    targetIdx = (uint)UnityEngine.Random.Range(1030055, 1030067);
                    subMassege = BCommonStringTBL.GetStringG((uint)1020022);

                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT2);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
            case BROADECAST_SUB_TYPE.eTCT_GROUND:
                {
                    // Picks from 1030072 through 1030082.
                    targetIdx = (uint)UnityEngine.Random.Range(1030072, 1030083);
                    subMassege = BCommonStringTBL.GetStringG((uint)1020023);
                    m_EffectSoundStartList.Add(GAME_SOUND.eGS_HIT4);
                    m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);
                }
                break;
        }

        // Passes layer 1, so unlike a steal, no sliding sound is added to the finish list.
        BroadCast_Main(BCommonStringTBL.GetStringG((uint)targetIdx), 1);

        // Set before the hit tween is started, so the value is in place by the time OnHitAniStart
        // reads it.
        m_CurBallEffectIdx = AIBallEffectTBL.GetBallEffectG((int)targetIdx);

        // OnHitAniStart plays the trail effect and the start sounds. OnHitAniFinish hides the
        // label and plays the finish sounds.
        m_Manager.m_TweenManager.ResetPlayAll(m_HitBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 1, OnHitAniFinish, OnHitAniStart);
        m_HitBroadCast.GetComponent<UILabel>().text = subMassege;
    }

    /// <summary>
    /// Plays the trail at most once per BroadCast_Hit. The index is reset to -1 right after use, so
    /// a repeated start callback only reaches the sound step, and that list has already been
    /// cleared too.
    /// </summary>
    public void OnHitAniStart()
    {
        if (m_CurBallEffectIdx != -1)
        {
            m_BallTrailEffect.Play(m_CurBallEffectIdx, TextBroadCastSceneManager.INTERVARSPEED);
            m_CurBallEffectIdx = -1;
        }

       OnPlayStartEffectSound();
    }
    /// <summary>
    /// Hides the hit label and plays any queued finish sounds. If the main tween's OnAniFinish ran
    /// first, the finish list is already empty here.
    /// </summary>
    public void OnHitAniFinish()
    {
        m_HitBroadCast.SetActive(false);
        OnPlayFinishEffectSound();
    }

    /// <summary>
    /// Finish callback of every main-label tween. Only at this point does the label show the text
    /// that BroadCast_Main stored.
    /// </summary>
    public void OnAniFinish()
    {
        m_MainBroadCast.GetComponent<UILabel>().text = m_CurString;

        OnPlayFinishEffectSound();
    }

    /// <summary>
    /// Plays the sounds in the order they were queued, then clears the list, so each queued sound
    /// plays once.
    /// </summary>
    public void OnPlayStartEffectSound()
    {
        for (int i = 0; i < m_EffectSoundStartList.Count; ++i)
        {
            GlobalData.GetIngameSoundMgr().PlaySound(m_EffectSoundStartList[i]);
        }
        m_EffectSoundStartList.Clear();
    }

    public void OnPlayFinishEffectSound()
    {
        for (int i = 0; i < m_EffectSoundFinishList.Count; ++i)
        {
            GlobalData.GetIngameSoundMgr().PlaySound(m_EffectSoundFinishList[i]);
        }
        m_EffectSoundFinishList.Clear();
    }
    
    /// <summary>
    /// Every main commentary goes through here. The layer is passed unchanged to the tween manager.
    /// Only the steal broadcasts pass 0, and it is the only value that queues the sliding sound.
    /// </summary>
    public void BroadCast_Main(string text, int layer)
    {
        m_CurString = text;

        m_Manager.m_TweenManager.ResetPlayAll(m_MainBroadCast, TextBroadCastSceneManager.INTERVARSPEED, layer, OnAniFinish, null);

        if (layer == 0)
        {
            // Added after the tween has started, and played by OnAniFinish when the tween ends.
            m_EffectSoundFinishList.Add(GAME_SOUND.eGS_SLIDING);
        }
    }

    /// <summary>
    /// An index of 1 picks one string; every other value picks the other.
    /// </summary>
    public void BroadCast_Steal_Safe(int index)
    {
        if (index == 1)
            BroadCast_Main(BCommonStringTBL.GetStringG((uint)1030102), 0);
        else
            BroadCast_Main(BCommonStringTBL.GetStringG((uint)1030104), 0);

    }

    public void BroadCast_Steal_Out(int index)
    {
        if (index == 1)
            BroadCast_Main(BCommonStringTBL.GetStringG((uint)1030103), 0);
        else
            BroadCast_Main(BCommonStringTBL.GetStringG((uint)1030105), 0);
    }

    /// <summary>
    /// Shows a heading made of two strings joined by a space on the change-player label. Then it
    /// picks a random commentary from 1030113 through 1030115 that names the new batter.
    /// </summary>
    public void BroadCast_ChangeBatter()
    {
        m_ChangePlayerBroadCast.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG((uint)1020029) + " " + BCommonStringTBL.GetStringG((uint)1020030);

        m_Manager.m_TweenManager.ResetPlayAll(m_ChangePlayerBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 5, null, null);

        int idx = UnityEngine.Random.Range(1030113, 1030116);


        AISimulationPlayer target = null;

        // In the top half the batter comes from team 0, in the bottom half from team 1.
        // BroadCast_ChangePitcher uses the opposite team for each half.
        if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
            target = m_Manager.m_SimulationManager.m_Team[0].GetCurrBatter();
        else
            target = m_Manager.m_SimulationManager.m_Team[1].GetCurrBatter();

        // The player name fills the {0} placeholder of the chosen string.
        string name = target.GetPlayerCardBaseInfo().GetName();

        string msg = string.Format(BCommonStringTBL.GetStringG((uint)idx), name);

        BroadCast_Main(msg, 5);
    }

    /// <summary>
    /// Same flow as BroadCast_ChangeBatter, with a different heading and a random id of 1030110 or
    /// 1030111.
    /// </summary>
    public void BroadCast_ChangePitcher()
    {
        m_ChangePlayerBroadCast.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG((uint)1020028) + " " + BCommonStringTBL.GetStringG((uint)1020030);

        m_Manager.m_TweenManager.ResetPlayAll(m_ChangePlayerBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 5, null, null);

        int idx = UnityEngine.Random.Range(1030110, 1030112);



        AISimulationPlayer target = null;


        // The top half takes team 1's pitcher and the bottom half team 0's, the reverse of the
        // batter lookup.
        if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
            target = m_Manager.m_SimulationManager.m_Team[1].m_Pitcher;
        else
            target = m_Manager.m_SimulationManager.m_Team[0].m_Pitcher;

        string name = target.GetPlayerCardBaseInfo().GetName();

        string msg = string.Format(BCommonStringTBL.GetStringG((uint)idx), name);

        BroadCast_Main(msg, 5);
    }

    /// <summary>
    /// Queues the catch and out sounds. They play when the batter sprite tween or the main tween
    /// finishes, whichever comes first, and the list is cleared after that, so they play once.
    /// </summary>
    public void BroadCast_StrikeOut()
    {
        m_EffectSoundFinishList.Add(GAME_SOUND.eGS_CATCHER_CATCH);
        m_EffectSoundFinishList.Add(GAME_SOUND.eGS_OUT);

        m_Manager.m_TweenManager.ResetPlayAll(m_BatterBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 1, OnPlayFinishEffectSound, null);

        // The sprite is set after the tween is started. The random commentary comes from 1030012
        // through 1030023.
        m_BatterBroadCast.GetComponent<UISprite>().spriteName = "29_strike out";
        
        uint idx = (uint)UnityEngine.Random.Range(1030012, 1030024);
        BroadCast_Main(BCommonStringTBL.GetStringG((uint)idx), 1);
    }

    /// <summary>
    /// Picks one of two fixed strings by inning half. The inning number is not part of the message.
    /// </summary>
    public void BroadCast_InningEnd()
    {
        int inning = m_Manager.m_SimulationManager.m_Inning;

        if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
            BroadCast_Main(BCommonStringTBL.GetStringG((uint)1030117), 8);
        else
            BroadCast_Main(BCommonStringTBL.GetStringG((uint)1030118), 8);
    }

    public void BroadCast_InningStart()
    {
        // Reactivated here because OnEnter deactivated it.
        m_InningBroadCast.SetActive(true);

        m_Manager.m_TweenManager.ResetPlayAll(m_InningBroadCast, TextBroadCastSceneManager.INTERVARSPEED, -2, null, null);
        int inning = m_Manager.m_SimulationManager.m_Inning;

        // The inning number fills the string's placeholder. For example, inning 3 in the top half
        // formats string 1020040 with "3".
        if (m_Manager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
            m_InningBroadCast.GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG((uint)1020040), inning.ToString());
        else
            m_InningBroadCast.GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG((uint)1020041), inning.ToString());
    }

    /// <summary>
    /// Same flow as BroadCast_StrikeOut, but with catch and ball-four finish sounds, the "29_foul"
    /// sprite and a commentary from 1030004 through 1030010.
    /// </summary>
    public void BroadCast_BaseOnBall()
    {
        m_EffectSoundFinishList.Add(GAME_SOUND.eGS_CATCHER_CATCH);
        m_EffectSoundFinishList.Add(GAME_SOUND.eGS_BALL4);

        m_Manager.m_TweenManager.ResetPlayAll(m_BatterBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 1, OnPlayFinishEffectSound, null);

        m_BatterBroadCast.GetComponent<UISprite>().spriteName = "29_foul";
        uint idx = (uint)UnityEngine.Random.Range(1030004, 1030011);
        BroadCast_Main(BCommonStringTBL.GetStringG((uint)idx), 1);
    }

    /// <summary>
    /// Identical to BroadCast_BaseOnBall except that a crowd sound is added to the finish list.
    /// </summary>
    public void BroadCast_BaseOnBall_Point()
    {
        m_EffectSoundFinishList.Add(GAME_SOUND.eGS_CATCHER_CATCH);
        m_EffectSoundFinishList.Add(GAME_SOUND.eGS_BALL4);
        m_EffectSoundFinishList.Add(GAME_SOUND.eGS_SPECTATOR_CROWD1);

        m_Manager.m_TweenManager.ResetPlayAll(m_BatterBroadCast, TextBroadCastSceneManager.INTERVARSPEED, 1, OnPlayFinishEffectSound, null);

        m_BatterBroadCast.GetComponent<UISprite>().spriteName = "29_foul";
        uint idx = (uint)UnityEngine.Random.Range(1030004, 1030011);
        BroadCast_Main(BCommonStringTBL.GetStringG((uint)idx), 1);
    }

    /// <summary>
    /// Reads the winner string through the table instance from the level manager, instead of the
    /// static GetStringG used elsewhere.
    /// </summary>
    public void BroadCast_GameEnd()
    {
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        string TeamName = string.Empty;
        // Team 1 is named only if its score is strictly higher. A tie, such as 4 to 4, names team
        // 0.
        if (m_Manager.m_SimulationManager.m_Team[1].m_Score
            > m_Manager.m_SimulationManager.m_Team[0].m_Score)
        {
            TeamName = TeamIDTBL.GetFullName(m_Manager.m_SimulationManager.m_Team[1].m_UID);
        }
        else
        {
            TeamName = TeamIDTBL.GetFullName(m_Manager.m_SimulationManager.m_Team[0].m_UID);
        }

        // Layer 9 is the highest value this class passes to the tween manager; the lowest is -2,
        // used for the inning label.
        BroadCast_Main(string.Format(tbl.GetString((uint)1030119), TeamName), 9);
    }
}
