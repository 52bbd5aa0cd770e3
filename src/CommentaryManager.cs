/*
 * Plays commentary voice clips for game situations, chosen from two data tables. PlayCommentary
 * looks up the row for a situation in the commentator table. For each non-zero list id in that
 * row, CommentatorConditionCheck filters the list's entries against live game state (score,
 * counts, runners, ball flight) and picks one matching file name at random. The picked names are
 * loaded as AudioClips into a ten-slot queue: PlaySound starts slot 0, and Update plays each later
 * slot when the AudioSource stops, calling StopSound after the last one. A priority byte, reset by
 * StopSound, stops lower-priority situations from cutting into a sequence that is playing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity component that holds the playback queue and the table references. Tables load once through
/// Initialize; game state is read through the scene manager given to SetHDLSceneManager.
/// </summary>
public class CommentaryManager : MonoBehaviour {

	/// <summary>
	/// Maps a COMMENTATOR_SITUATION to its row: a Priority and a ten-entry CommentatorList of list
	/// ids, where 0 marks an empty slot.
	/// </summary>
	private BCommentatorTBL m_CommentatorTBL;

    /// <summary>
    /// Maps a list id to a group of entries, each with Func, Param and FileName, that
    /// CommentatorConditionCheck filters.
    /// </summary>
    private BCommentatorListTBL m_CommentatorListTBL;

    /// <summary>
    /// Scene object whose AudioSource plays every clip; PlaySound, StopSound and Update all reach
    /// the source through GetComponent on this object.
    /// </summary>
    private GameObject m_SoundObject;

    /// <summary>
    /// Playback queue of up to ten clips in play order. Update treats the first null slot after the
    /// current one as the end of the sequence.
    /// </summary>
    private Object[] m_SoundList = new Object[10];

    /// <summary>
    /// Index of the slot last handed to PlaySound. It starts at -1, and Update does nothing until
    /// PlaySound has set it to 0 or more.
    /// </summary>
    private short m_CurSound = -1;

    /// <summary>
    /// Set at the end of Initialize so later calls return early and do not look up the object and
    /// tables again.
    /// </summary>
    private bool m_bInitialize = false;

    /// <summary>
    /// Priority of the sequence now queued. StopSound sets it to 0, so while idle every situation
    /// passes the check in PlayCommentary.
    /// </summary>
    private byte m_btCurSoundPriority = 0; 

    /// <summary>
    /// Source of scores, innings, counts and players for most condition checks. It must be set
    /// before any check that reads it runs.
    /// </summary>
    private HDLSceneManager m_HDLmanager;

    /// <summary>
    /// Unity calls Start once before the first Update. If Initialize already ran earlier, the guard
    /// turns this call into a no-op.
    /// </summary>
    void Start()
    {
        // Public so other code can set this component up before its own Start runs, for example
        // when commentary is needed in the same frame it is created.
        Initialize();
    }

    /// <summary>
    /// Looks up the scene audio object and both tables. It needs the level manager and its table
    /// manager to be ready first.
    /// </summary>
    public void Initialize()
    {
        // Returning early keeps repeated calls from Start and from outside code cheap and
        // harmless.
        if (m_bInitialize)
            return;

        // Finds the object by exact name. The scene must hold an active object with that name and
        // an AudioSource, or later playback calls fail.
        m_SoundObject = GameObject.Find("CommentarySound");

        // The `as` cast gives null if the registered table has another type; PlayCommentary
        // dereferences this field directly.
        m_CommentatorTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMENTATOR_TBL) as BCommentatorTBL;

        // This list table is looked up once per non-zero list id in every PlayCommentary call.
        m_CommentatorListTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMENTATOR_LIST_TBL) as BCommentatorListTBL; 

        // Set only after both lookups, so an exception above leaves the flag false and the next
        // call retries.
        m_bInitialize = true;
    }

    /// <summary>
    /// Stores the scene manager that the condition checks read game state from. PlayCommentary must
    /// not be called before this.
    /// </summary>
    public void SetHDLSceneManager(HDLSceneManager manager)
    {
        // Kept by reference; the checks read its live values when they run, not values copied at
        // this call.
        m_HDLmanager = manager;
    }

	//------------------------播放對應的解說------------------------
	public void PlayCommentary(COMMENTATOR_SITUATION Situation,
                               bool bOut = false, 
                               AIPlayer StealRunner = null)
    { 
		// Collects at most one file name per non-zero list id, in CommentatorList order, so it
		// holds at most ten names and fits m_SoundList.
		List<string> SoundNameList = new List<string>();

		// Reads the row for the situation, which supplies the priority and the ten list ids.
		BCommentatorData CommentatorData = m_CommentatorTBL.GetCommentatorData(Situation);

        // A situation with no row plays nothing and leaves any current sequence alone.
        if (CommentatorData == null) return;

        // Equal priority passes, so a new situation can replace a running sequence of the same
        // priority. Example: current 3, new 2, dropped; new 3 or 5, replaces it.
        if (CommentatorData.Priority < m_btCurSoundPriority)
            return;

        // The fixed bound means CommentatorList must hold at least ten entries; each entry is one
        // list whose matching sounds compete for one slot.
        for (int count = 0; count < 10; count++)
        {
            // A zero id marks an unused slot and is skipped without a lookup.
            if (CommentatorData.CommentatorList[count] != 0)
            {
                List<BCommentatorListData> CommentatorListGroup;

                // The group can come back null or empty; CommentatorConditionCheck returns null
                // for both, and that slot adds nothing.
                m_CommentatorListTBL.GetCommentatorListData
                    (CommentatorData.CommentatorList[count], out CommentatorListGroup);

                // bOut and StealRunner are passed through unchanged; only the throw-result and
                // steal checks read them.
                string SoundName = CommentatorConditionCheck(CommentatorListGroup, bOut, StealRunner);
                
                // Lists with no matching entry are skipped, so later names move up and the queue
                // stays packed from slot 0.
                if(SoundName != null)
					SoundNameList.Add(SoundName);
            }
        }

        // If no list produced a name, whatever is playing goes on and the stored priority stays as
        // it was.
        if (SoundNameList.Count != 0)
        {
            // Must come before the priority is set, because StopSound resets m_btCurSoundPriority
            // to 0 and clears all ten slots.
            StopSound();

            // From here until the sequence ends, any situation with a lower priority is rejected
            // at the check above.
            m_btCurSoundPriority = CommentatorData.Priority;

            // Fills slots 0 to Count-1 in order; slots past Count stay null from StopSound and
            // mark the end for Update.
            for (int count = 0; count < SoundNameList.Count; count++)
            {
                // Bundle and asset names both come from the file name: for name N the bundle is
                // "AssetBundle_Commentary_" + N and the asset "Commentary/" + N. A load that gives
                // no AudioClip leaves that slot null.
                m_SoundList[count] = AssetBundleManager.LoadUncompressedAssetBundleData("AssetBundle_Commentary_" + SoundNameList[count], "Commentary/" + SoundNameList[count]) as AudioClip;
            }

            // Only slot 0 is started here; Update plays the later slots one after another as each
            // clip finishes.
            if(m_SoundList[0] != null)
                PlaySound(0);
		}
	}

    //-----------------------------------解說------------------------

    //---------------------------------CheckLIst---------------------
    public void StopSound()
    {
        ((AudioSource)m_SoundObject.GetComponent<AudioSource>()).audio.Stop();

        ((AudioSource)m_SoundObject.GetComponent<AudioSource>()).audio.clip = null;

        // Clears every slot so no clip from the earlier sequence can follow in Update.
        for (int count = 0; count < 10; count++)
        {
            m_SoundList[count] = null;
        }

        // With priority 0 the next PlayCommentary call passes the priority check whatever its row
        // holds.
        m_btCurSoundPriority = 0;
    }

    private void PlaySound(short index)
    {

        // Set before the mute check, so Update still steps through the queue while muted.
        m_CurSound = index;

        // When the effect-sound mute flag is on, nothing is assigned or played. Update then sees
        // the source idle on the next frame and moves to the next slot, so a muted sequence steps
        // one slot per frame and then calls StopSound.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effectSoundMute)
            return;

        ((AudioSource)m_SoundObject.GetComponent<AudioSource>()).audio.clip = m_SoundList[index] as AudioClip;

        ((AudioSource)m_SoundObject.GetComponent<AudioSource>()).audio.volume = 1f;

        ((AudioSource)m_SoundObject.GetComponent<AudioSource>()).audio.Play();
    }

	/// <summary>
	/// Returns one FileName picked at random from the entries whose condition holds, or null if
	/// none holds. Func picks which check applies and Param picks the variant. Every matching entry
	/// is added, so two entries can both qualify for the same ball and share the draw.
	/// </summary>
	private string CommentatorConditionCheck(List<BCommentatorListData> CommentatorListGroup, 
											 bool bOut,
                                             AIPlayer StealRunner)
	{
		// Filled with every matching FileName; a name listed twice gets twice the chance in the
		// random pick at the end.
		List<string> SoundGroup = new List<string> ();

        // A missing group, for example an id the list table does not know, counts as no match.
        if (CommentatorListGroup == null)
            return null;

        // An empty group also yields null, so the calling slot adds nothing.
        if (CommentatorListGroup.Count == 0)
            return null;

        // Each entry is tested on its own; the checks read live state, so the same group can give
        // different results from call to call.
        for (int count = 0; count < CommentatorListGroup.Count; count++)
        {
            // A Func value with no case below adds nothing, so an entry with an unknown Func never
            // matches.
            switch ((COMMENTATOR_CHECK_FUNC)CommentatorListGroup[count].Func)
            {
                // Falls through to the ball-judge case: entries of either type are always added,
                // whatever their Param.
                case COMMENTATOR_CHECK_FUNC.eBCF_RANDOM:
                // No game state is read, so these entries act as an unconditional pool for the
                // random pick.
                case COMMENTATOR_CHECK_FUNC.eBCF_BALL_JUDGE:
                    {
                        SoundGroup.Add(CommentatorListGroup[count].FileName);
                        break;
                    }
                // Param 0 always matches. Param 1 never matches. Param 2 or more matches one
                // ground id: 200000 + Param - 1.
                case COMMENTATOR_CHECK_FUNC.eBCF_RIVAL_MATCH:
                    // Checked before the ground comparison, so Param 0 is added whatever ground is
                    // in play.
                    if (CommentatorListGroup[count].Param == 0)
                    {
                        SoundGroup.Add(CommentatorListGroup[count].FileName);
                    }
                    else if (CommentatorListGroup[count].Param >= 2)
                    {
                        // Example: Param 5 matches only when g_PlayGround is 200004; Param 2
                        // matches only 200001.
                        if ((200000 + CommentatorListGroup[count].Param - 1) == GlobalData.g_PlayGround)
                        {
                            // Logs each ground match at warning level before the entry is added.
                            Debug.LogWarning("Ground Find Param : " + CommentatorListGroup[count].Param);

                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                    }
                    // Ends the rival-match case once this entry's Param branch has run.
                    break;
                // Derives iResult from the scene manager's home and away points: 0 when the side
                // chosen by g_bMyHomeGround has more, 1 when it has fewer, 2 on a tie. Param must
                // equal iResult.
                case COMMENTATOR_CHECK_FUNC.eBCF_GAME_RESULT:
                    {
                        // Always replaced below, since the three branches cover greater, less and
                        // equal.
                        int iResult = -1;

                        // Example: home 4, away 2. If g_bMyHomeGround is true, iResult is 0; if
                        // false, iResult is 1.
                        if (m_HDLmanager.m_HomeTeamPoint > m_HDLmanager.m_AwayTeamPoint)
                        {
                            if (GlobalData.g_bMyHomeGround)
                                iResult = 0;
                            else
                                iResult = 1;
                        }
                        else if (m_HDLmanager.m_HomeTeamPoint < m_HDLmanager.m_AwayTeamPoint)
                        {
                            // Mirror of the branch above. Example: home 1, away 3 with
                            // g_bMyHomeGround false gives iResult 0.
                            if (GlobalData.g_bMyHomeGround)
                                iResult = 1;
                            else
                                iResult = 0;
                        }
                        else
                            iResult = 2;

                        // Param 0 entries match only when iResult is 0.
                        if (CommentatorListGroup[count].Param == 0 && iResult == 0)
                        {
                            // Added for the outcome 0 described at the top of this case.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);

                        }
                        else if (CommentatorListGroup[count].Param == 1 && iResult == 1)
                        {
                            // Added for the outcome 1, when the chosen side has fewer points.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 2 && iResult == 2)
                        {
                            // Added on a tie, iResult 2.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        // Ends the game-result case; other Param values add nothing.
                        break;
                    }
                // Param 0 always matches. Params 1 to 3 read one team slot's score for an earlier
                // inning; which slot and inning depend on m_InningType.
                case COMMENTATOR_CHECK_FUNC.eBCF_PRE_INNING_SCORED:
                    {
                        // Added unconditionally for Param 0, before any inning score is read.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 1)
                        {
                            // Checks whether the previous half-inning scored no runs. In the top
                            // of an inning, team slot 1 at inning - 2 is read. Otherwise team slot
                            // 0 at inning - 1 is read.
                            int iPreInning = 0;

                            // Example: GetInning returns 5. In the top it reads team slot 1 at 3;
                            // otherwise team slot 0 at 4.
                            if(m_HDLmanager.m_InningType == INNING_TYPE.eIT_TOP)
                            {
                                // Uses inning - 2, so in low innings the index passed to
                                // GetInningScore can be 0 or negative; what that returns depends
                                // on GetInningScore.
                                iPreInning = m_HDLmanager.GetAIPlayerManager().m_TeamManager[1].GetInningScore(m_HDLmanager.GetInning() - 2);
                            }
                            else
                            {
                                // Team slot 0 at inning - 1.
                                iPreInning = m_HDLmanager.GetAIPlayerManager().m_TeamManager[0].GetInningScore(m_HDLmanager.GetInning() - 1);
                            }

                            // Param 1 matches only on a score of exactly 0.
                            if (iPreInning == 0)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 2)
                        {
                            // Param 2: in the top a score is read only when g_bMyHomeGround is
                            // true; in other halves only when it is false. Otherwise iPreInning
                            // stays 0 and the entry cannot match.
                            int iPreInning = 0;

                            // Same team slots and inning offsets as Param 1.
                            if (m_HDLmanager.m_InningType == INNING_TYPE.eIT_TOP)
                            {
                                // Example: top of inning 4 with g_bMyHomeGround true reads team
                                // slot 1 at 2; with the flag false nothing is read.
                                if (GlobalData.g_bMyHomeGround)
                                    iPreInning = m_HDLmanager.GetAIPlayerManager().m_TeamManager[1].GetInningScore(m_HDLmanager.GetInning() - 2);
                            }
                            else
                            {
                                // Bottom case: team slot 0 at inning - 1 is read only when
                                // g_bMyHomeGround is false.
                                if (!GlobalData.g_bMyHomeGround)
                                    iPreInning = m_HDLmanager.GetAIPlayerManager().m_TeamManager[0].GetInningScore(m_HDLmanager.GetInning() - 1);
                            }

                            // Matches only when at least one run was read; an unread score counts
                            // as 0.
                            if (iPreInning > 0)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 3)
                        {
                            // Param 3 reverses the g_bMyHomeGround test of Param 2: a score is
                            // read in the top only when the flag is false, otherwise only when it
                            // is true.
                            int iPreInning = 0;

                            // Same team slots and inning offsets as Params 1 and 2.
                            if (m_HDLmanager.m_InningType == INNING_TYPE.eIT_TOP)
                            {
                                // Top case: team slot 1 at inning - 2, read only when
                                // g_bMyHomeGround is false.
                                if (!GlobalData.g_bMyHomeGround)
                                    iPreInning = m_HDLmanager.GetAIPlayerManager().m_TeamManager[1].GetInningScore(m_HDLmanager.GetInning() - 2);
                            }
                            else
                            {
                                // Bottom case: team slot 0 at inning - 1, read only when
                                // g_bMyHomeGround is true.
                                if (GlobalData.g_bMyHomeGround)
                                    iPreInning = m_HDLmanager.GetAIPlayerManager().m_TeamManager[0].GetInningScore(m_HDLmanager.GetInning() - 1);
                            }

                            // As with Param 2, a score of 0 or an unread score gives no match.
                            if (iPreInning > 0)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                    }
                    // Ends the previous-inning case; Params above 3 add nothing.
                    break;
                // Param must equal the current out count, and only 0, 1 and 2 have variants, so at
                // any other count no entry of this type matches.
                case COMMENTATOR_CHECK_FUNC.eBCF_OUT_COUNT:
                    {
                        // Read once and compared with each Param below.
                        int iOutCount = m_HDLmanager.GetOutCount();

                        // Example: one out matches only Param 1.
                        if (iOutCount == 0 && CommentatorListGroup[count].Param == 0)
                        {
                            // Added for Param 0 at zero outs.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (iOutCount == 1 && CommentatorListGroup[count].Param == 1)
                        {
                            // Added for Param 1 at one out.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (iOutCount == 2 && CommentatorListGroup[count].Param == 2)
                        {
                            // Added for Param 2 at two outs.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        // Ends the out-count case.
                        break;     
                    }
                // Param names one exact pattern of occupied runner slots: 0 none, 1 only 1ST, 2
                // only 2ST, 3 only 3ST, 4 1ST and 2ST, 5 1ST and 3ST, 6 2ST and 3ST, 7 all three.
                // A null result from GetPlayer counts as an empty slot.
                case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER:
                    {
                        // Runner in the 1ST slot, or null when that slot is empty.
                        AIPlayer hRunner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
			            // Runner in the 2ST slot, or null when that slot is empty.
			            AIPlayer sRunner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
			            // Runner in the 3ST slot, or null when that slot is empty.
			            AIPlayer tRunner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);

                        // Every variant checks all three slots, so at most one Param value fits a
                        // given layout.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            // Param 0: no runner in any slot.
                            if (hRunner == null && sRunner == null && tRunner == null)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 1)
                        {
                            // Param 1: only the 1ST slot occupied.
                            if(hRunner != null && sRunner == null && tRunner == null)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 2)
                        {
                            // Param 2: only the 2ST slot occupied.
                            if(hRunner == null && sRunner != null && tRunner == null)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 3)
                        {
                            // Param 3: only the 3ST slot occupied.
                            if(hRunner == null && sRunner == null && tRunner != null)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 4)
                        {
                            // Param 4 example: runners in 1ST and 2ST with 3ST empty.
                            if (hRunner != null && sRunner != null && tRunner == null)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 5)
                        {
                            // Param 5: 1ST and 3ST occupied, 2ST empty.
                            if(hRunner != null && sRunner == null && tRunner != null)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 6)
                        {
                            // Param 6: 2ST and 3ST occupied, 1ST empty.
                            if(hRunner == null && sRunner != null && tRunner != null)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 7)
                        {
                            // Param 7: all three slots occupied.
                            if(hRunner != null && sRunner != null && tRunner != null)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }

                        // Ends the runner-layout case; Params above 7 never match.
                        break;
                    }
                // Only Param 0 has a variant, and it matches with no state read; any other Param
                // never matches.
                case COMMENTATOR_CHECK_FUNC.eBCF_SPECIAL_BATTER:
                    {
                        // Added unconditionally for Param 0.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        // Ends the special-batter case.
                        break;
                    }
                // Param encodes the current hitter's at-bats and hits today. 3 at-bats: Param =
                // hits (0 to 3). 4: Param = 4 + hits (4 to 8). 2: Param = 9 + hits (9 to 11). 5:
                // Param = 12 + hits (12 to 17). Example: 4 at-bats and 2 hits give Param 6.
                case COMMENTATOR_CHECK_FUNC.eBCF_3OR_MORE_BA:
                    {
                        // The BATS value from today's record of the hitter's player card.
                        int iAtBats = m_HDLmanager.GetAIPlayerManager().GetHitter().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS);

                        // Hits come from the record's GetHits, not from GetTodayRecordValue.
                        int iHit = m_HDLmanager.GetAIPlayerManager().GetHitter().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits();

                        // Only 2 to 5 at-bats have variants; any other count matches nothing.
                        if (iAtBats == 3)
                        {
                            // Example: 0 for 3 matches Param 0.
                            if (iHit == 0 && CommentatorListGroup[count].Param == 0)
                            {
                                // Added for Param 0, 3 at-bats and no hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 1 && CommentatorListGroup[count].Param == 1)
                            {
                                // Added for Param 1, 3 at-bats and 1 hit.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 2 && CommentatorListGroup[count].Param == 2)
                            {
                                // Added for Param 2, 3 at-bats and 2 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 3 && CommentatorListGroup[count].Param == 3)
                            {
                                // Added for Param 3, 3 at-bats and 3 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }
                        else if (iAtBats == 4)
                        {
                            // Example: 0 for 4 matches Param 4.
                            if (iHit == 0 && CommentatorListGroup[count].Param == 4)
                            {
                                // Added for Param 4, 4 at-bats and no hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 1 && CommentatorListGroup[count].Param == 5)
                            {
                                // Added for Param 5, 4 at-bats and 1 hit.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 2 && CommentatorListGroup[count].Param == 6)
                            {
                                // Added for Param 6, 4 at-bats and 2 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 3 && CommentatorListGroup[count].Param == 7)
                            {
                                // Added for Param 7, 4 at-bats and 3 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 4 && CommentatorListGroup[count].Param == 8)
                            {
                                // Added for Param 8, 4 at-bats and 4 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }
                        else if (iAtBats == 2)
                        {
                            // Two at-bats use the range 9 to 11, after the 3 and 4 at-bat ranges.
                            if (iHit == 0 && CommentatorListGroup[count].Param == 9)
                            {
                                // Added for Param 9, 2 at-bats and no hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 1 && CommentatorListGroup[count].Param == 10)
                            {
                                // Added for Param 10, 2 at-bats and 1 hit.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 2 && CommentatorListGroup[count].Param == 11)
                            {
                                // Added for Param 11, 2 at-bats and 2 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }
                        else if (iAtBats == 5)
                        {
                            // Five at-bats use the range 12 to 17. Example: 3 for 5 matches Param
                            // 15.
                            if (iHit == 0 && CommentatorListGroup[count].Param == 12)
                            {
                                // Added for Param 12, 5 at-bats and no hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 1 && CommentatorListGroup[count].Param == 13)
                            {
                                // Added for Param 13, 5 at-bats and 1 hit.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 2 && CommentatorListGroup[count].Param == 14)
                            {
                                // Added for Param 14, 5 at-bats and 2 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 3 && CommentatorListGroup[count].Param == 15)
                            {
                                // Added for Param 15, 5 at-bats and 3 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 4 && CommentatorListGroup[count].Param == 16)
                            {
                                // Added for Param 16, 5 at-bats and 4 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (iHit == 5 && CommentatorListGroup[count].Param == 17)
                            {
                                // Added for Param 17, 5 at-bats and 5 hits.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }
                    }
                    // Ends the at-bat case.
                    break;
                // Param 0 matches when the current hitter already has one or more home runs in
                // today's record; other Params never match.
                case COMMENTATOR_CHECK_FUNC.eBCF_HOMERUN_BEFORE:
                    {
                        // Read from the same player-card record as the at-bat case.
                        int iHomeRun = m_HDLmanager.GetAIPlayerManager().GetHitter().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN);

                        // Any count above zero counts; one home run and three are treated the
                        // same.
                        if (iHomeRun > 0 && CommentatorListGroup[count].Param == 0)
                        {
                            // Added for Param 0 when the hitter has homered today.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                    }
                    // Ends the earlier-home-run case.
                    break;
                // Uses the sum of strikes and balls. Param 0 always matches; Params 1, 2 and 3
                // match sums 0, 1 and 2. Example: 1 strike and 1 ball sum to 2 and match Param 3.
                case COMMENTATOR_CHECK_FUNC.eBCF_FIRST_BALL:
                    {
                        // Sums of 3 or more leave only Param 0 entries matching.
                        int iTotalStkBallCount = m_HDLmanager.GetStrikeCount() + m_HDLmanager.GetBallCount();

                        // Param 1: no strikes and no balls yet.
                        if (CommentatorListGroup[count].Param == 1 && iTotalStkBallCount == 0)
                        {
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
						else if (CommentatorListGroup [count].Param == 0) 
						{
							// Added for Param 0 whatever the count.
							SoundGroup.Add (CommentatorListGroup [count].FileName);
						}
                        else if(CommentatorListGroup[count].Param == 2 && iTotalStkBallCount == 1)
                        {
                            // Added for Param 2 after exactly one strike or one ball.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 3 && iTotalStkBallCount == 2)
                        {
                            // Added for Param 3 when strikes plus balls make 2.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                    }
                    // Ends the pitch-count case.
                    break;

                // Param names one exact strike-ball count. With 0 strikes, Param = balls - 1 (0-1
                // to 0-3 give 0 to 2). With 1 or 2 strikes, Param = strikes * 4 - 1 + balls (1-0
                // is 3, 2-3 is 10). A 0-0 count has no variant.
                case COMMENTATOR_CHECK_FUNC.eBCF_BALL_COUNT:
                    {
                        // Strikes and balls are read once and compared with each Param below.
                        int iStrikeCount = m_HDLmanager.GetStrikeCount();

                        int iBallCount = m_HDLmanager.GetBallCount();

                        // Param 0: 0 strikes, 1 ball.
                        if (CommentatorListGroup[count].Param == 0 && iStrikeCount == 0 && iBallCount == 1)
                        {
                            // Added for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 1 && iStrikeCount == 0 && iBallCount == 2)
                        {
                            // Added for Param 1, 0 strikes and 2 balls.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 2 && iStrikeCount == 0 && iBallCount == 3)
                        {
                            // Added for Param 2, 0 strikes and 3 balls.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 3 && iStrikeCount == 1 && iBallCount == 0)
                        {
                            // Added for Param 3, 1 strike and 0 balls.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 4 && iStrikeCount == 1 && iBallCount == 1)
                        {
                            // Added for Param 4, 1 strike and 1 ball.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 5 && iStrikeCount == 1 && iBallCount == 2)
                        {
                            // Added for Param 5, 1 strike and 2 balls.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 6 && iStrikeCount == 1 && iBallCount == 3)
                        {
                            // Added for Param 6, 1 strike and 3 balls.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 7 && iStrikeCount == 2 && iBallCount == 0)
                        {
                            // Added for Param 7, 2 strikes and 0 balls.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 8 && iStrikeCount == 2 && iBallCount == 1)
                        {
                            // Added for Param 8, 2 strikes and 1 ball.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 9 && iStrikeCount == 2 && iBallCount == 2)
                        {
                            // Added for Param 9, 2 strikes and 2 balls.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 10 && iStrikeCount == 2 && iBallCount == 3)
                        {
                            // Added for Param 10, 2 strikes and 3 balls.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }

                    }
                    // Ends the ball-count case.
                    break;
                // Param 0 always matches. Params 1 to 3 match when the pitcher's throw target has
                // base role 1STBASE, 2STBASE or 3STBASE. A null target matches none of them.
                case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_HOLD_BASE:
                    {
                        // Added for Param 0 without reading the throw target.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            // Added unconditionally for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 1)
                        {
                            // Read fresh for each entry that reaches this branch.
                            AIPlayer ThrowTarget = m_HDLmanager.GetAIPlayerManager().GetPitcher().GetThrowToTarget();

                            // The null check keeps a pitcher with no throw target from being
                            // dereferenced.
                            if (ThrowTarget != null)
                            {
                                // Param 1 matches only a 1STBASE target.
                                if (ThrowTarget.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }
                        else if(CommentatorListGroup[count].Param == 2)
                        {
                            // Same lookup as Param 1, for a 2STBASE target.
                            AIPlayer ThrowTarget = m_HDLmanager.GetAIPlayerManager().GetPitcher().GetThrowToTarget();
                            // No throw target means Param 2 cannot match.
                            if (ThrowTarget != null)
                            {
                                // Param 2 matches only a 2STBASE target.
                                if (ThrowTarget.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE)
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }

                        }
                        else if (CommentatorListGroup[count].Param == 3)
                        {
                            // Same lookup again, for a 3STBASE target.
                            AIPlayer ThrowTarget = m_HDLmanager.GetAIPlayerManager().GetPitcher().GetThrowToTarget();

                            // No throw target means Param 3 cannot match.
                            if (ThrowTarget != null)
                            {
                                // Param 3 matches only a 3STBASE target.
                                if (ThrowTarget.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_3STBASE)
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }
                    }
                    // Ends the hold-base case.
                    break;
                // Uses the ball physics LR and LH angles. With LH below 90, Param 0 covers LR in
                // (-100, -40], Param 1 covers [40, 100), and Param 2 covers LR at or beyond ±100.
                // With LH above 90 only Param 2 matches. LH of exactly 90 matches nothing.
                case COMMENTATOR_CHECK_FUNC.eBCF_FOUL_DIRECTION:
                    {
                        // Horizontal angle of the ball, compared against signed bands.
                        float fLRDegee = GlobalData.GetBallPhysic().GetLRDegree();

                        // Picks between the two branches below.
                        float fBatterHand = GlobalData.GetBallPhysic().GetLHDegree();

                        // LR strictly between -40 and 40 matches no entry in this branch.
                        if (fBatterHand < 90)
                        {
                            // Example: LR -60 lies in (-100, -40] and matches Param 0.
                            if (CommentatorListGroup[count].Param == 0 && fLRDegee <= -40 && fLRDegee > -100)
                            {
                                // Added for Param 0.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (CommentatorListGroup[count].Param == 1 && fLRDegee >= 40 && fLRDegee < 100)
                            {
                                // Added for Param 1, LR in [40, 100).
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (CommentatorListGroup[count].Param == 2)
                            {
                                // Param 2 in this branch needs the angle to be at least 100 either
                                // way.
                                if (fLRDegee <= -100 || fLRDegee >= 100)
                                {
                                    // Added for Param 2.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                            }
                        }
                        else if(fBatterHand > 90)
                        {
                            // Above 90, Param 2 matches whatever LR is.
                            if (CommentatorListGroup[count].Param == 2)
                            {
                               // Added for Param 2.
                               SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }

                    }
                    // Ends the foul-direction case.
                    break;

                // Param 0 always matches. With LH below 90, Params 1 to 3 split LR into [22.5,
                // 50), (-22.5, 22.5) and (-50, -22.5]; beyond ±50, or with LH 90 or more, only
                // Param 0 matches.
                case COMMENTATOR_CHECK_FUNC.eBCF_BUNT_DIRECTION:
                    {
                        // Added before the angles are read, so Param 0 does not depend on the
                        // ball.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            // Added unconditionally for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }

                        // Read for every entry of this type, including Param 0 entries already
                        // added.
                        float fLRDegee = GlobalData.GetBallPhysic().GetLRDegree();

                        // Gates Params 1 to 3 below.
                        float fBatterHand = GlobalData.GetBallPhysic().GetLHDegree();

                        // All three angle variants sit inside this gate.
                        if (fBatterHand < 90)
                        {
                            // Example: LR 30 matches Param 1.
                            if (CommentatorListGroup[count].Param == 1 && fLRDegee >= 22.5 && fLRDegee < 50)
                            {
                                // Added for Param 1.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (CommentatorListGroup[count].Param == 2 && fLRDegee > -22.5 && fLRDegee < 22.5)
                            {
                                // Added for Param 2; both ends at ±22.5 belong to Params 1 and 3
                                // instead.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (CommentatorListGroup[count].Param == 3 && fLRDegee <= -22.5 && fLRDegee > -50)
                            {
                                // Added for Param 3.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }

                    }
                    // Ends the bunt-direction case.
                    break;
                // Picks variants by the catching player's role and the ball status. On a fly or
                // middle fly: Param 0 always, 1 pitcher, 7 to 9 LF, RF and CF, 10 to 14 1ST_BASE,
                // FB, SB, SS and TB. Otherwise Params 2 to 6 are FB, SB, SS, TB and pitcher.
                case COMMENTATOR_CHECK_FUNC.eBCF_DEF_CATCH_THE_BALL:
                    {
                        // Ball status and catcher are both read through this manager.
                        AIPlayerManager AIPlayerMgr = m_HDLmanager.GetAIPlayerManager();

                        // The catching player is dereferenced directly, so one must exist when
                        // this check runs.
                        AIPLAYER_ROLE AIRole = AIPlayerMgr.GetCatchingPlayer().GetAIRole();

                        // Decides which of the two Param sets below applies.
                        if (AIPlayerMgr.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS ||
                                   AIPlayerMgr.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
                        {
                            // Param 0 matches any fly catch but never a ball in another status.
                            if (CommentatorListGroup[count].Param == 0)
                            {
                                // Added for Param 0.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 1 && 
                               AIRole == AIPLAYER_ROLE.eAPR_PITCHER)
                            {
                                // Added for Param 1, a pitcher catching a fly.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 7 &&
                                AIRole == AIPLAYER_ROLE.eAPR_LFMAN  )
                            {
                                // Added for Param 7, LFMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 8 && 
                                  AIRole == AIPLAYER_ROLE.eAPR_RFMAN)
                            {
                                // Added for Param 8, RFMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 9 && 
                                   AIRole == AIPLAYER_ROLE.eAPR_CFMAN)
                            {
                                // Added for Param 9, CFMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 10 && 
                                   AIRole == AIPLAYER_ROLE.eAPR_1ST_BASE)
                            {
                                // Added for Param 10, 1ST_BASE.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 11 && 
                                  AIRole == AIPLAYER_ROLE.eAPR_FBMAN)
                            {
                                // Added for Param 11, FBMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 12 && 
                                  AIRole == AIPLAYER_ROLE.eAPR_SBMAN)
                            {
                                // Added for Param 12, SBMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 13 && 
                                  AIRole == AIPLAYER_ROLE.eAPR_SSMAN)
                            {
                                // Added for Param 13, SSMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 14 && 
                                  AIRole == AIPLAYER_ROLE.eAPR_TBMAN)
                            {
                                // Added for Param 14, TBMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }
                        else
                        {
                            // Outside a fly status the outfield roles have no variant, so their
                            // catches match nothing here.
                            if(CommentatorListGroup[count].Param == 2 &&  
                                AIRole == AIPLAYER_ROLE.eAPR_FBMAN)
                            {
                                // Added for Param 2.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 3 && 
                                  AIRole == AIPLAYER_ROLE.eAPR_SBMAN)
                            {
                                // Added for Param 3, SBMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 4 && 
                                  AIRole == AIPLAYER_ROLE.eAPR_SSMAN)
                            {
                                // Added for Param 4, SSMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 5 && 
                                  AIRole == AIPLAYER_ROLE.eAPR_TBMAN)
                            {
                                // Added for Param 5, TBMAN.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if(CommentatorListGroup[count].Param == 6 && 
                                  AIRole == AIPLAYER_ROLE.eAPR_PITCHER)
                            {
                                // Added for Param 6, pitcher.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }

                    }
                    // Ends the catch case.
                    break;

                // Counts runners on base plus runners that have reached home. Param 0 always
                // matches, and Params 1 to 4 match counts 0 to 3, so Param = count + 1.
                case COMMENTATOR_CHECK_FUNC.eBCF_HOMERUN:
                    {
                        // Example: two runners on base and none home in gives 2, which matches
                        // Param 3.
                        int iBatsCount = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerCount() + m_HDLmanager.GetHomeInRunnerCount();

                        // Param 0 entries match whatever the count.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            // Added unconditionally for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);

                        }
                        else if (CommentatorListGroup[count].Param == 1 && iBatsCount == 0)
                        {
                            // Added for Param 1 with a count of 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);

                        }
                        else if (CommentatorListGroup[count].Param == 2 && iBatsCount == 1)
                        {
                            // Added for Param 2 with a count of 1.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 3 && iBatsCount == 2)
                        {
                            // Added for Param 3 with a count of 2.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 4 && iBatsCount == 3)
                        {
                            // Added for Param 4 with a count of 3; a count of 4 or more matches
                            // only Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }

                    }
                    // Ends the home-run case.
                    break;

                // Param 0 always matches. If the flight from start position to zero-impact point
                // is longer than 90, only Param 6 matches. Otherwise LR picks a band: below -20 is
                // 1, [-20, -9) is 4, [-9, 9) is 2, [9, 20) is 5, 20 or more is 3.
                case COMMENTATOR_CHECK_FUNC.eBCF_OUTFIELD_HIT_DIRECTION:
                    {
                        // Added before any ball data is read.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            // Added unconditionally for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);

                        }

                        // Signed horizontal angle used for the bands below.
                        float fLRDegee = GlobalData.GetBallPhysic().GetLRDegree();

                        float fBatterHand = GlobalData.GetBallPhysic().GetLHDegree();

                        // Landing point from the zero-impact physics status.
                        Vector3 BallDestination = GlobalData.
                                                 GetBallPhysic().
                                                 GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

                        // Start point of the ball's flight.
                        Vector3 StartPos = GlobalData.
                                          GetBallPhysic().
                                          GetStartPos();

                        // Straight-line distance in world units between the two points.
                        float fDistance = Vector3.Distance(StartPos, BallDestination);

                        // A distance of exactly 90 goes to the angle bands, not to Param 6.
                        if (fDistance > 90)
                        {
                            // Param 6 ignores the angle.
                            if (CommentatorListGroup[count].Param == 6)
                            {
                                // Added for Param 6.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }
                        else
                        {
                            
                            // The five bands cover every LR value, so at distance 90 or less
                            // exactly one of Params 1 to 5 fits. Example: LR 12 matches Param 5.
                            if (CommentatorListGroup[count].Param == 1 && fLRDegee < -20)
                            {
                                // Added for Param 1.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (CommentatorListGroup[count].Param == 2 && fLRDegee >= -9 && fLRDegee < 9)
                            {
                                // Added for Param 2, the middle band.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (CommentatorListGroup[count].Param == 3 && fLRDegee >= 20)
                            {
                                // Added for Param 3.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (CommentatorListGroup[count].Param == 4 && fLRDegee >= -20 && fLRDegee < -9)
                            {
                                // Added for Param 4.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                            else if (CommentatorListGroup[count].Param == 5 && fLRDegee >= 9 && fLRDegee < 20)
                            {
                                // Added for Param 5.
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                            }
                        }
                    }
                    // Ends the outfield case.
                    break;

                // Param 0 always matches. Params 1 to 7 combine LR bands with LH limits and, for
                // some, a force bound. Param 8 matches LH strictly between 10 and 90, whatever LR
                // or force.
                case COMMENTATOR_CHECK_FUNC.eBCF_INFIELD_HIT_DIRECTION:
                    {
                        // Added before the physics values are read.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            // Added unconditionally for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);

                        }

                        // Signed horizontal angle for the bands below.
                        float fLRDegee = GlobalData.GetBallPhysic().GetLRDegree();

                        // Every variant from 1 to 7 needs this value to be 10 or less, or 6 or
                        // less for Param 5.
                        float fBatterHand = GlobalData.GetBallPhysic().GetLHDegree();

                        // Initial force of the ball; Params 1 to 4 need at least 300, Params 6 and
                        // 7 at most 400, and Param 5 and 8 ignore it.
                        float fForce = GlobalData.GetBallPhysic().GetOrigForce();

                        // Landing point read for the zero-impact status.
                        Vector3 BallDestination = GlobalData.
                                                 GetBallPhysic().
                                                 GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

                        // Start point of the flight.
                        Vector3 StartPos = GlobalData.
                                          GetBallPhysic().
                                          GetStartPos();

                        // Distance from start to landing point.
                        float fDistance = Vector3.Distance(StartPos, BallDestination);

                        // Example: LR 35, LH 5, force 320 matches Param 1; with force 250 it
                        // matches nothing.
                        if (CommentatorListGroup[count].Param == 1 && fLRDegee > 30 && fBatterHand <= 10 && fForce >= 300)
                        {
                            // Added for Param 1.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 2 && fLRDegee <= 20 && fLRDegee > 10 &&
                                fBatterHand <= 10 && fForce >= 300)
                        {
                            // Added for Param 2, LR in (10, 20].
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 3 && fLRDegee <= -10 && fLRDegee > -20
                                && fBatterHand <= 10 && fForce >= 300)
                        {
                            // Added for Param 3, LR in (-20, -10].
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 4 && fLRDegee <= -30 && fBatterHand <= 10 && fForce >= 300)
                        {
                            // Added for Param 4, LR of -30 or less.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 5 && fLRDegee <= 10 && fLRDegee > -10
                                 && fBatterHand <= 6 )
                        {
                            // Added for Param 5, LR in (-10, 10] with LH 6 or less.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 6 && fLRDegee <= 30 && fLRDegee > 20
                                 && fBatterHand <= 10 && fForce <= 400)
                        {
                            // Example: LR 25, LH 5, force 350 matches Param 6.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 7 && fLRDegee <= -20 && fLRDegee > -30
                                 && fBatterHand <= 10 && fForce <= 400)
                        {
                            // Added for Param 7, LR in (-30, -20] with force up to 400.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 8 && fBatterHand > 10 && fBatterHand < 90)
                        {
                            // Added for Param 8.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                    }
                    // Ends the infield case.
                    break;

                // Param 0 always matches. With LH below 90, a fence hit matches Param 18. Short
                // flights with low LH use Params 1 to 7. Other flights under 90 use 8, 10, 12 and
                // 14 to 17. Flights of 90 or more use 9, 11, 13 and 14 to 17.
                case COMMENTATOR_CHECK_FUNC.eBCF_HIT:
                    {
                        // Added before the ball data is read.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            // Added unconditionally for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);

                        }

                        // Signed horizontal angle for the bands below.
                        float fLRDegee = GlobalData.GetBallPhysic().GetLRDegree();

                        // Gates the whole case at 90 and picks the short-flight bands at 10 or
                        // less.
                        float fBatterHand = GlobalData.GetBallPhysic().GetLHDegree();

                        // Landing point read for the zero-impact status.
                        Vector3 BallDestination = GlobalData.
                                                 GetBallPhysic().
                                                 GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

                        // Start point of the flight.
                        Vector3 StartPos = GlobalData.
                                          GetBallPhysic().
                                          GetStartPos();

                        // Distance that separates the short, medium and long bands.
                        float fDistance = Vector3.Distance(StartPos, BallDestination);

						// At LH 90 or more only Param 0 can match.
						if (fBatterHand < 90) 
						{
                            // Checked first, so a ball that hits the fence skips every angle band.
                            if (GlobalData.GetBallPhysic().GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT).GetFenceCollision())
                            {
                                // Param 18 is the only variant for a fence hit.
                                if (CommentatorListGroup[count].Param == 18)
                                {
                                    // Added for Param 18.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                            }
                            else if (fDistance < 70 && fBatterHand <= 10)
                            {
                                // Seven bands from right to left: above 30 is 1, (20, 30] is 2,
                                // (10, 20] is 3, (-10, 10] is 4, (-20, -10] is 5, (-30, -20] is 6,
                                // -30 or less is 7.
                                if (CommentatorListGroup[count].Param == 1 && fLRDegee > 30)
                                {
                                    // Added for Param 1.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 2 && fLRDegee <= 30 && fLRDegee > 20)
                                {
                                    // Added for Param 2.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 3 && fLRDegee <= 20 && fLRDegee > 10)
                                {
                                    // Added for Param 3.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 4 && fLRDegee <= 10 && fLRDegee > -10)
                                {
                                    // Added for Param 4.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 5 && fLRDegee <= -10 && fLRDegee > -20)
                                {
                                    // Added for Param 5.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 6 && fLRDegee <= -20 && fLRDegee > -30)
                                {
                                    // Added for Param 6.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 7 && fLRDegee <= -30)
                                {
                                    // Added for Param 7.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                            }
                            else if (fDistance < 90)
                            {
                                // Also covers short flights with LH above 10. Param 16 overlaps
                                // Param 8, so LR -45 at distance 80 lets both entries match and
                                // compete in the random pick.
                                if (CommentatorListGroup[count].Param == 8 && fLRDegee < -27)
                                {
                                    // Added for Param 8.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 10 && fLRDegee >= -9 && fLRDegee < 9)
                                {
                                    // Added for Param 10.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 12 && fLRDegee >= 27)
                                {
                                    // Added for Param 12.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 14 && fLRDegee >= -27 && fLRDegee < -9)
                                {
                                    // Added for Param 14, which also appears in the long-flight
                                    // branch.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 15 && fLRDegee >= 9 && fLRDegee < 27)
                                {
                                    // Added for Param 15, which also appears in the long-flight
                                    // branch.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 16 && fLRDegee < -40)
                                {
                                    // Added for Param 16.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 17 && fLRDegee > 40)
                                {
                                    // Added for Param 17.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                            }
                            else if (fDistance >= 90)
                            {
                                // Same angle bands as the medium branch, with Params 9, 11 and 13
                                // in place of 8, 10 and 12. Example: distance 95 and LR -45 match
                                // Params 9 and 16.
                                if (CommentatorListGroup[count].Param == 9 && fLRDegee < -27)
                                {
                                    // Added for Param 9.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 11 && fLRDegee >= -9 && fLRDegee < 9)
                                {
                                    // Added for Param 11.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 13 && fLRDegee >= 27)
                                {
                                    // Added for Param 13.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 14 && fLRDegee >= -27 && fLRDegee < -9)
                                {
                                    // Added for Param 14.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 15 && fLRDegee >= 9 && fLRDegee < 27)
                                {
                                    // Added for Param 15.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 16 && fLRDegee < -40)
                                {
                                    // Added for Param 16.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                                else if (CommentatorListGroup[count].Param == 17 && fLRDegee > 40)
                                {
                                    // Added for Param 17.
                                    SoundGroup.Add(CommentatorListGroup[count].FileName);
                                }
                            }
						}

                    }
                    // Ends the hit case.
                    break;

                // Params 1 to 5 match a throw target whose base role is 1STBASE, 2STBASE, 3STBASE,
                // HOME or NONE.
                case COMMENTATOR_CHECK_FUNC.eBCF_THROW_BALL:
                    {
						// The attached player and its throw target are dereferenced directly, so
						// both must exist when this check runs.
						AIBASE_PLAYER_ROLE AIRole = GlobalData.GetAttachedPlayer().GetThrowToTarget().GetBaseRole();

                        if (CommentatorListGroup[count].Param == 1 &&
                           AIRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
                        {
                            // Added for Param 1.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 2 && 
                               AIRole == AIBASE_PLAYER_ROLE.eABPR_2STBASE)
                        {
                            // Added for Param 2.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 3 && 
                               AIRole == AIBASE_PLAYER_ROLE.eABPR_3STBASE)
                        {
                            // Added for Param 3.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 4 && 
                               AIRole == AIBASE_PLAYER_ROLE.eABPR_HOME)
                        {
                            // Added for Param 4, a throw home.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 5 && 
                               AIRole == AIBASE_PLAYER_ROLE.eABPR_NONE)
                        {
                            // Added for Param 5, no base.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        
                    }
                    // Ends the throw-target case.
                    break;
                // The only check that reads bOut from PlayCommentary: Param 1 matches when it is
                // true, Param 2 when it is false.
                case COMMENTATOR_CHECK_FUNC.eBCF_THROW_RESULT:
                    {
                        if (CommentatorListGroup[count].Param == 1 && 
                           bOut)
                        {
                            // Added for Param 1.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 2 && 
                               !bOut)
                        {
                            // Added for Param 2; the default bOut of false also leads here.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                    }
                    // Ends the throw-result case.
                    break;
                // Param 0 always matches. Param 1 matches when the ball-catching player's defender
                // action status is GM_ACTION.
                case COMMENTATOR_CHECK_FUNC.eBCF_HUTSLE_DEF:
                    {
                        if (CommentatorListGroup[count].Param == 0)
                        { 
                            // Added unconditionally for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 1 &&
                                 m_HDLmanager.GetAIPlayerManager().GetBallCatchPlayer().GetDefenderActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION)
                        {
                            // Added for Param 1; the catch player is dereferenced directly.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                    }
                    // Ends the defense case.
                    break;
                // Param 0 matches no base runners and Param 1 exactly one; two or more runners
                // match nothing.
                case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_EXIST:
                    {
                        // The same base-runner count that the home-run case adds to.
                        int iRunnerCount = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerCount();

                        if (CommentatorListGroup[count].Param == 0 && iRunnerCount == 0)
                        {
                            // Added for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (CommentatorListGroup[count].Param == 1 && iRunnerCount == 1)
                        {
                            // Added for Param 1.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        // Ends the runner-count case.
                        break;   
                    }
                // Reads m_bSelectSteal on the 3ST, 2ST and 1ST runners, and only the first flagged
                // slot in that order counts. Example: 1ST and 2ST both flagged gives only Param 1;
                // adding 3ST gives only Param 0.
                case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_STEAL_ATTEMPT:
                    {
                        // Each flag stays false when its slot is empty.
                        bool bSteal3rdBase = false;
                        
                        bool bSteal2ndBase = false;
                        
                        bool bSteal1stBase = false;

                        // The same variable is reused for the 3ST, 2ST and 1ST lookups in turn.
                        AIPlayer runner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);

                        // A null runner leaves the flag false.
                        if(runner != null) bSteal3rdBase = runner.m_bSelectSteal;

                        // 2ST runner lookup.
                        runner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
                        
                        // Set only if the slot is occupied.
                        if(runner != null) bSteal2ndBase = runner.m_bSelectSteal;

                        // 1ST runner lookup.
                        runner = m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
                        
                        // Set only if the slot is occupied.
                        if(runner != null) bSteal1stBase = runner.m_bSelectSteal;

                        // A 3ST steal blocks both branches below.
                        if (bSteal3rdBase)
                        {
                            // Added for Param 0.
                            if (CommentatorListGroup[count].Param == 0)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (bSteal2ndBase)
                        {
                            // Added for Param 1, reached only when no 3ST steal is flagged.
                            if (CommentatorListGroup[count].Param == 1)
                                SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if (bSteal1stBase && CommentatorListGroup[count].Param == 2)
                        {
                            // Added for Param 2, when only the 1ST runner is flagged.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }

                    }
                    // Ends the steal-attempt case.
                    break;
                // Param 0 always matches. Param 1 needs a StealRunner with CommonSpeed for the
                // 1ST_RUNNER role of 80 or more.
                case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_STEAL_SUCCESS:
                    {
                        if(CommentatorListGroup[count].Param == 0)
                        {
                            // Added unconditionally for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        else if(CommentatorListGroup[count].Param == 1 && 
                                StealRunner != null && 
                                StealRunner.m_AIPlayerData.CommonSpeed(AIPLAYER_ROLE.eAPR_1ST_RUNNER) >= 80)
                        {
                            // Example: speed 85 matches and 79 does not; a null StealRunner never
                            // matches Param 1.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        
                    }
                    // Ends the steal-success case.
                    break;
                // Param 0 always matches. Params 1 to 3 match when StealRunner is the same object
                // as the runner in the 1ST, 2ST or 3ST slot.
                case COMMENTATOR_CHECK_FUNC.eBCF_RUNNER_STEAL_FAIL:
                    {
                        // These are separate ifs, but each tests a different Param value, so one
                        // entry is added at most once.
                        if (CommentatorListGroup[count].Param == 0)
                        {
                            // Added unconditionally for Param 0.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        // Reference comparison, so a null StealRunner also equals an empty slot
                        // that GetPlayer reports as null.
                        if (CommentatorListGroup[count].Param == 1 && 
                            (m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER) == StealRunner) )
                        {
                            // Added for Param 1.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        // Same test for the 2ST slot.
                        if (CommentatorListGroup[count].Param == 2 && 
                            (m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) == StealRunner))
                        {
                            // Added for Param 2.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        // Same test for the 3ST slot.
                        if (CommentatorListGroup[count].Param == 3 && 
                            (m_HDLmanager.GetAIPlayerManager().GetBaseRunnerManager().GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER) == StealRunner))
                        {
                            // Added for Param 3.
                            SoundGroup.Add(CommentatorListGroup[count].FileName);
                        }
                        
                    }
                    // Ends the steal-fail case and the switch.
                    break;  
            }
        }

        // With no match the caller skips this list entirely.
        if (SoundGroup.Count == 0)
        {
            // Null is the value PlayCommentary checks for.
            return null;
        } 
       

        // UnityEngine.Random.Range with int bounds excludes the upper one. Example: 3 matches give
        // index 0, 1 or 2, each with equal chance.
        int iSoundIndex = Random.Range(0, SoundGroup.Count);

        // The chosen name is later used to build the bundle and asset names in PlayCommentary.
        string Result = SoundGroup[iSoundIndex];

        // Calls with the same state can return different names.
        return Result;
	}
    //---------------------------------CheckLIst---------------------
    void Update()
    {
        // Polls every frame once PlaySound has run at least once.
        if (m_CurSound > -1)
        {
            // The clip has ended or nothing was assigned; with mute on this is true on the very
            // next frame.
            if (!m_SoundObject.GetComponent<AudioSource>().isPlaying)
            {
                // Advances to the next slot if it exists and is filled; otherwise ends the
                // sequence. Example: slots 0 to 2 filled means slot 3 is null after clip 2, so
                // StopSound runs and the priority returns to 0. From slot 9 the bound 10 stops the
                // sequence.
                if (m_CurSound + 1 < 10 && m_SoundList[m_CurSound + 1] != null)
                    PlaySound((short)(m_CurSound + 1));
                else
                    StopSound();
            }
        }
    }
}
