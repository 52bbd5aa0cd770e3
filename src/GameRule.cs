using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static, so the class keeps no per-instance state and callers use it only through
/// the type name.
/// </summary>
public class GameRule
{
    public const uint g_PitcherUID = 10000017;
    public const uint g_BatterUID = 10000010;
    public const uint g_CatcherUID = 10000001;

    /// <summary>
    /// g_PlayerPrefab is loaded through Resources.Load in CreatePlayer and from the player cache in
    /// BuildPlayerBasic's fallback branch. CreateJudgePlayer loads the two judge prefabs from their
    /// own asset bundles.
    /// </summary>
    public const string g_PlayerPrefab = "Player/PlayerCommon";
    public const string g_PlayerShadowPrefab = "Player/PlayerCommon_SH_1";
    public const string g_PlayerJudgeAPrefab = "Player_ETC/Judgment/Judgment_A_01";
    public const string g_PlayerJudgeBPrefab = "Player_ETC/Judgment/Judgment_B_01";
    /// <summary>
    /// Base bodies and motion sources kept in the player cache. Each one is requested under the
    /// bundle name "AssetBundle_Player_" plus the last path segment, so g_PRDefender_L is requested
    /// as "AssetBundle_Player_PRDefender_L".
    /// </summary>
    public const string g_PRDefender_LHand = "Player/PRDefender_L";
    public const string g_PRDefender_RHand = "Player/PRDefender_R";
    public const string g_PRCatcher = "Player/PRCatcher";
    public const string g_PRBatter_LHand = "Player/PRBatter_L";
    public const string g_PRBatter_RHand = "Player/PRBatter_R";
    public const string g_PRBatter_Run = "Player/PRBatter_Run";
    public const string g_PRPitcherDefault_R = "Player/Pitcher/P_RIGHT_DEFAULT";
    public const string g_PRPitcherDefault_L = "Player/Pitcher/P_LEFT_DEFAULT";
    /// <summary>
    /// Folder prefixes. A parts row's m_MotionFileNmae is appended to them to form a full resource
    /// path.
    /// </summary>
    public const string g_PRBatter = "Player/Batter/";
    public const string g_PRPitcher = "Player/Pitcher/";
    /// <summary>
    /// Hand-based pitching motions chosen by GetPitcherMotionFileName and
    /// GetPitcherDefaultMotionFileName. Over-hand and three-quarter deliveries share the _O files.
    /// </summary>
    public const string g_PRPitcher_RP_O = "Player/Pitcher/P11000000";
    public const string g_PRPitcher_RP_S = "Player/Pitcher/P11000001";
    public const string g_PRPitcher_RP_U = "Player/Pitcher/P11000002";
    public const string g_PRPitcher_LP_O = "Player/Pitcher/P11000003";
    public const string g_PRPitcher_LP_S = "Player/Pitcher/P11000004";
    public const string g_PRPitcher_LP_U = "Player/Pitcher/P11000005";
    public const string g_PlayerDisplay = "Player/Player_Display";


    public const float g_cfPitcherWait = 0.0f;
    public const float g_cfCatcherWait = 0.0f;

    public const float g_dblClickThreshold = 0.5f;

    /// <summary>
    /// Makes a weighted random choice of pitch course from the pitcher report row for
    /// reportPitcherUID, using one byte weight per course. If no range matches the draw, it logs an
    /// error and returns eBPC_LU.
    /// </summary>
    public static BPLAYER_COURSE BatterAI_GetPitcherCourse(uint reportPitcherUID)
    {
        // Each course is stored with its weight so that the walk below can return the key whose
        // range holds the draw.
        Dictionary<BPLAYER_COURSE, byte> aiCourses = new Dictionary<BPLAYER_COURSE, byte>();

        BPlayerReportPitcherTBL tbl = (BPlayerReportPitcherTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL);
        BPlayerReportPitcher data = null;

        if (!tbl.FindFromTBL(reportPitcherUID, out data))
        {
            Debug.LogError("BatterAI_GetPitcherCourse, BPlayerReportPitcherTBL ID not Exist!! ID : " + reportPitcherUID);
        }

        int totalAvg = 0;

        // Reads one weight for every course from eBPC_LU up to eBPC_MAX, which is excluded.
        // totalAvg is their sum and is the upper bound of the draw.
        for (BPLAYER_COURSE i = BPLAYER_COURSE.eBPC_LU; i < BPLAYER_COURSE.eBPC_MAX; i++)
        {
            byte avg = data.GetCourseData(i);
            aiCourses.Add(i, avg);
            totalAvg += avg;
        }

        // The int overload of Random.Range excludes its upper bound, so randValue lies in
        // 0..totalAvg−1. When every weight is 0 the range is empty and the call returns 0.
        int randValue = UnityEngine.Random.Range(0, totalAvg);
        int prevRange = 0;
        int currRange = 0;
        int resultIndex = -1;

        // Each course claims the closed range [prevRange, prevRange + weight]. Example: with
        // weights 5 and 3 the total is 8 and the draw is 0..7; the first course takes 0..5 and the
        // second takes 6..9, so a draw of 6 or 7 picks the second course.
        foreach (KeyValuePair<BPLAYER_COURSE, byte> item in aiCourses)
        {
            BPLAYER_COURSE course = item.Key;
            currRange = prevRange + item.Value;

            if (randValue >= prevRange && randValue <= currRange)
            {
                resultIndex = (int)course;
                break;
            }

            // The next course starts one past the current end, so every course spans weight + 1
            // values and a zero-weight course still owns one value.
            prevRange = currRange + 1;
        }

        // resultIndex stays −1 only when no range contains the draw. The caller still gets a valid
        // course, eBPC_LU.
        if (resultIndex == -1)
        {
            Debug.LogError("BatterAI_GetPitcherCourse Result Failed!!");
            aiCourses = null;
            return BPLAYER_COURSE.eBPC_LU;
        }

        BPLAYER_COURSE res = (BPLAYER_COURSE)resultIndex;

        aiCourses = null;

        return res;
    }

    /// <summary>
    /// Returns the eRD_COTROL_RELEASE_SIZE_MIN value from the rule data. BatterAI_PitchingPosition
    /// uses it as the full width of its random scatter.
    /// </summary>
    public static float GetPitcherControlValue(ushort pitcherControl)
    {
        return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MIN);
    }

    /// <summary>
    /// Picks a random point inside the grid cell for selectedCourse, in strike-zone coordinates,
    /// then moves it by up to half the control value on each axis. The z component is always −1.
    /// </summary>
    public static Vector3 BatterAI_PitchingPosition(BPLAYER_COURSE selectedCourse, BPlayerCardBaseInfo pData)
    {
        // fValue is the width of the scatter added after the cell point is chosen, so a larger
        // value spreads pitches further from the cell.
        float fValue = GetPitcherControlValue((ushort)pData.GetPitcherControl());
        // The X width and Y width are the zone's full width and height. YHEIGHT is the height of
        // its bottom edge above the ground.
        float strikeZoneXWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float strikeZoneYWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float strikeZoneYHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        /* ZoneConv
        lu:#0  u:#1  ru:#2
        l :#3  c:#4  r :#5
        ld:#6  d:#7  rd:#8
        */
        ZONE_CONVTBL[] zoneTbl = new ZONE_CONVTBL[9] {
			new ZONE_CONVTBL() { x=0.0f, y=2.0f },
			new ZONE_CONVTBL() { x=1.0f, y=2.0f },
			new ZONE_CONVTBL() { x=2.0f, y=2.0f },
			new ZONE_CONVTBL() { x=0.0f, y=1.0f },
			new ZONE_CONVTBL() { x=1.0f, y=1.0f },
			new ZONE_CONVTBL() { x=2.0f, y=1.0f },
			new ZONE_CONVTBL() { x=0.0f, y=0.0f },
			new ZONE_CONVTBL() { x=1.0f, y=0.0f },
			new ZONE_CONVTBL() { x=2.0f, y=0.0f }
			};

        float xZone = strikeZoneXWidth / 3.0f;        // 1개 존 가로크기
        float yZone = strikeZoneYWidth / 3.0f;        // 1개 존 세로크기

        // The cell's column and row come from zoneTbl, indexed by the course's integer value, so
        // the course enum must follow the table's lu…rd order: column 0 is left and row 2 is the
        // top. Example: with an X width of 0.6, xZone is 0.2, and course #5 (r) gives x from 0.4
        // to 0.6 before centring.
        float selectedZoneXPos = xZone * zoneTbl[(int)selectedCourse].x;
        float selectedZoneYPos = yZone * zoneTbl[(int)selectedCourse].y;
        float rangeXMax = selectedZoneXPos + xZone;
        float rangeYMax = selectedZoneYPos + yZone;

        // The float overload of Random.Range includes both ends, so the point can lie on any edge
        // of the cell.
        Vector2 dirPos = new Vector2(UnityEngine.Random.Range(selectedZoneXPos, rangeXMax), UnityEngine.Random.Range(selectedZoneYPos, rangeYMax));

        // Subtracting half the width puts x = 0 on the zone's centre line, and adding YHEIGHT
        // moves row 0 up to the zone's bottom edge. In the example, 0.4..0.6 becomes 0.1..0.3.
        dirPos.x -= strikeZoneXWidth / 2.0f;
        dirPos.y += strikeZoneYHeight;

        // Each axis gets an offset in −fValue/2..+fValue/2. When fValue is larger than a cell, the
        // point can leave its cell and even the zone.
        float xRand = UnityEngine.Random.Range(0.0f, fValue) - fValue / 2.0f;
        float yRand = UnityEngine.Random.Range(0.0f, fValue) - fValue / 2.0f;

        // The fixed z of −1 is kept, with no scatter applied to depth.
        Vector3 leftBatterAIPlayersPosition = new Vector3(dirPos.x + xRand, dirPos.y + yRand, -1.0f);
        return leftBatterAIPlayersPosition;
    }

    /// <summary>
    /// Aims at one edge of the chosen cell instead of anywhere inside it. With eAPT_BALL the point
    /// lands outside that edge, within fControlWidth of it. Otherwise it stays inside the cell:
    /// within fControlWidth of a side or bottom edge, or at least fControlWidth below a top edge.
    /// The three corner courses on each row toss a 50% coin to use either their side edge or their
    /// top or bottom edge. No scatter is added after the edge is chosen.
    /// </summary>
    public static Vector3 BatterAI_PitchingPositionByConner(BPLAYER_COURSE selectedCourse, float fControlWidth, BPlayerCardBaseInfo pData, AI_PITCHER_THROWPOS_TYPE PosType)
    {

        float strikeZoneXWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float strikeZoneYWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float strikeZoneYHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
        /* ZoneConv
        lu:#0  u:#1  ru:#2
        l :#3  c:#4  r :#5
        ld:#6  d:#7  rd:#8
         */
        ZONE_CONVTBL[] zoneTbl = new ZONE_CONVTBL[9] {
			new ZONE_CONVTBL() { x=0.0f, y=2.0f },
			new ZONE_CONVTBL() { x=1.0f, y=2.0f },
			new ZONE_CONVTBL() { x=2.0f, y=2.0f },
			new ZONE_CONVTBL() { x=0.0f, y=1.0f },
			new ZONE_CONVTBL() { x=1.0f, y=1.0f },
			new ZONE_CONVTBL() { x=2.0f, y=1.0f },
			new ZONE_CONVTBL() { x=0.0f, y=0.0f },
			new ZONE_CONVTBL() { x=1.0f, y=0.0f },
			new ZONE_CONVTBL() { x=2.0f, y=0.0f }
			};

        float xZone = strikeZoneXWidth / 3.0f;        // 1개 존 가로크기
        float yZone = strikeZoneYWidth / 3.0f;        // 1개 존 세로크기

        float selectedZoneXPos = xZone * zoneTbl[(int)selectedCourse].x;
        float selectedZoneYPos = yZone * zoneTbl[(int)selectedCourse].y;
        float rangeXMax = selectedZoneXPos + xZone;
        float rangeYMax = selectedZoneYPos + yZone;

        // Course c (#4) has no case below. For it dirPos stays zero and, after the shift, the
        // result is the zone's lower-left corner.
        Vector2 dirPos = Vector2.zero;

        switch (selectedCourse)
        {
            case BPLAYER_COURSE.eBPC_LU:
                {
                    // Every branch below replaces both components, so this starting value never
                    // reaches the result for LU.
                    dirPos = new Vector2(selectedZoneXPos, rangeYMax);
                    if (Utility.CheckRandomPer100(50.0f))
                    {
                        // Left side edge. A ball takes x from fControlWidth left of the cell up to
                        // its left edge, a strike takes x from that edge to fControlWidth inside,
                        // and y ranges over the whole cell height.
                        if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos - fControlWidth, selectedZoneXPos);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                        }
                        else
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, selectedZoneXPos + fControlWidth);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                        }
                    }
                    else
                    {
                        // Top edge. A ball takes y between the cell top and fControlWidth above
                        // it, a strike takes y from the cell bottom to fControlWidth below the
                        // top, and x ranges over the whole cell width.
                        if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                            dirPos.y = UnityEngine.Random.Range(rangeYMax + fControlWidth, rangeYMax);
                        }
                        else
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax - fControlWidth);
                        }
                    }
                }
                break;

            // The top-middle cell always uses its top edge, with the same bands as the LU top-edge
            // branch.
            case BPLAYER_COURSE.eBPC_U:
                {
                    dirPos = new Vector2(selectedZoneXPos, rangeYMax);
                    if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                    {
                        dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                        dirPos.y = UnityEngine.Random.Range(rangeYMax + fControlWidth, rangeYMax);
                    }
                    else
                    {
                        dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                        dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax - fControlWidth);
                    }
                }
                break;

            // RU mirrors LU. The side branch uses the right edge, rangeXMax, instead of the left
            // edge.
            case BPLAYER_COURSE.eBPC_RU:
                {
                    dirPos = new Vector2(rangeXMax, rangeYMax);
                    if (Utility.CheckRandomPer100(50.0f))
                    {
                        if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                        {
                            // A ball lies up to fControlWidth right of the cell. A strike lies
                            // between the right edge and fControlWidth inside it.
                            dirPos.x = UnityEngine.Random.Range(rangeXMax, rangeXMax + fControlWidth);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                        }
                        else
                        {
                            dirPos.x = UnityEngine.Random.Range(rangeXMax, rangeXMax - fControlWidth);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                        }
                    }
                    else
                    {
                        if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                            dirPos.y = UnityEngine.Random.Range(rangeYMax + fControlWidth, rangeYMax);
                        }
                        else
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax - fControlWidth);
                        }
                    }
                }
                break;

            // The middle-left cell always uses its left side edge.
            case BPLAYER_COURSE.eBPC_L:
                {
                    dirPos = new Vector2(selectedZoneXPos, selectedZoneYPos);
                    if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                    {
                        dirPos.x = UnityEngine.Random.Range(selectedZoneXPos - fControlWidth, selectedZoneXPos);
                        dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                    }
                    else
                    {
                        dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, selectedZoneXPos + fControlWidth);
                        dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                    }
                }
                break;
            // The middle-right cell always uses its right side edge.
            case BPLAYER_COURSE.eBPC_R:
                {
                    dirPos = new Vector2(rangeXMax, selectedZoneYPos);
                    if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                    {
                        dirPos.x = UnityEngine.Random.Range(rangeXMax, rangeXMax + fControlWidth);
                        dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                    }
                    else
                    {
                        dirPos.x = UnityEngine.Random.Range(rangeXMax, rangeXMax - fControlWidth);
                        dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                    }
                }
                break;
            // LD uses either its left edge or its bottom edge.
            case BPLAYER_COURSE.eBPC_LD:
                {
                    dirPos = new Vector2(selectedZoneXPos, selectedZoneYPos);
                    if (Utility.CheckRandomPer100(50.0f))
                    {
                        if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos - fControlWidth, selectedZoneXPos);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                        }
                        else
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, selectedZoneXPos + fControlWidth);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                        }
                    }
                    else
                    {
                        // Bottom edge. A ball takes y up to fControlWidth below the cell bottom,
                        // and a strike takes y from the bottom up to fControlWidth inside.
                        if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos - fControlWidth, selectedZoneYPos);
                        }
                        else
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, selectedZoneYPos + fControlWidth);
                        }
                    }
                }
                break;
            // The bottom-middle cell always uses its bottom edge.
            case BPLAYER_COURSE.eBPC_D:
                {
                    dirPos = new Vector2(selectedZoneXPos, selectedZoneYPos);
                    if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                    {
                        dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                        dirPos.y = UnityEngine.Random.Range(selectedZoneYPos - fControlWidth, selectedZoneYPos);
                    }
                    else
                    {
                        dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                        dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, selectedZoneYPos + fControlWidth);
                    }
                }
                break;
            // RD uses either its right edge or its bottom edge, combining the bands of RU's side
            // branch and LD's bottom branch.
            case BPLAYER_COURSE.eBPC_RD:
                {
                    dirPos = new Vector2(selectedZoneXPos, selectedZoneYPos);
                    if (Utility.CheckRandomPer100(50.0f))
                    {
                        if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                        {
                            dirPos.x = UnityEngine.Random.Range(rangeXMax, rangeXMax + fControlWidth);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                        }
                        else
                        {
                            dirPos.x = UnityEngine.Random.Range(rangeXMax, rangeXMax - fControlWidth);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, rangeYMax);
                        }
                    }
                    else
                    {
                        if (PosType == AI_PITCHER_THROWPOS_TYPE.eAPT_BALL)
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos - fControlWidth, selectedZoneYPos);
                        }
                        else
                        {
                            dirPos.x = UnityEngine.Random.Range(selectedZoneXPos, rangeXMax);
                            dirPos.y = UnityEngine.Random.Range(selectedZoneYPos, selectedZoneYPos + fControlWidth);
                        }
                    }
                }
                break;
        }

        // This is the same shift into strike-zone coordinates as in BatterAI_PitchingPosition.
        dirPos.x -= strikeZoneXWidth / 2.0f;
        dirPos.y += strikeZoneYHeight;

        Vector3 leftBatterAIPlayersPosition = new Vector3(dirPos.x, dirPos.y, -1.0f);
        return leftBatterAIPlayersPosition;
    }

    /// <summary>
    /// Returns the ball-type ID of a randomly chosen filled pitch slot, where a slot counts as
    /// filled only if its type value is positive. type receives the position among the filled
    /// slots, not the slot number. Example: slot types 5, 0, 7 give the list [5, 7]; a draw of 1
    /// sets type to 1 and returns 7.
    /// </summary>
    public static int GetRandomBallType(BPlayerCardBaseInfo pData, out int type)
    {
        // The first pass counts filled slots to size the array. The second pass fills the array in
        // slot order, so positions follow slot order.
        sbyte cnt = 0;
        for (int i = 0; i < (int)BPLAYER_PITCH.eBP_MAX; ++i)
        {
            if (pData.GetPitcherPitchType((BPLAYER_PITCH)i) > 0)
                cnt++;
        }

        int[] ballTypeList = new int[cnt];
        cnt = 0;
        for (int i = 0; i < (int)BPLAYER_PITCH.eBP_MAX; ++i)
        {
            int idx = pData.GetPitcherPitchType((BPLAYER_PITCH)i);
            if (idx > 0)
            {
                ballTypeList[cnt] = idx;
                cnt++;
            }
        }

        int randIndex = 0;

        // Random.Range(0, Length) excludes Length, so randIndex is always a valid index. With an
        // empty list it stays 0.
        if (ballTypeList.Length > 0)
            randIndex = UnityEngine.Random.Range(0, ballTypeList.Length);

        type = randIndex;

        // With no filled slot, GetDefaultPicherPitchPos runs the same positive-type test, finds
        // nothing, logs an error and returns its fallback ID.
        if (ballTypeList.Length == 0)
            return GetDefaultPicherPitchPos(pData);

        return ballTypeList[randIndex];
    }

    /// <summary>
    /// Draws a pitch slot weighted by the pitcher report's per-slot weights. It returns the slot's
    /// BPLAYER_PITCH value as an int, not a ball-type ID. Slots the card marks −1, and slots with
    /// weight 0, take no part. If none remain, the draw is 0, nothing matches, an error is logged
    /// and −1 is returned.
    /// </summary>
    public static int BatterAI_GetPitchingBallType(uint reportPitcherUID, BPlayerCardBaseInfo CardInfo)
    {
        List<PitchAVG> listPicthAVG = new List<PitchAVG>();

        BPlayerReportPitcherTBL tbl = (BPlayerReportPitcherTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTPITCHER_TBL);
        BPlayerReportPitcher data = null;

        if (!tbl.FindFromTBL(reportPitcherUID, out data))
        {
            Debug.LogError("BatterAI_GetPitcherCourse, BPlayerReportPitcherTBL ID not Exist!! ID : " + reportPitcherUID);
        }

        int Value = 0;
        int totalAvg = 0;

        for (BPLAYER_PITCH i = BPLAYER_PITCH.eBP_PITCH1; i < BPLAYER_PITCH.eBP_MAX; ++i)
        {
            int ballType = CardInfo.GetPitcherPitchType(i);
            // A −1 type from the card means the slot is empty. It is skipped with a warning and
            // adds nothing to the total.
            if (ballType == -1)
            {
                Debug.LogWarning("Cant Find Ball Type");
                continue;
            }

            Value = data.GetPitchData(i);
            // Only positive weights enter the list, so every listed slot owns at least two values
            // of the draw range.
            if (Value > 0)
            {
                PitchAVG pitch = new PitchAVG();

                pitch.index = (int)i;
                pitch.RandValue = Value;

                listPicthAVG.Add(pitch);
                totalAvg += Value;
            }
        }

        // The same inclusive-range walk as BatterAI_GetPitcherCourse. Example: weights 30 and 10
        // give a draw in 0..39; the first slot takes 0..30 and the second takes 31..41.
        Value = UnityEngine.Random.Range(0, totalAvg);
        int prevRange = 0;
        int currRange = 0;
        int resultIndex = -1;

        foreach (PitchAVG item in listPicthAVG)
        {
            currRange = prevRange + item.RandValue;

            if (Value >= prevRange && Value <= currRange)
            {
                resultIndex = item.index;
                break;
            }

            prevRange = currRange + 1;
        }

        // Both paths return resultIndex. The failure path differs only by logging, so callers must
        // check for −1 themselves.
        if (resultIndex == -1)
        {
            Debug.LogError("BatterAI_GetPitchingBallType Result Failed!!");
            listPicthAVG = null;
            return resultIndex;
        }

        listPicthAVG = null;
        return resultIndex;
    }

    /// <summary>
    /// Picks the stamina tier's ball-quality factor. A rate below eRD_STRENGTH_DIVIDE_2ND gives the
    /// 3RD value, a rate below eRD_STRENGTH_DIVIDE_1ST gives the 2ND value, and anything else gives
    /// the 1ST. The comparisons are strict, so a rate equal to a divide falls into the higher tier.
    /// The tiers only make sense when DIVIDE_2ND ≤ DIVIDE_1ST.
    /// </summary>
    public static float CalcPitchTime(AIPlayer playerPitcher)
    {
        float fCurStrengthRation = playerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

        if (fCurStrengthRation < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
            return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD);
        }
        else if (fCurStrengthRation < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
        {
            return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND);
        }

        return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST);
    }

    /// <summary>
    /// Computes the release-time budget of an AI pitcher. ThowingTime is lerped between the control
    /// release values using the spirits factor. The stamina factor's share of it is then
    /// subtracted, and so is a spirits-based penalty for each runner. BatterAI_GetPitchTime turns
    /// the result into a release grade.
    /// </summary>
    public static float BatterAI_GetPitchingTime(AIPlayer aiPitcher, int RunnerCount)
    {
        // Spirits of 40 map to 0 and spirits of 100 map to 1. Both Lerps below use this factor and
        // clamp it.
        float fSpritValue = (aiPitcher.m_AIPlayerData.CommonSpirits() - 40.0f) / 60.0f;

        float fMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_100);
        float fMin = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_40);
        // The penalty grows linearly with RunnerCount, so with no runners it is 0.
        float fSprits = Mathf.Lerp(fMin, fMax, fSpritValue) * RunnerCount;

        fMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_100);
        fMin = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_40);
        float ThowingTime = Mathf.Lerp(fMin, fMax, fSpritValue);

        // CalcPitchTime returns a fraction, so fPitchTime is that fraction of ThowingTime.
        float fPitchTime = ThowingTime * CalcPitchTime(aiPitcher);

        // Example: ThowingTime 0.8, a stamina factor of 0.1 and a per-runner value of 0.05 with 2
        // runners give 0.8 − 0.08 − 0.1 = 0.62.
        float fValue = ThowingTime - fPitchTime - fSprits;

        return fValue;
    }

    /// <summary>
    /// Turns a pitching time into a release grade. The time first selects one of four bands using
    /// the global-const range thresholds, with the 1st range as the highest. A 0–100 roll is then
    /// compared with that band's grade thresholds, and higher rolls give better grades. The first
    /// band never gives BAD and the last band never gives PERFECT. The bands require 1stRange ≥
    /// 2stRange ≥ 3stRange.
    /// </summary>
    public static BPLAYER_PITCH_RELEASE BatterAI_GetPitchTime(float fPitchingTime)
    {
        BGlobalConstTBL tbl = (BGlobalConstTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL);

        if (fPitchingTime >= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stRange))
        {
            // The float overload includes both ends, so the roll is 0..100. Example: with
            // 1stPerfect 80 and 1stNormal 50, a roll of 85 gives PERFECT, 60 gives GOOD, and 50 or
            // less gives NORMAL.
            float fPitchValue = UnityEngine.Random.Range(0.0f, 100.0f);
            if (fPitchValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stPerfect))
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
            }
            else if ((fPitchValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stPerfect)) && (fPitchValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stNormal)))
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
            }
            else
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
            }
        }
        else if ((fPitchingTime < tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese1stRange)) && (fPitchingTime >= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stRange)))
        {
            float fPitchValue = UnityEngine.Random.Range(0.0f, 100.0f);
            if (fPitchValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stPerfect))
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
            }
            else if ((fPitchValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stPerfect)) && (fPitchValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stGood)))
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
            }
            else if ((fPitchValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stGood)) && (fPitchValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stNormal)))
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
            }
            else
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
            }

        }
        else if ((fPitchingTime < tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese2stRange)) && (fPitchingTime >= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stRange)))
        {
            float fPitchValue = UnityEngine.Random.Range(0.0f, 100.0f);
            if (fPitchValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stPerfect))
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
            }
            else if ((fPitchValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stPerfect)) && (fPitchValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stGood)))
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
            }
            else if ((fPitchValue <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stGood)) && (fPitchValue > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese3stNormal)))
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
            }
            else
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
            }
        }
        // Times below 3stRange end here. The best grade available is GOOD, and a roll at or below
        // 4stNormal gives BAD.
        float fPitchValue2 = UnityEngine.Random.Range(0.0f, 100.0f);
        if (fPitchValue2 > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stGood))
        {
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
        }
        else if ((fPitchValue2 <= tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stGood)) && (fPitchValue2 > tbl.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfAIPitcherRelese4stNormal)))
        {
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
        }
        else
        {
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
        }
    }

    /// <summary>
    /// In league mode at eLL_HARD, a PERFECT release is rolled again into a grade from GOOD through
    /// BAD. Every other grade, and every grade outside that mode, is returned unchanged.
    /// </summary>
    public static BPLAYER_PITCH_RELEASE BatterAI_GetPitchTimeLeagueLevel(BPLAYER_PITCH_RELEASE PitcherRelease)
    {
        if (PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT &&
            GlobalData.g_bLeagueMode &&
            GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel == LEAGUE_LEVEL.eLL_HARD)
        {
            // The int overload excludes its upper bound, so the +1 lets BAD itself be drawn. This
            // relies on GOOD through BAD being consecutive enum values.
            return (BPLAYER_PITCH_RELEASE)UnityEngine.Random.RandomRange((int)BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD, (int)BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD + 1);
        }


        return PitcherRelease;
    }

    /// <summary>
    /// Bends the spline points so that point posCount−1 lands on targetPos. The x/y gap between
    /// that point and the target is spread over the array in proportion to each index: point 0 does
    /// not move and the last point receives the whole gap. Point posCount−1 is then set to
    /// targetPos exactly, including z. The array is changed in place and the same reference is
    /// returned.
    /// </summary>
    public static Vector3[] AdjustBallSplinePosition(int ID, Vector3 targetPos, int posCount, Vector3[] SPPosition)
    {

        // Only the x and y gap is measured. Every other point keeps its z, and only point
        // posCount−1 takes the target's z.
        Vector3 addPosition = SPPosition[posCount - 1];

        addPosition.x = targetPos.x - addPosition.x;
        addPosition.y = targetPos.y - addPosition.y;

        int numPositions = SPPosition.Length;
        for (int i = 0; i < SPPosition.Length; ++i)
        {
            // Example: with 5 points and an x gap of 0.4, the shifts are 0, 0.1, 0.2, 0.3 and 0.4.
            // When posCount is smaller than Length, the target point moves only part of the way,
            // which the assignment below then completes.
            SPPosition[i].x += addPosition.x * i / (numPositions - 1);
            SPPosition[i].y += addPosition.y * i / (numPositions - 1);
        }

        SPPosition[posCount - 1] = targetPos;

        return SPPosition;
    }
    /// <summary>
    /// Maps the ball's height within a square box of side fContactBoxSize, centred on centerPos, to
    /// an angle. The bottom edge gives fMin, the centre gives fMid and the top edge gives fMax,
    /// with a straight line in each half. The result is not clamped, so heights outside the box
    /// continue those lines.
    /// </summary>
    public static float LHTargetArea(Vector3 ballPos, Vector2 centerPos, float fContactBoxSize, float fMin, float fMid, float fMax)
    {
        float fHalfContactBoxSize = fContactBoxSize / 2;
        // startPos is the box's bottom-right corner, and only its y is read here.
        Vector2 startPos = new Vector2(centerPos.x + fHalfContactBoxSize, centerPos.y - fHalfContactBoxSize);

        // Example: size 0.2, centre y 1.0 and ball y 1.05 give (1.05 − 0.9) / 0.2 = 0.75, so the
        // angle is fMid + 0.5 × (fMax − fMid).
        float fTargetPos = (ballPos.y - startPos.y) / fContactBoxSize;
        float fNextLeftDegree = 0.0f;
        if (fTargetPos >= 0.5f)
        {
            fNextLeftDegree = fMid + (fTargetPos - 0.5f) / 0.5f * (fMax - fMid);
        }
        else
        {
            fNextLeftDegree = fMin + fTargetPos / 0.5f * (fMid - fMin);
        }

        return fNextLeftDegree;
    }

    /// <summary>
    /// Horizontal counterpart of LHTargetArea. The ball's x within the box maps to fMin at the left
    /// edge, fMid at the centre and fMax at the right edge, with no clamping.
    /// </summary>
    public static float LRTargetArea(Vector3 ballPos, Vector2 centerPos, float fContactBoxSize, float fMin, float fMid, float fMax)
    {
        float fHalfContactBoxSize = fContactBoxSize / 2;
        // startPos is the box's top-left corner, and only its x is read.
        Vector2 startPos = new Vector2(centerPos.x - fHalfContactBoxSize, centerPos.y + fHalfContactBoxSize);

        float fTargetPos = (ballPos.x - startPos.x) / fContactBoxSize;
        float fNextLeftDegree = 0.0f;
        if (fTargetPos >= 0.5f)
        {
            fNextLeftDegree = fMid + (fTargetPos - 0.5f) / 0.5f * (fMax - fMid);
        }
        else
        {
            fNextLeftDegree = fMin + fTargetPos / 0.5f * (fMid - fMin);
        }

        return fNextLeftDegree;
    }
    /// <summary>
    /// Finds the vertical launch angle for a hit. The contact stat sizes the contact box and the
    /// extended box. The hit point's vertical distance from the indicator then decides which set of
    /// hit-param angles is passed to LHTargetArea. A point beyond the extended box logs an error
    /// and gives 0.
    /// </summary>
    public static float CalcContactZoneOutLHHitAngle(BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float fContactL)
    {
        s_LevelManager levelMgr = GlobalData.GetLevelManager();

        // The hit-param row chosen by the card's hit-param ID provides all the angle values used
        // below.
        BPlayerHitParamTBL boundTbl = (BPlayerHitParamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL);
        BPlayerHitParam dataBound = null;

        if (!boundTbl.FindFromTBL(pData.GetHitParamID(), out dataBound))
        {
            Debug.LogError("CalcContactZoneOutLHHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID());
        }

        // Contact 40 maps to the MIN box and contact 100 to the MAX box. For example, contact 70
        // gives 0.5, the midpoint of the two.
        float fValue = (fContactL - 40.0f) / 60.0f;

        //GAME_CONFIG.eGC_CONTACTBOX_MAX와GAME_CONFIG.eGC_CONTACTBOX_MIN을 보간함으로 해서 fLContact을 구한다.
        float fMax = levelMgr.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
        float fMin = levelMgr.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
        float fLContact = Mathf.Lerp(fMin, fMax, fValue);
        float fContactBoxSize = fLContact;

        fMax = levelMgr.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
        fMin = levelMgr.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
        // The extended box is lerped with the same factor from its own EXT_MIN and EXT_MAX
        // settings.
        float fLContactExt = Mathf.Lerp(fMin, fMax, fValue);
        float fContactBoxExtSize = fLContactExt;

        float fNextLHitAngle = 0.0f;
        // Only the vertical distance is tested. The point counts as inside a box when that
        // distance is below the box's size.
        float ballYPos = HitPos.y - indicatorPos.y;
        float fYLength = ballYPos > 0 ? ballYPos : -ballYPos;
        if (fYLength < fContactBoxSize)
        {
            // Inner box angles come from eHP_START, eHP_CONTACT_MID_DEGREE and
            // eHP_CONTACT_HI_DEGREE, from bottom to top.
            float leftDegreeMin1 = dataBound.GetParam(HIT_PARAM.eHP_START);
            float leftDegreeMid1 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_MID_DEGREE);
            float leftDegreeMax1 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_HI_DEGREE);

            fNextLHitAngle = LHTargetArea(HitPos, indicatorPos, fContactBoxSize, leftDegreeMin1, leftDegreeMid1, leftDegreeMax1);
        }
        else if (fYLength < fContactBoxExtSize)
        {
            // Extended-band angles come from the EXT_LO, EXT_MID and EXT_HI params, and are mapped
            // across the larger box.
            float leftDegreeMin2 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_EXT_LO_DEGREE);
            float leftDegreeMid2 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_EXT_MID_DEGREE);
            float leftDegreeMax2 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_EXT_HI_DEGREE);

            fNextLHitAngle = LHTargetArea(HitPos, indicatorPos, fContactBoxExtSize, leftDegreeMin2, leftDegreeMid2, leftDegreeMax2);
        }
        else //범위 밖
        {
            Debug.LogError(" CalcContactZoneOutLHHitAngle, 칠수 없는 곳의 좌표가 들어왔음");
        }


        return fNextLHitAngle;
    }

    /// <summary>
    /// Finds the horizontal direction angle for a hit. It mirrors CalcContactZoneOutLHHitAngle but
    /// tests the horizontal distance and uses the LEFT, CENTER and RIGHT degree params with
    /// LRTargetArea. Outside the extended box it logs an error and returns 0.
    /// </summary>
    public static float CalcContactZoneOutLRHitAngle(BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float fContactR)
    {
        GameConfigReader cfgReader = GlobalData.GetLevelManager().m_GameConfig;

        BPlayerHitParamTBL boundTbl = (BPlayerHitParamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL);
        BPlayerHitParam dataBound = null;

        if (!boundTbl.FindFromTBL(pData.GetHitParamID(), out dataBound))
        {
            Debug.LogError("CalcContactZoneOutLRHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID());
        }

        // This is the same contact normalisation as the vertical version, so both angles of one
        // swing use boxes of the same size.
        float fValue = (fContactR - 40.0f) / 60.0f;

        //GAME_CONFIG.eGC_CONTACTBOX_MAX와GAME_CONFIG.eGC_CONTACTBOX_MIN을 보간함으로 해서 fRContact을 구한다.
        float fMax = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
        float fMin = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
        float fRContact = Mathf.Lerp(fMin, fMax, fValue);
        float fContactBoxSize = fRContact;

        fMax = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
        fMin = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
        float fRContactExt = Mathf.Lerp(fMin, fMax, fValue);
        float fContactBoxExtSize = fRContactExt;

        float fNextHitAngle = 0.0f;
        // Only the horizontal distance decides the box, compared against each box's full size.
        float ballXPos = HitPos.x - indicatorPos.x;
        float fXLength = ballXPos > 0 ? ballXPos : -ballXPos;
        if (fXLength < fContactBoxSize)
        {
            // The inner box maps the left edge to eHP_CONTACT_LEFT_DEGREE and the right edge to
            // eHP_CONTACT_RIGHT_DEGREE.
            float centerDegreeMin1 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_LEFT_DEGREE);
            float centerDegreeMid1 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_CENTER_DEGREE);
            float centerDegreeMax1 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_RIGHT_DEGREE);

            fNextHitAngle = LRTargetArea(HitPos, indicatorPos, fContactBoxSize, centerDegreeMin1, centerDegreeMid1, centerDegreeMax1);
        }
        else if (fXLength < fContactBoxExtSize)
        {
            // The extended band uses the EXT_LEFT, EXT_CENTER and EXT_RIGHT params over the larger
            // box.
            float centerDegreeMin2 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_EXT_LEFT_DEGREE);
            float centerDegreeMid2 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_EXT_CENTER_DEGREE);
            float centerDegreeMax2 = dataBound.GetParam(HIT_PARAM.eHP_CONTACT_EXT_RIGHT_DEGREE);

            fNextHitAngle = LRTargetArea(HitPos, indicatorPos, fContactBoxExtSize, centerDegreeMin2, centerDegreeMid2, centerDegreeMax2);
        }
        else //범위 밖
        {
            Debug.LogError(" CalcContactZoneOutLRHitAngle, 칠수 없는 곳의 좌표가 들어왔음");
        }

        return fNextHitAngle;
    }

    /// <summary>
    /// Returns the side of the extended contact box for a contact stat, lerped between EXT_MIN and
    /// EXT_MAX. This is the same size the hit-angle and hit-power methods compute inline.
    /// </summary>
    public static float GetContactExtSize(float contact)
    {
        GameConfigReader cfgReader = GlobalData.GetLevelManager().m_GameConfig;

        float fValue = (contact - 40.0f) / 60.0f;

        float fMax = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
        float fMin = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);

        float res = Mathf.Lerp(fMin, fMax, fValue);

        return res;
    }

    /// <summary>
    /// Returns the side of the prediction (guess) box, lerped from the power value between
    /// PREDICTBOX_MIN and PREDICTBOX_MAX.
    /// </summary>
    public static float GetGuessBoxSize(BPlayerCardBaseInfo pData, float fBatterPower)
    {
        GameConfigReader cfgReader = GlobalData.GetLevelManager().m_GameConfig;

        float fValue = (fBatterPower - 40.0f) / 60.0f;

        float fMax = cfgReader.GetData(GAME_CONFIG.eGC_PREDICTBOX_MAX);
        float fMin = cfgReader.GetData(GAME_CONFIG.eGC_PREDICTBOX_MIN);

        float res = Mathf.Lerp(fMin, fMax, fValue);

        return res;
    }
    /// <summary>
    /// Computes the power of a hit. The pitch's throw power adds a configured fraction, the ball's
    /// own power is subtracted, and fHitPower is either taken in full (inside the contact box) or
    /// scaled by how far the point sits into the extended band. Outside both boxes it logs an error
    /// and returns 0.
    /// </summary>
    public static float CalcHitPower(float fThrowPower, float fHitPower, float fBallPower, BPlayerCardBaseInfo pData, Vector3 HitPos, Vector2 indicatorPos, float contact)
    {
        GameConfigReader cfgReader = GlobalData.GetLevelManager().m_GameConfig;

        BPlayerHitParamTBL boundTbl = (BPlayerHitParamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL);
        BPlayerHitParam dataBound = null;

        if (!boundTbl.FindFromTBL(pData.GetHitParamID(), out dataBound))
        {
            Debug.LogError("CalcContactZoneOutLRHitAngle, BPlayerHitParamTBL ID not Exist!! ID : " + pData.GetHitParamID());
        }

        // The boxes are sized from contact exactly as in the hit-angle methods.
        float fValue = (contact - 40.0f) / 60.0f;

        //GAME_CONFIG.eGC_CONTACTBOX_MAX와GAME_CONFIG.eGC_CONTACTBOX_MIN을 보간함으로 해서 fRContact을 구한다.
        float fMax = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
        float fMin = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
        float fRContact = Mathf.Lerp(fMin, fMax, fValue);
        float fContactBoxSize = fRContact;

        fMax = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
        fMin = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
        float fRContactExt = Mathf.Lerp(fMin, fMax, fValue);
        float fContactBoxExtSize = fRContactExt;


        // This share of the pitcher's throw power is added whether the hit is in the inner box or
        // the band.
        float fThrowAddPower = fThrowPower * cfgReader.GetData(GAME_CONFIG.eGC_BATTER_HIT_ADD_POWER);
        // CheckBoxInside tests a square of half-side size/2 on both axes, unlike the single-axis
        // tests in the angle methods.
        if (CheckBoxInside(HitPos, indicatorPos, fContactBoxSize))
        {
            // Example: fHitPower 100, a throw bonus of 10 and fBallPower 20 give 90.
            float hitPower = fHitPower + fThrowAddPower - fBallPower;
            return hitPower;
        }
        else if (CheckBoxInside(HitPos, indicatorPos, fContactBoxExtSize))
        {
            // From here the point lies in the extended box but outside the inner one on at least
            // one axis.
            float ballYPos = HitPos.y - indicatorPos.y;
            float fYLength = ballYPos > 0 ? ballYPos : -ballYPos;
            float ballXPos = HitPos.x - indicatorPos.x;
            float fXLength = ballXPos > 0 ? ballXPos : -ballXPos;

            // The distances now measure how far past the inner box's half-side each axis goes. A
            // negative value means that axis is still within the inner half-side.
            fXLength -= fContactBoxSize * 0.5f;
            fYLength -= fContactBoxSize * 0.5f;

            // An axis that does not reach the band keeps 0.5. With both axes at 0.5 the two halves
            // add back to the full fHitPower.
            float factorH = 0.5f;
            float factorV = 0.5f;
            // This is the band's width on each side: half the gap between the extended and inner
            // sides. It is used for both axes despite the Y in its name.
            float outCenterSizeY = (fContactBoxExtSize - fContactBoxSize) * 0.5f;
            // Example: with inner 0.2, extended 0.4 and dx 0.15, the point is 0.05 past the inner
            // half-side and the band is 0.1 wide, so the factor is 0.5 and is lerped between
            // eHP_SWING_POWER_LR_MIN and eHP_SWING_POWER_LR_MAX.
            if (fXLength > 0.0f)
            {
                factorH = fXLength / outCenterSizeY;
                factorH = Mathf.Lerp(dataBound.GetParam(HIT_PARAM.eHP_SWING_POWER_LR_MIN), dataBound.GetParam(HIT_PARAM.eHP_SWING_POWER_LR_MAX), factorH);
            }

            if (fYLength > 0.0f)
            {
                factorV = fYLength / outCenterSizeY;
                factorV = Mathf.Lerp(dataBound.GetParam(HIT_PARAM.eHP_SWING_POWER_LH_MIN), dataBound.GetParam(HIT_PARAM.eHP_SWING_POWER_LH_MAX), factorV);
            }

            // Each axis contributes its own factor times fHitPower, so the total multiplier is
            // factorH + factorV.
            float hitAddPowerH = fHitPower * factorH;
            float hitAddPowerV = fHitPower * factorV;

            // Continuing the example with LR params 0.2 to 0.6, factorH is 0.4 and factorV is 0.5.
            // With power 100, bonus 10 and ball power 20 the result is 40 + 50 + 10 − 20 = 80.
            float hitPower = hitAddPowerH + hitAddPowerV + fThrowAddPower - fBallPower;
            return hitPower;
        }

        // This is reached only when the point is outside the extended box too.
        Debug.LogError(" CalcHitPower, 칠수 없는 곳의 좌표가 들어왔음");
        return 0.0f;
    }

    /// <summary>
    /// Axis-aligned square test: returns true when the point is within half of fBoxSize of the
    /// centre on both axes, with edges included. Example: size 0.2 and offsets of (0.1, −0.05) are
    /// inside, but (0.11, 0) is not.
    /// </summary>
    public static bool CheckBoxInside(Vector2 checkPos, Vector2 boxCenterPos, float fBoxSize)
    {
        float halfBoxSize = fBoxSize * 0.5f;

        float ballYPos = checkPos.y - boxCenterPos.y;
        float fYLength = ballYPos > 0 ? ballYPos : -ballYPos;
        float ballXPos = checkPos.x - boxCenterPos.x;
        float fXLength = ballXPos > 0 ? ballXPos : -ballXPos;

        // Both axes must pass, so a point far out on one axis fails even when the other axis is
        // centred.
        if (fXLength <= halfBoxSize && fYLength <= halfBoxSize)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sizes the inner contact box from contact, as the hit methods do, and tests the point against
    /// it.
    /// </summary>
    public static bool CheckContactBoxInside(float contact, Vector2 HitPos, Vector2 centerPos)
    {
        GameConfigReader cfgReader = GlobalData.GetLevelManager().m_GameConfig;
        float fValue = (contact - 40.0f) / 60.0f;
        float fMax = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MAX);
        float fMin = cfgReader.GetData(GAME_CONFIG.eGC_CONTACTBOX_MIN);
        float fRContact = Mathf.Lerp(fMin, fMax, fValue);
        float fContactBoxSize = fRContact;

        return CheckBoxInside(HitPos, centerPos, fContactBoxSize);
    }

    /// <summary>
    /// Same test as CheckContactBoxInside, against the extended box sized between EXT_MIN and
    /// EXT_MAX.
    /// </summary>
    public static bool CheckContactBoxExtInside(float contact, Vector2 HitPos, Vector2 centerPos)
    {
        float fValue = (contact - 40.0f) / 60.0f;
        float fMax = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX);
        float fMin = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN);
        float fRContact = Mathf.Lerp(fMin, fMax, fValue);
        float fContactBoxSize = fRContact;

        return CheckBoxInside(HitPos, centerPos, fContactBoxSize);
    }

    /// <summary>
    /// Returns true when HitPos lies strictly inside the strike zone rectangle. That rectangle runs
    /// from −X width/2 to +X width/2 horizontally, and from YHEIGHT up to YHEIGHT + Y width
    /// vertically. Points on an edge count as outside, and z is ignored.
    /// </summary>
    public static bool CheckStrikeZone(GameConfigReader reader, Vector3 HitPos)
    {
        float strikeZoneXWidth = reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float strikeZoneYWidth = reader.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);

        // The X value is read again and replaced by minus half the width, the left edge. The Y
        // value becomes the zone's top edge.
        strikeZoneXWidth = reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * -0.5f;
        strikeZoneYWidth = strikeZoneYWidth + reader.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        // minRange holds the left x and the top y, while maxRange holds the right x and the bottom
        // y. The test below therefore checks y < min.y and y > max.y.
        Vector2 minRange = new Vector2(strikeZoneXWidth, strikeZoneYWidth);
        Vector2 maxRange = new Vector2(minRange.x + reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH), reader.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT));

        if (minRange.x < HitPos.x && minRange.y > HitPos.y &&
            maxRange.x > HitPos.x && maxRange.y < HitPos.y)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Decides whether the AI batter swings at its guessed spot. The chance is 50% with no strikes,
    /// 25% with one strike and 10% with two. Any other count never swings.
    /// </summary>
    public static bool BatterAI_DoGuessHitting(int iStrikeCount)
    {
        // The int overload gives 0..99, so iRand < 50 is exactly a 50 in 100 chance.
        int iRand = UnityEngine.Random.Range(0, 100);

        switch (iStrikeCount)
        {
            case 0:
                return iRand < 50;
            case 1:
                return iRand < 25;
            case 2:
                return iRand < 10;
            default:
                return false;
        }
    }

    /// <summary>
    /// Decides whether the AI batter swings. Inside the contact box it always swings. Otherwise the
    /// chance depends on the strike count, on whether the pitch is a strike, and on whether it is
    /// inside the extended box. Counts outside 0..2 never swing.
    /// </summary>
    public static bool BatterAI_DoHitting(bool bStrike, int iStrikeCount, int iBallCount, BPLAYER_BATTER_SWING_CONDITION eSwingCondition)
    {
        if (eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTBOX_IN)
        {
            return true;
        }

        // One 0..99 roll is shared by every branch below, so each threshold is a percentage.
        int iRand = UnityEngine.Random.Range(0, 100);

        switch (iStrikeCount)
        {
            // No strikes: a strike pitch gets 20% inside the extended box and 5% outside it, and
            // any ball gets 5%.
            case 0:
                if (bStrike)
                    return eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN ? (iRand < 20 ? true : false) : (iRand < 5 ? true : false);
                else
                    return iRand < 5 ? true : false;
            // One strike: a strike pitch gets 40% or 20%, and a ball gets 30% inside the extended
            // box or 7% outside it.
            case 1:
                if (bStrike)
                    return eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN ? (iRand < 40 ? true : false) : (iRand < 20 ? true : false);
                else
                    return eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN ? (iRand < 30 ? true : false) : (iRand < 7 ? true : false);
            // Two strikes: a strike pitch gets 95% or 50%, and a ball gets 50% or 15%, depending
            // on the extended box.
            case 2:
                if (bStrike)
                    return eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN ? (iRand < 95 ? true : false) : (iRand < 50 ? true : false);
                else
                    return eSwingCondition == BPLAYER_BATTER_SWING_CONDITION.eBPB_CONDITION_CONTACTEXTBOX_IN ? (iRand < 50 ? true : false) : (iRand < 15 ? true : false);
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns a swing-timing value inside a window centred midway between the configured start and
    /// end values, whose width is fRange times their span.
    /// </summary>
    public static float BatterAI_GetHitTiming(float fRange)
    {
        // fYWidth holds the START value and fYHeight holds the END value, despite their names.
        float fYWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
        float fYHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

        // Example: start 0.4, end 0.6 and fRange 0.5 give a width of 0.1 and a midpoint of 0.5, so
        // the window is 0.45..0.55. An fRange of 0 always returns the midpoint.
        float fCValue = ((fYHeight - fYWidth) * fRange);
        float fCMin = fCValue * 0.5f;
        float fCMax = fYWidth + (fYHeight - fYWidth) * 0.5f - fCMin;

        float fReturnValue = UnityEngine.Random.Range(fCMax, fCMax + fCValue);

        return fReturnValue;
    }

    /// <summary>
    /// Weighted random course from the batter report row for reportBatterID. It uses the same
    /// inclusive-range walk as BatterAI_GetPitcherCourse and falls back to eBPC_LU when nothing
    /// matches.
    /// </summary>
    public static BPLAYER_COURSE BatterAI_GetHitCourse(uint reportBatterID)
    {
        Dictionary<BPLAYER_COURSE, byte> aiCourses = new Dictionary<BPLAYER_COURSE, byte>();
        BPlayerReportBatterTBL tbl = (BPlayerReportBatterTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_REPORTBATTER_TBL);
        BPlayerReportBatter data = null;

        if (!tbl.FindFromTBL(reportBatterID, out data))
        {
            Debug.LogError("BatterAI_GetHitCourse, BPlayerReportBatterTBL ID not Exist!! ID : " + reportBatterID);
        }

        int totalAvg = 0;

        for (BPLAYER_COURSE i = BPLAYER_COURSE.eBPC_LU; i < BPLAYER_COURSE.eBPC_MAX; i++)
        {
            byte avg = data.GetCourse(i);
            aiCourses.Add(i, avg);
            totalAvg += avg;
        }

        // With all weights 0 the draw is 0, and the first course's [0, 0] range takes it.
        int randValue = UnityEngine.Random.Range(0, totalAvg);
        int prevRange = 0;
        int currRange = 0;
        int resultIndex = -1;

        foreach (KeyValuePair<BPLAYER_COURSE, byte> item in aiCourses)
        {
            BPLAYER_COURSE course = item.Key;
            currRange = prevRange + item.Value;

            if (randValue >= prevRange && randValue <= currRange)
            {
                resultIndex = (int)course;
                break;
            }

            prevRange = currRange + 1;
        }

        if (resultIndex == -1)
        {
            Debug.LogError("BatterAI_GetHitCource Result Failed!!");
            return BPLAYER_COURSE.eBPC_LU;
        }

        BPLAYER_COURSE res = (BPLAYER_COURSE)resultIndex;

        return res;
    }

    /// <summary>
    /// Snaps a guessed point to one grid cell and returns a random point inside that cell, in
    /// strike-zone coordinates. Points outside the zone snap to the nearest edge column or row.
    /// </summary>
    public static Vector2 BatterAI_GetGuessPosition(Vector3 vGuessPos)
    {
        float strikeZoneXWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float strikeZoneYWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float strikeZoneYHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        // The zone centre: x = 0, at half the height above the bottom edge. Converting the Vector3
        // to Vector2 drops its z.
        Vector2 vCenterPos = new Vector3(0f, strikeZoneYHeight + strikeZoneYWidth * 0.5f);

        float xZone = strikeZoneXWidth / 3.0f;        // 1개 존 가로크기
        float yZone = strikeZoneYWidth / 3.0f;        // 1개 존 세로크기

        //x축 결정
        float vOut = vGuessPos.x + strikeZoneXWidth * 0.5f;
        // Casting to int truncates toward zero. Example: with an X width of 0.6, a guess at x 0.05
        // gives vOut 0.35, then 0.35 / 0.2 = 1.75, which becomes column 1.
        int nZoneCountX = (int)(vOut / xZone);

        // Columns are clamped to 0..2, so a guess beyond either side still picks an edge column.
        if (nZoneCountX > 2)
        {
            nZoneCountX = 2;
        }
        else if (nZoneCountX < 0)
        {
            nZoneCountX = 0;
        }

        int nZoneCountY = 0;

        //y축 결정
        float vYOut = vGuessPos.y - vCenterPos.y;

        // Rows are decided by distance from the centre. More than half a cell above gives the top
        // row (2), more than half a cell below gives the bottom row (0), and anything nearer gives
        // the middle row. Rows therefore follow the centre band, not the cell borders at thirds.
        if (vYOut > 0)//위로 빠짐
        {
            if (vYOut > yZone * 0.5f)
            {
                nZoneCountY = 2;
            }
            else
            {
                nZoneCountY = 1;
            }
        }
        else
        {
            if (Utility.FABS(vYOut) > yZone * 0.5f)
            {
                nZoneCountY = 0;
            }
            else
            {
                nZoneCountY = 1;
            }
        }

        // The chosen cell is then filled exactly as BatterAI_GetHitPosition does for a course.
        float selectedZoneXPos = xZone * nZoneCountX;
        float selectedZoneYPos = yZone * nZoneCountY;
        float rangeXMax = selectedZoneXPos + xZone;
        float rangeYMax = selectedZoneYPos + yZone;

        Vector2 dirPos = new Vector2(UnityEngine.Random.Range(selectedZoneXPos, rangeXMax), UnityEngine.Random.Range(selectedZoneYPos, rangeYMax));

        // This moves the point into strike-zone coordinates, with x centred and y measured up from
        // the ground.
        dirPos.x -= strikeZoneXWidth / 2.0f;
        dirPos.y += strikeZoneYHeight;

        return dirPos;

    }

    /// <summary>
    /// Returns a random point inside the grid cell for selectedCourse, in strike-zone coordinates.
    /// It matches BatterAI_PitchingPosition without the control scatter and without z.
    /// </summary>
    public static Vector2 BatterAI_GetHitPosition(BPLAYER_COURSE selectedCourse)
    {
        float strikeZoneXWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float strikeZoneYWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float strikeZoneYHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        /* ZoneConv
        lu:#0  u:#1  ru:#2
        l :#3  c:#4  r :#5
        ld:#6  d:#7  rd:#8
         */
        ZONE_CONVTBL[] zoneTbl = new ZONE_CONVTBL[9] {
			new ZONE_CONVTBL() { x=0.0f, y=2.0f },
			new ZONE_CONVTBL() { x=1.0f, y=2.0f },
			new ZONE_CONVTBL() { x=2.0f, y=2.0f },
			new ZONE_CONVTBL() { x=0.0f, y=1.0f },
			new ZONE_CONVTBL() { x=1.0f, y=1.0f },
			new ZONE_CONVTBL() { x=2.0f, y=1.0f },
			new ZONE_CONVTBL() { x=0.0f, y=0.0f },
			new ZONE_CONVTBL() { x=1.0f, y=0.0f },
			new ZONE_CONVTBL() { x=2.0f, y=0.0f }
			};

        float xZone = strikeZoneXWidth / 3.0f;        // 1개 존 가로크기
        float yZone = strikeZoneYWidth / 3.0f;        // 1개 존 세로크기

        // zoneTbl maps the course to its column and row. Example: course #0 (lu) is column 0, row
        // 2, the top-left cell.
        float selectedZoneXPos = xZone * zoneTbl[(int)selectedCourse].x;
        float selectedZoneYPos = yZone * zoneTbl[(int)selectedCourse].y;
        float rangeXMax = selectedZoneXPos + xZone;
        float rangeYMax = selectedZoneYPos + yZone;

        // Both ends are included, so the point may lie on a cell border shared with a neighbouring
        // course.
        Vector2 dirPos = new Vector2(UnityEngine.Random.Range(selectedZoneXPos, rangeXMax), UnityEngine.Random.Range(selectedZoneYPos, rangeYMax));

        dirPos.x -= strikeZoneXWidth / 2.0f;
        dirPos.y += strikeZoneYHeight;

        return dirPos;
    }

    /// <summary>
    /// Rescales a hit power so that the raised maximum maps to 350, then removes up to 10%
    /// depending on how far the vertical angle is from 45 degrees.
    /// </summary>
    private static float AdJustHValue(float fLHValue, float fPower)
    {
        //팀 실력에 따른 보정값이 +20%있어서 최대값을 기존 35에서 42로 변경함
        float fMax = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_HITFORCE_MAX);
        fMax = fMax + fMax * 0.1f * 2.0f;
        // Example: a configured maximum of 35 becomes 42, so a power of 21 becomes 350 × 21 / 42 =
        // 175.
        fPower = 350.0f * fPower / fMax;

        // At 0 degrees the full 10% is removed, at 45 degrees nothing is removed, and toward 90
        // degrees the removal approaches 10% again. Angles of 90 or more keep the rescaled power
        // unchanged.
        if (fLHValue <= 45.0f)
            fPower -= (1.0f - fLHValue / 45.0f) * (fPower * 0.1f);
        else if (fLHValue > 45.0f && fLHValue < 90.0f)
        {
            float fValue = fLHValue - 45.0f;
            fPower -= fValue / 45.0f * (fPower * 0.1f);
        }

        return fPower;
    }

    /// <summary>
    /// Scales power down linearly from full at 0 degrees toward none near 90 degrees. Angles below
    /// 0, or of 90 and above, leave the power unchanged. Example: 45 degrees halves it.
    /// </summary>
    private static float AdJustHValue2(float fLHValue, float fPower)
    {
        if (fLHValue >= 0.0f && fLHValue < 90.0f)
            fPower *= 1.0f - (fLHValue / 90.0f);

        return fPower;
    }

    /// <summary>
    /// Scales power by 1 − |angle| / 180. Beyond 90 degrees either way the factor is fixed at 0.5,
    /// which matches the line's value at 90, so the curve has no jump. Example: 30 degrees gives
    /// about 0.833.
    /// </summary>
    private static float AdJustLValue(float fLHValue, float fPower)
    {
        float factor = 0.0f;
        if (Utility.FABS(fLHValue) > 90)
            factor = 0.5f;
        else
            factor = 1.0f - Utility.FABS(fLHValue) / 180.0f;

        fPower *= factor;

        return fPower;
    }

    /// <summary>
    /// Scales a hit power by its vertical angle through AdJustLValue, for positive and non-positive
    /// angles alike.
    /// </summary>
    public static float AdjustLHHitPower(float fLHValue, float fPower)
    {
        if (fLHValue > 0.0f)
            return AdJustLValue(fLHValue, fPower);

        return AdJustLValue(fLHValue, fPower);
    }

    /// <summary>
    /// Returns the ball type of the first pitch slot with a positive type, in slot order. With none
    /// it logs an error and returns its fixed fallback ID.
    /// </summary>
    public static int GetDefaultPicherPitchPos(BPlayerCardBaseInfo pData)
    {
        for (BPLAYER_PITCH pIndex = BPLAYER_PITCH.eBP_PITCH1; pIndex < BPLAYER_PITCH.eBP_MAX; ++pIndex)
        {
            int ballType = pData.GetPitcherPitchType(pIndex);
            if (ballType > 0)
                return ballType;
        }

        Debug.LogError("GetDefaultPicherPitchPos Error!!");
        return 1000000;
    }

    /// <summary>
    /// Builds a Player from a card ID and puts it in the scene. It instantiates the common player
    /// prefab, names it after the role, binds the biped linker and motion events, puts on role
    /// equipment from the uniform row, applies body scale, and loads the hit or pitch motion list
    /// for batters or pitchers. A missing uniform, parts or form row makes it return null.
    /// </summary>
    public static Player CreatePlayer(uint uniformID, uint cardID, GAME_ROLE role)
    {
        Player Player = new Player();

        //플레이어 카드 정보 하나 만들고
        BPlayerCardBaseInfo CardInfoBase = new BPlayerCardBaseInfo();
        // The card info is filled from cardID before anything reads it, because the parts ID and
        // pitcher hand come from it later.
        CardInfoBase.initialize(cardID);

        //여기에 그 데이터를 넣어준다
        Player.SetPlayerData(CardInfoBase);

        //형태 파일 파악하고
        GameObject playerObj = UnityEngine.Object.Instantiate(Resources.Load(g_PlayerPrefab)) as GameObject;
        // The role name becomes the GameObject name, which makes each player easy to find in the
        // hierarchy.
        playerObj.name = role.ToString();
        Player.SetGameObject(playerObj);
        Player.m_eGameRole = role;

        //링커에 구성 요소넣기
        BipedLinker bipedLinker = playerObj.GetComponent<BipedLinker>();
        // The linker must be initialised before equipment and scale data are applied through it.
        bipedLinker.Initialize();

        //여기에 링커를 넣어준다
        Player.SetBipedLinker(bipedLinker);

        Player.SetMotionEvent(playerObj.GetComponent<MotionEvent>());

        //장비 입히기

        /// 일단 유니폼 테이블을 읽어오고
        BplayerTeamUniformTBL TeamUniformTBL = (BplayerTeamUniformTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL);
        BPlayerTeamUniform teamUniform = null;

        if (!TeamUniformTBL.FindFromTBL(uniformID, out teamUniform))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);
            return null;
        }

        /// 그다음 각 포지션에 맡는 장비를 구성해줍니다.
        if (role == GAME_ROLE.eGR_BATTER)
        {
            // Batters get attacker equipment, catchers get catcher equipment, and every other role
            // gets defender equipment.
            Player.BuildEquip(CardInfoBase, teamUniform, PLAYER_EQUIP_TYPE.ePET_ATTACKER);
        }
        else if (role == GAME_ROLE.eGR_CATCHER)
        {
            Player.BuildEquip(CardInfoBase, teamUniform, PLAYER_EQUIP_TYPE.ePET_CATCHER);
        }
        else
        {
            Player.BuildEquip(CardInfoBase, teamUniform, PLAYER_EQUIP_TYPE.ePET_DEFENDER);
        }

        /// 장착이 끝나면 장비에 맡는 형태를 위해 링커를 손봐줍니다.
        BPlayerPartsTBL playerPartsTBL = (BPlayerPartsTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL);
        BPlayerParts playerParts = null;

        if (!playerPartsTBL.FindFromTBL(CardInfoBase.GetPartsID(), out playerParts))
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + CardInfoBase.GetPartsID());
            return null;
        }

        // A body type of 0 or less keeps the prefab's default proportions.
        if (playerParts.m_BodyType > 0)
        {
            bipedLinker.LoadScaleData(playerParts.m_BodyType);
            bipedLinker.ActiveScaleData();
        }

        // Only batters need a hit-motion list. It comes from the form-hit row named by the parts'
        // m_FormHit.
        if (role == GAME_ROLE.eGR_BATTER)
        {
            BPartsFormHitTBL partsFormHitTBL = (BPartsFormHitTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL);
            BPartsFormHit partsFormHit;

            if (!partsFormHitTBL.FindFromTBL((uint)playerParts.m_FormHit, out partsFormHit))
            {
                Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + playerParts.m_FormHit);
                return null;
            }

            Player.SetPlayerHitMotionTypeList(partsFormHit.HitmotionList);
        }

        if (role == GAME_ROLE.eGR_PITCHER)
        {
            BPartsFormPitchTBL partsFormPitchTBL = (BPartsFormPitchTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL);
            BPartsFormPitch partsFormPitch;

            // GetPitchForm resolves the throwing form and derives it from the pitcher hand when
            // the parts value is negative.
            int curFormThrow = GetPitchForm(CardInfoBase);
            if (!partsFormPitchTBL.FindFromTBL((uint)curFormThrow, out partsFormPitch))
            {
                Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + curFormThrow);
                return null;
            }

            Player.SetPlayerPitchMotionTypeList(partsFormPitch.PitchmotionList);
        }

        return Player;
    }


    /// <summary>
    /// Returns the cached defender body for the card's throwing hand: PRDefender_L for left
    /// throwers and PRDefender_R otherwise.
    /// </summary>
    public static GameObject CreateDefenderBasic(AIPlayer aiPlayer)
    {
        GameObject buildPlayerList = null;

        if (IsLeftThrow(aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand()))
            buildPlayerList = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRDefender_LHand), GameRule.g_PRDefender_LHand);
        else
            buildPlayerList = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRDefender_RHand), GameRule.g_PRDefender_RHand);

        return buildPlayerList;
    }


    /// <summary>
    /// Returns the right-hand defender body with every clip from the catcher motion object added to
    /// it. The motion object is destroyed once its clips have been copied.
    /// </summary>
    public static GameObject CreateCatcherBasic()
    {
        GameObject buildPlayerList = null;

        buildPlayerList = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRDefender_RHand), GameRule.g_PRDefender_RHand);
        GameObject MotionObj = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRCatcher), GameRule.g_PRCatcher);

        // Each clip keeps its state name, so the catcher motions can be played by the same names
        // on the body.
        foreach (AnimationState state in MotionObj.animation)
        {
            buildPlayerList.animation.AddClip(state.clip, state.name);
        }

        UnityEngine.Object.Destroy(MotionObj);

        return buildPlayerList;
    }

    /// <summary>
    /// Chooses the pitching motion resource. A parts form above 7 uses the parts' own motion file
    /// under the pitcher folder. Otherwise the pitcher hand picks one of the six hand-based files,
    /// with three-quarter sharing over-hand and any unknown hand falling back to right over-hand.
    /// </summary>
    public static string GetPitcherMotionFileName(AIPlayer aiPlayer, BPlayerParts bPartsData)
    {

        // GetPitchForm maps hands to forms 0..7, so forms above 7 are the ones with a dedicated
        // motion file.
        if (bPartsData.m_FormThrow > 7)
        {
            return g_PRPitcher + bPartsData.m_MotionFileNmae;
        }

        {
            BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();

            switch (baseInfo.GetPitcherHand())
            {
                case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
                case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:
                    return g_PRPitcher_RP_O;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
                    return g_PRPitcher_RP_S;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
                    return g_PRPitcher_RP_U;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
                case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:
                    return g_PRPitcher_LP_O;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
                    return g_PRPitcher_LP_S;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:
                    return g_PRPitcher_LP_U;
                default:
                    return g_PRPitcher_RP_O;
            }
        }

    }

    /// <summary>
    /// Same choice as the AIPlayer overload, taking the card info directly.
    /// </summary>
    public static string GetPitcherMotionFileName(BPlayerCardBaseInfo baseInfo, BPlayerParts bPartsData)
    {

        if (bPartsData.m_FormThrow > 7)
        {
            return g_PRPitcher + bPartsData.m_MotionFileNmae;
        }

        {
            switch (baseInfo.GetPitcherHand())
            {
                case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
                case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:
                    return g_PRPitcher_RP_O;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
                    return g_PRPitcher_RP_S;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
                    return g_PRPitcher_RP_U;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
                case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:
                    return g_PRPitcher_LP_O;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
                    return g_PRPitcher_LP_S;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:
                    return g_PRPitcher_LP_U;
                default:
                    return g_PRPitcher_RP_O;
            }
        }
    }

    /// <summary>
    /// Returns the hand-based motion file only when the parts form is above 7, that is, when the
    /// main motion is a dedicated file. Otherwise it returns null and there is no extra default
    /// pose to load.
    /// </summary>
    public static string GetPitcherDefaultMotionFileName(AIPlayer aiPlayer, BPlayerParts bPartsData)
    {
        if (bPartsData.m_FormThrow > 7)
        {
            BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
            switch (baseInfo.GetPitcherHand())
            {
                case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
                case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:
                    return g_PRPitcher_RP_O;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
                    return g_PRPitcher_RP_S;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
                    return g_PRPitcher_RP_U;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
                case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:
                    return g_PRPitcher_LP_O;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
                    return g_PRPitcher_LP_S;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:
                    return g_PRPitcher_LP_U;
                default:
                    return g_PRPitcher_RP_O;
            }
        }
        return null;
    }

    /// <summary>
    /// Same as the AIPlayer overload, taking the card info directly. It returns null for forms 7
    /// and below.
    /// </summary>
    public static string GetPitcherDefaultMotionFileName(BPlayerCardBaseInfo baseInfo, BPlayerParts bPartsData)
    {
        if (bPartsData.m_FormThrow > 7)
        {
            switch (baseInfo.GetPitcherHand())
            {
                case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
                case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:
                    return g_PRPitcher_RP_O;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
                    return g_PRPitcher_RP_S;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
                    return g_PRPitcher_RP_U;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
                case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:
                    return g_PRPitcher_LP_O;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
                    return g_PRPitcher_LP_S;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:
                    return g_PRPitcher_LP_U;
                default:
                    return g_PRPitcher_RP_O;
            }
        }
        return null;
    }

    /// <summary>
    /// Builds a pitcher body. It takes the defender body for the throwing hand, then adds clips
    /// from the pitch motion, from the hand-based default pose when one applies, and from the left
    /// or right default pitcher motion. A motion object that fails to load is reported to the log
    /// file and contributes no clips.
    /// </summary>
    public static GameObject CreatePitcherBasic(AIPlayer aiPlayer, BPlayerParts bPlayerParts)
    {
        GameObject buildPlayerList = null;

        BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();

        // The base body follows the card's throwing hand, just as CreateDefenderBasic does.
        if (IsLeftThrow(baseInfo.GetHand()))
            buildPlayerList = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRDefender_LHand), GameRule.g_PRDefender_LHand);
        else
            buildPlayerList = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRDefender_RHand), GameRule.g_PRDefender_RHand);



        // 구종에 따른 모션
        string str = GetPitcherMotionFileName(aiPlayer, bPlayerParts);
        // For forms above 7 this is a dedicated file; otherwise it is the hand-based file itself.
        GameObject MotionObj = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(str), str);
        // A missing motion object is written to the report log, and the loop below is then skipped.
        if (MotionObj == null)
        {
        	string desc = string.Format("CreatePitcherBasic is Null cardid = {0} pitcherstring = {1}", aiPlayer.GetCardID(), str);
        	GlobalData.GetLevelManager().ReportLogFile(desc);
        }
        
        if (MotionObj != null)
        foreach (AnimationState state in MotionObj.animation)
        {
            buildPlayerList.animation.AddClip(state.clip, state.name);
        }
        UnityEngine.Object.Destroy(MotionObj);

        // 디폴트 포즈
        str = GetPitcherDefaultMotionFileName(aiPlayer, bPlayerParts);
        // A null name means the form is 7 or below, and this step is skipped.
        if (str != null)
        {
            MotionObj = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(str), str);
            if (MotionObj == null)
	        {
	        	string desc = string.Format("CreatePitcherBasic is Null cardid = {0} pitcherstring = {1}", aiPlayer.GetCardID(), str);
	        	GlobalData.GetLevelManager().ReportLogFile(desc);
	        }
            
            if (MotionObj != null)
            foreach (AnimationState state in MotionObj.animation)
            {
                buildPlayerList.animation.AddClip(state.clip, state.name);
            }
        }
        UnityEngine.Object.Destroy(MotionObj);

        // The left or right default motion is always added last, after the form-specific clips.
        if (IsLeftThrow(baseInfo.GetHand()))
        {
            str = "AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRPitcherDefault_L);
            MotionObj = GlobalData.GetPlayerCacheManager().GetObj(str, GameRule.g_PRPitcherDefault_L);
            if (MotionObj == null)
	        {
	        	string desc = string.Format("CreatePitcherBasic is Null cardid = {0} pitcherstring = {1}", aiPlayer.GetCardID(), str);
	        	GlobalData.GetLevelManager().ReportLogFile(desc);
	        }
            
            if (MotionObj != null)
            foreach (AnimationState state in MotionObj.animation)
            {
                buildPlayerList.animation.AddClip(state.clip, state.name);
            }
        }
        else
        {
            str = "AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRPitcherDefault_R);
            MotionObj = GlobalData.GetPlayerCacheManager().GetObj(str, GameRule.g_PRPitcherDefault_R);
            if (MotionObj == null)
	        {
	        	string desc = string.Format("CreatePitcherBasic is Null cardid = {0} pitcherstring = {1}", aiPlayer.GetCardID(), str);
	        	GlobalData.GetLevelManager().ReportLogFile(desc);
	        }
            
            if (MotionObj != null)
            foreach (AnimationState state in MotionObj.animation)
            {
                buildPlayerList.animation.AddClip(state.clip, state.name);
            }
        }



        return buildPlayerList;
    }

    /// <summary>
    /// Builds a batter or runner body. It first decides whether the player bats left: a switch
    /// hitter stands opposite the pitcher's throwing hand, and otherwise only left-hitting hands
    /// bat left. Form 0 or 1 then picks a stock body. Any other form picks the body by stance and
    /// adds its style motion. Run clips are added to every body.
    /// </summary>
    public static GameObject CreateBatterBasic(AIPlayer aiPlayer, BPlayerParts bPartsData)
    {
        GameObject buildPlayerList = null;

        BPlayerCardBaseInfo baseInfo = aiPlayer.m_AIPlayerData.GetPlayerCardBaseInfo();
        bool bLeftHand = false;

        // A switch hitter bats right against a left-throwing pitcher and left against any other.
        // The pitcher is read through the player's AI manager, so that manager must already be
        // set.
        if (IsSwitchHit(baseInfo.GetHand()))
        {
            AIPlayer aiPitcher = aiPlayer.GetAIManager().GetPitcher();
            BPlayerCardBaseInfo baseInfoTemp = aiPitcher.m_AIPlayerData.GetPlayerCardBaseInfo();

            if (IsLeftThrow(baseInfoTemp.GetHand()))
            {
                bLeftHand = false;
            }
            else
            {
                bLeftHand = true;
            }
        }
        else if (IsLeftHit(baseInfo.GetHand()))
        {
            bLeftHand = true;
        }

        int nFormHit = bPartsData.m_FormHit;
        // A switch hitter batting left uses the parts' second hit form, and its hit-motion list is
        // reloaded for whichever form applies.
        if (IsSwitchHit(baseInfo.GetHand()))
        {
            if (bLeftHand == true)
            {
                nFormHit = bPartsData.m_FormHit2;
            }

            BPartsFormHitTBL partsFormHitTBL = (BPartsFormHitTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL);
            BPartsFormHit partsFormHit;

            if (!partsFormHitTBL.FindFromTBL((uint)nFormHit, out partsFormHit))
            {
                Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + bPartsData.m_FormHit);
                return null;
            }

            aiPlayer.SetPlayerHitMotionTypeList(partsFormHit.HitmotionList);
        }

        // Forms 0 and 1 choose the right-hand or left-hand stock body directly, regardless of
        // stance. Other forms use the stance-based body plus a style motion.
        switch (nFormHit)
        {
            case 0:
                buildPlayerList = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRBatter_RHand), GameRule.g_PRBatter_RHand);
                break;
            case 1:
                buildPlayerList = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRBatter_LHand), GameRule.g_PRBatter_LHand);
                break;
            default:
                {
                    if (bLeftHand)
                    {
                        buildPlayerList = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRBatter_LHand), GameRule.g_PRBatter_LHand);
                    }
                    else
                    {
                        buildPlayerList = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRBatter_RHand), GameRule.g_PRBatter_RHand);
                    }

                    // 스타일에 따른 모션
                    string str = GameRule.g_PRBatter + bPartsData.m_MotionFileNmae;
                    // The bundle name comes from the motion file's last path segment, while the
                    // resource path adds the batter folder prefix.
                    GameObject MotionObj = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(bPartsData.m_MotionFileNmae), str);

                    foreach (AnimationState state in MotionObj.animation)
                    {
                        buildPlayerList.animation.AddClip(state.clip, state.name);
                    }

                    UnityEngine.Object.Destroy(MotionObj);
                    MotionObj = null;
                }
                break;
        }

        // 뛰기
        string str1 = "AssetBundle_Player_" + Path.GetFileName(GameRule.g_PRBatter_Run);

        // Run clips are added after the style clips, so every batter body can also run bases.
        GameObject MotionObj1 = GlobalData.GetPlayerCacheManager().GetObj(str1, GameRule.g_PRBatter_Run);

        foreach (AnimationState state in MotionObj1.animation)
        {
            buildPlayerList.animation.AddClip(state.clip, state.name);
        }

        UnityEngine.Object.Destroy(MotionObj1);
        MotionObj1 = null;

        return buildPlayerList;
    }

    /// <summary>
    /// Creates the scene body for the player's AI role: fielders get the defender body, and the
    /// catcher, the pitcher and the batter or runners get their own helpers. An unknown role falls
    /// back to the common prefab and logs an error. A null body is reported and null is returned.
    /// Otherwise every skinned material's shader is replaced by the shader of a scene object with
    /// the same name.
    /// </summary>
    private static GameObject BuildPlayerBasic(AIPlayer buildPlayer, BPlayerParts bPartsData)
    {
        GameObject playerObj = null;

        // The role must already be set, since BuildAIPlayer sets it before calling here.
        AIPLAYER_ROLE role = buildPlayer.GetAIRole();
        switch (role)
        {
            case AIPLAYER_ROLE.eAPR_FBMAN:
            case AIPLAYER_ROLE.eAPR_SBMAN:
            case AIPLAYER_ROLE.eAPR_TBMAN:
            case AIPLAYER_ROLE.eAPR_SSMAN:
            case AIPLAYER_ROLE.eAPR_LFMAN:
            case AIPLAYER_ROLE.eAPR_CFMAN:
            case AIPLAYER_ROLE.eAPR_RFMAN:
                playerObj = GameRule.CreateDefenderBasic(buildPlayer);
                break;

            case AIPLAYER_ROLE.eAPR_CATCHER:
                playerObj = GameRule.CreateCatcherBasic();
                break;

            case AIPLAYER_ROLE.eAPR_PITCHER:
                playerObj = GameRule.CreatePitcherBasic(buildPlayer, bPartsData);
                break;

            case AIPLAYER_ROLE.eAPR_HITTER:
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                playerObj = GameRule.CreateBatterBasic(buildPlayer, bPartsData);
                break;
            default:
                playerObj = GlobalData.GetPlayerCacheManager().GetObj("AssetBundle_Player_" + Path.GetFileName(GameRule.g_PlayerPrefab), GameRule.g_PlayerPrefab);
                Debug.LogError(" BuildPlayerBasic Error!!");
                break;
        }

        if (playerObj == null)
        {
            string desc = string.Format("BuildPlayerBasic is Null cardid = {0} aiRole = {1}", buildPlayer.GetCardID(), role);
            GlobalData.GetLevelManager().ReportLogFile(desc);
            return null;
        }
        
        // Each material's shader name is used to find a scene GameObject of that exact name. That
        // object's UIButton renderer supplies the replacement shader.
        SkinnedMeshRenderer[] ar = playerObj.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < ar.Length; ++i)
        {
            for (int j = 0; j < ar[i].materials.Length; ++j)
            {
                string str = ar[i].materials[j].shader.name;
                // GameObject.Find searches active scene objects by name, so a shader holder that
                // is missing or inactive leaves that material's shader unchanged, with a warning.
                GameObject obj = GameObject.Find(str);
                if (obj != null)
                {
                    Shader shader = obj.GetComponent<UIButton>().renderer.sharedMaterial.shader;
                    if (shader != null)
                    {
                        ar[i].materials[j].shader = shader;
                    }
                    else
                    {
                        Debug.LogWarning("unable to find shader : " + str);
                    }
                }
                else
                {
                    Debug.LogWarning("unable to find shader obj : " + str);
                }
            }
        }

        return playerObj;
    }
    /// <summary>
    /// Works out the hit, pitch and defence form IDs for a card. All three start at 0 and stay 0 if
    /// the parts row is missing.
    /// </summary>
    private static void GetPlayerFormData(PlayerCard card, BPlayerCardBaseInfo baseInfo, out uint formHit, out uint formPitch, out uint formDef)
    {
        formHit = 0;
        formPitch = 0;
        formDef = 0;

        // 장비테이블
        BPlayerPartsTBL PartsTBL = (BPlayerPartsTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL);
        BPlayerParts tplayerParts = null;

        if (!PartsTBL.FindFromTBL(baseInfo.GetPartsID(), out tplayerParts))
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
            return;
        }

        // The defence form comes from the parts row, but a card whose defense position equals 2
        // always uses form 0.
        formDef = (uint)tplayerParts.m_FormDefence;
        if (card.GetDefensePosition() == 2)
        {
            formDef = 0;
        }

        // 스타일
        if (tplayerParts.m_FormHit > 1)
        {
            // Parts forms above 1 are used as they are. Forms 0 and 1 are derived from the hand
            // below.
            formHit = (uint)tplayerParts.m_FormHit;
        }
        else
        {
            // Right-hitting hands give form 0, and left-hitting or switch hands give form 1. A
            // hand not listed keeps 0.
            switch (baseInfo.GetHand())
            {
                case BPLAYER_HAND.eBPH_RTRH:  // 우투우타		
                case BPLAYER_HAND.eBPH_LTRH:  // 좌투우타
                    formHit = 0;
                    break;
                case BPLAYER_HAND.eBPH_RTLH:  // 우투좌타		
                case BPLAYER_HAND.eBPH_LTLH:  // 좌투좌타
                case BPLAYER_HAND.eBPH_RTBH:  // 우투양타
                case BPLAYER_HAND.eBPH_LTBH:  // 좌투양타
                    formHit = 1;
                    break;
            }
        }


        // 투구폼

        formPitch = (uint)GetPitchForm(baseInfo);
    }
    /// <summary>
    /// Returns the throwing form of the card's parts. A negative parts value is replaced by a form
    /// derived from the pitcher hand, 0..7. A missing parts row gives −1, which callers cast to
    /// uint, so their lookup is made with uint.MaxValue.
    /// </summary>
    private static int GetPitchForm(BPlayerCardBaseInfo baseInfo)
    {
        BPlayerPartsTBL PartsTBL = (BPlayerPartsTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL);
        BPlayerParts tplayerParts = null;

        if (!PartsTBL.FindFromTBL(baseInfo.GetPartsID(), out tplayerParts))
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
            return -1;
        }

        int curFormThrow = tplayerParts.m_FormThrow;

        // Mapping: right over 0, side 1, under 2; left over 3, side 4, under 5; right
        // three-quarter 6, left three-quarter 7. Any other hand leaves the negative value.
        if (curFormThrow < 0)
        {
            switch (baseInfo.GetPitcherHand())
            {
                case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
                    curFormThrow = 0;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
                    curFormThrow = 1;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
                    curFormThrow = 2;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
                    curFormThrow = 3;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
                    curFormThrow = 4;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:
                    curFormThrow = 5;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_RP_THREEQUARTER:
                    curFormThrow = 6;
                    break;
                case BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER:
                    curFormThrow = 7;
                    break;
            }
        }

        return curFormThrow;

    }

    /// <summary>
    /// Creates an AIPlayer from card data, without a scene object. It stores the base info and
    /// loads the hit, pitch and defence motion-type lists from the forms GetPlayerFormData
    /// resolves. Any missing form row returns null.
    /// </summary>
    public static AIPlayer CreateAIPlayer(uint uniformID, PlayerCard playerCard, BPlayerCardBaseInfo baseInfo)
    {
        AIPlayer AIPlayer = new AIPlayer();

        //여기에 그 데이터를 넣어준다
        AIPlayer.SetCardBaseInfo(baseInfo);

        // 폼 찾기 ( AI데이터를 다 채워준 후 폼을 찾도록 하자. )
        uint nFormHit = 0;
        uint nFormPitch = 0;
        uint nFormDef = 0;
        // The forms are resolved after the base info is stored, and they also use the card's
        // defense position.
        GetPlayerFormData(playerCard, baseInfo, out nFormHit, out nFormPitch, out nFormDef);

        BPartsFormHitTBL partsFormHitTBL = (BPartsFormHitTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL);
        BPartsFormHit partsFormHit;

        // The hit form may come from the hand fallback in GetPlayerFormData, so forms 0 and 1 must
        // exist in the form-hit table.
        if (!partsFormHitTBL.FindFromTBL((uint)nFormHit, out partsFormHit))
        {
            Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + nFormHit);
            return null;
        }

        AIPlayer.SetPlayerHitMotionTypeList(partsFormHit.HitmotionList);

        BPartsFormPitchTBL partsFormPitchTBL = (BPartsFormPitchTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL);
        BPartsFormPitch partsFormPitch;

        if (!partsFormPitchTBL.FindFromTBL((uint)nFormPitch, out partsFormPitch))
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + nFormPitch);
            return null;
        }

        AIPlayer.SetPlayerPitchMotionTypeList(partsFormPitch.PitchmotionList);

        BPartsFormDefenceTBL partsFormDefenceTBL = (BPartsFormDefenceTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL);
        BPartsFormDefence partsFormDefence;

        // The defence form is 0 for cards whose defense position is 2, so row 0 must exist in the
        // defence-form table.
        if (!partsFormDefenceTBL.FindFromTBL((uint)nFormDef, out partsFormDefence))
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + nFormDef);
            return null;
        }

        AIPlayer.SetPlayerDefenceMotionTypeList(partsFormDefence.DefencemotionList);


        return AIPlayer;
    }

    /// <summary>
    /// Same as the other overload, but without a PlayerCard. The hit and defence forms are taken
    /// from the parts row as they are, with no hand fallback and no defense-position rule. Only the
    /// pitch form goes through GetPitchForm.
    /// </summary>
    public static AIPlayer CreateAIPlayer(uint uniformID, BPlayerCardBaseInfo baseInfo)
    {
        AIPlayer AIPlayer = new AIPlayer();

        //여기에 그 데이터를 넣어준다
        AIPlayer.SetCardBaseInfo(baseInfo);

        BPlayerPartsTBL playerPartsTBL = (BPlayerPartsTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL);
        BPlayerParts playerParts = null;

        // The parts row is read here directly, because both the raw hit and defence forms come
        // from it.
        if (!playerPartsTBL.FindFromTBL(baseInfo.GetPartsID(), out playerParts))
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + baseInfo.GetPartsID());
            return null;
        }

        BPartsFormHitTBL partsFormHitTBL = (BPartsFormHitTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMHIT_TBL);
        BPartsFormHit partsFormHit;

        if (!partsFormHitTBL.FindFromTBL((uint)playerParts.m_FormHit, out partsFormHit))
        {
            Debug.LogError("BPartsFormHitTBL ID Find Error!!, ID : " + playerParts.m_FormHit);
            return null;
        }

        AIPlayer.SetPlayerHitMotionTypeList(partsFormHit.HitmotionList);

        BPartsFormPitchTBL partsFormPitchTBL = (BPartsFormPitchTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMPITCH_TBL);
        BPartsFormPitch partsFormPitch;

        // A negative throwing form is turned into a hand-based form before the lookup.
        int curFormThrow =  GetPitchForm(baseInfo);

        if (!partsFormPitchTBL.FindFromTBL((uint)curFormThrow, out partsFormPitch))
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + curFormThrow);
            return null;
        }

        AIPlayer.SetPlayerPitchMotionTypeList(partsFormPitch.PitchmotionList);

        BPartsFormDefenceTBL partsFormDefenceTBL = (BPartsFormDefenceTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_FORMDEFENCE_TBL);
        BPartsFormDefence partsFormDefence;

        if (!partsFormDefenceTBL.FindFromTBL((uint)playerParts.m_FormDefence, out partsFormDefence))
        {
            Debug.LogError("BPartsFormPitchTBL ID Find Error!!, ID : " + playerParts.m_FormDefence);
            return null;
        }

        AIPlayer.SetPlayerDefenceMotionTypeList(partsFormDefence.DefencemotionList);


        return AIPlayer;
    }

    /// <summary>
    /// Creates an umpire AIPlayer. The home judge loads prefab A and the base judges load prefab B,
    /// without caching. The body's shaders are swapped for named scene copies, the name and
    /// attribute cards are hidden, and the linker, rotator, motion events and back-link are bound.
    /// </summary>
    public static AIPlayer CreateJudgePlayer(AIPLAYER_ROLE eAIRole)
    {
        AIPlayer AIPlayer = new AIPlayer();

        AIPlayer.SetAIRole(eAIRole);

        GameObject playerObj = null;
        // Any role outside the four judge roles logs an error and leaves playerObj null.
        switch (eAIRole)
        {
            case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
                playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Judgment_A_01", GameRule.g_PlayerJudgeAPrefab, false);
                break;
            case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
            case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
            case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
                playerObj = AssetBundleManager.LoadAssetBundleDataNew("AssetBundle_Judgment_B_01", GameRule.g_PlayerJudgeBPrefab, false);
                break;
            default:
                Debug.LogError(" CreateJudgePlayer Error!! , " + eAIRole);
                break;
        }


        SkinnedMeshRenderer[] ar = playerObj.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < ar.Length; ++i)
        {
            for (int j = 0; j < ar[i].materials.Length; ++j)
            {
                string str = ar[i].materials[j].shader.name;
                GameObject obj = GameObject.Find(str);
                if (obj != null)
                {
                    // This swap reads the shader from the holder's MeshRenderer, while
                    // BuildPlayerBasic reads it through a UIButton.
                    Shader shader = obj.GetComponent<MeshRenderer>().sharedMaterial.shader;
                    if (shader != null)
                    {
                        ar[i].materials[j].shader = shader;
                    }
                    else
                    {
                        Debug.LogWarning("unable to find shader : " + str);
                    }
                }
                else
                {
                    Debug.LogWarning("unable to find shader obj : " + str);
                }
            }
        }

        AIPlayer.SetGameObject(playerObj);

        //링커에 구성 요소넣기
        BipedLinker bipedLinker = playerObj.GetComponent<BipedLinker>();
        bipedLinker.Initialize();
        bipedLinker.ActiveNameCard(false);
        bipedLinker.ActiveAttrCard(false);

        //여기에 링커를 넣어준다
        AIPlayer.SetBipedLinker(bipedLinker);

        AIPlayer.SetRotator(playerObj.GetComponent<Rotator>());
        AIPlayer.SetMotionEvent(playerObj.GetComponent<MotionEvent>());

        // LinkData keeps a reference back to the AIPlayer, so code that starts from the scene
        // object can reach the player.
        LinkData linker = playerObj.GetComponent<LinkData>();
        linker.SetAIPlayer(AIPlayer);


        return AIPlayer;
    }

    /// <summary>
    /// Builds the scene object and equipment for a role. It stops early, leaving the player partly
    /// built, if the parts or uniform row is missing or no body is built.
    /// </summary>
    public static void BuildAIPlayer(AIPlayerManager aiManager, AIPlayer aiPlayer, AIPLAYER_ROLE role, uint UniformID)
    {
        // 장비테이블
        BPlayerPartsTBL PartsTBL = (BPlayerPartsTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL);
        // Every step below depends on the parts row: the body builder, and the scale data at the
        // end.
        BPlayerParts tplayerParts = null;

        if (!PartsTBL.FindFromTBL(aiPlayer.GetCardBaseInfo().GetPartsID(), out tplayerParts))
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + aiPlayer.GetCardBaseInfo().GetPartsID());
            return;
        }

        // A hitter is cleared first so that state from the previous batter does not carry over to
        // the new one.
        if (role == AIPLAYER_ROLE.eAPR_HITTER)
        {
            aiPlayer.Clear();
        }

        // The role and manager are set before the body is built. BuildPlayerBasic dispatches on
        // the role, and CreateBatterBasic reads the pitcher through the manager.
        aiPlayer.SetAIRole(role);

        aiPlayer.SetAIManager(aiManager);

        // A null body was already reported inside BuildPlayerBasic, and the player is left without
        // a GameObject.
        GameObject playerObj = BuildPlayerBasic(aiPlayer, tplayerParts);
        if (playerObj == null)
            return;
        playerObj.name = role.ToString();

        aiPlayer.SetGameObject(playerObj);

        //링커에 구성 요소넣기
        BipedLinker bipedLinker = playerObj.GetComponent<BipedLinker>();
        // The name text is coloured by card kind, and both cards start hidden.
        bipedLinker.Initialize();
        bipedLinker.SetNameText(aiPlayer.GetCardBaseInfo().GetName(), Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)aiPlayer.GetCardBaseInfo().GetKind()));
        bipedLinker.ActiveNameCard(false);
        bipedLinker.ActiveAttrCard(false);

        //여기에 링커를 넣어준다
        aiPlayer.SetBipedLinker(bipedLinker);

        aiPlayer.SetRotator(playerObj.GetComponent<Rotator>());
        aiPlayer.SetMotionEvent(playerObj.GetComponent<MotionEvent>());

        LinkData linker = playerObj.GetComponent<LinkData>();
        linker.SetAIPlayer(aiPlayer);

        //장비 입히기

        /// 일단 유니폼 테이블을 읽어오고
        BplayerTeamUniformTBL TeamUniformTBL = (BplayerTeamUniformTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL);
        BPlayerTeamUniform teamUniform = null;

        if (!TeamUniformTBL.FindFromTBL(UniformID, out teamUniform))
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + UniformID);
            return;
        }

        /// 그다음 각 포지션에 맡는 장비를 구성해줍니다.
        if (role == AIPLAYER_ROLE.eAPR_HITTER)
        {
            // A hitter shows speed on its attribute card. Its personal equipment is switched off
            // and then on, leaving it visible.
            aiPlayer.BuildEquip(teamUniform, PLAYER_EQUIP_TYPE.ePET_ATTACKER);

            int speed = (int)aiPlayer.m_AIPlayerData.CommonSpeed(role);
            string strStat = string.Format("{0} {1}", BCommonStringTBL.GetStringG(EString.NAME_SPEED), speed);
            bipedLinker.SetAttrText(strStat);

            aiPlayer.ActivePersonalEquip(false);
            aiPlayer.ActivePersonalEquip(true);
        }
        else if (role == AIPLAYER_ROLE.eAPR_CATCHER)
        {
            aiPlayer.BuildEquip(teamUniform, PLAYER_EQUIP_TYPE.ePET_CATCHER);

            int defence = (int)aiPlayer.m_AIPlayerData.CommonDefence();
            string strStat = string.Format("{0} {1}", BCommonStringTBL.GetStringG(EString.NAME_DEFENSE), defence);
            bipedLinker.SetAttrText(strStat);
        }
        else if (role == AIPLAYER_ROLE.eAPR_1ST_RUNNER || role == AIPLAYER_ROLE.eAPR_2ST_RUNNER || role == AIPLAYER_ROLE.eAPR_3ST_RUNNER)
        {
            // Runners use attacker equipment with personal equipment off, and show speed.
            aiPlayer.BuildEquip(teamUniform, PLAYER_EQUIP_TYPE.ePET_ATTACKER);

            aiPlayer.ActivePersonalEquip(false);

            int speed = (int)aiPlayer.m_AIPlayerData.CommonSpeed(role);
            string strStat = string.Format("{0} {1}", BCommonStringTBL.GetStringG(EString.NAME_SPEED), speed);
            bipedLinker.SetAttrText(strStat);
        }
        else
        {
            // Every remaining role uses defender equipment and shows defence.
            aiPlayer.BuildEquip(teamUniform, PLAYER_EQUIP_TYPE.ePET_DEFENDER);

            int defence = (int)aiPlayer.m_AIPlayerData.CommonDefence();
            string strStat = string.Format("{0} {1}", BCommonStringTBL.GetStringG(EString.NAME_DEFENSE), defence);
            bipedLinker.SetAttrText(strStat);
        }

        // As in CreatePlayer, a body type of 0 or less keeps the default proportions.
        if (tplayerParts.m_BodyType > 0)
        {
            bipedLinker.LoadScaleData(tplayerParts.m_BodyType);
            bipedLinker.ActiveScaleData();
        }
    }

    /// <summary>
    /// Fills one entry per player with its reach distance to the ball's position at the ball's
    /// current live time, then returns the player with the smallest value. findPlayerList must be
    /// at least as long as playerList.
    /// </summary>
    public static AIPlayer FindNearestPickBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList)
    {
        BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();

        float fV = 0.0f;
        int i = 0;

        for (int index = 0; index < playerList.Length; ++index)
        {
            // The same ball position is used for every player, so the values can be compared
            // directly.
            fV = playerList[index].CalcReachDist(ballPhysics.GetPosition(ballPhysics.GetLiveTime()));

            findPlayerList[i].fTime = fV;
            findPlayerList[i].fBallReachTime = fV;
            findPlayerList[i].aiPlayer = playerList[index];
            i++;
        }

        return FindMinElement(findPlayerList).aiPlayer;
    }

    // 시간이 가장 가까운 선수 찾기
    public static AIPlayer FindPossible2MiddleCatchGroundBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer aiExPlayer)
    {
        // Among infielders other than the pitcher, the catcher and aiExPlayer, those that can make
        // a middle ground catch are packed to the front of findPlayerList. The player with the
        // smallest reported value is returned. Slots past the packed ones keep their old content,
        // and FindMinElement skips only slots whose aiPlayer is null.
        int nCount = 0;
        float fV = 0.0f;
        float fTime = 0.0f;

        for (int index = 0; index < playerList.Length; ++index)
        {
            if (playerList[index].IsInFielder() &&
                playerList[index].GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER &&
                playerList[index].GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER &&
                aiExPlayer != playerList[index])
            {
                // fV is the value that gets compared, and fTime is kept as the ball reach time.
                if (playerList[index].CheckPossibleMiddleGroundCatch(out fV, out fTime))
                {
                    findPlayerList[nCount].fTime = fV;
                    findPlayerList[nCount].fBallReachTime = fTime;
                    findPlayerList[nCount].aiPlayer = playerList[index];
                    nCount++;
                }
            }
        }

        return FindMinElement(findPlayerList).aiPlayer;
    }

    // 플레이어가 슬라이딩 하여 포구하락하는 플레이어
    public static AIPlayer FindPossible2CatchGroundBall(FindPlayerElement[] findPlayerList, AIPlayer[] playerList, AIPlayer aiExPlayer)
    {
        // Every player except aiExPlayer that passes CheckGroundCatchPossible2 is packed into
        // findPlayerList. The one with the smallest value is returned, and the direction output is
        // discarded.
        Vector3 dirPos = Vector3.zero;
        int nCount = 0;
        float fV = 0.0f;
        float fBallReachTime = 0.0f;

        for (int index = 0; index < playerList.Length; ++index)
        {
            if (aiExPlayer != playerList[index])
            {
                if (playerList[index].CheckGroundCatchPossible2(out dirPos, out fV, out fBallReachTime))
                {
                    findPlayerList[nCount].fTime = fV;
                    findPlayerList[nCount].fBallReachTime = fBallReachTime;
                    findPlayerList[nCount].aiPlayer = playerList[index];
                    nCount++;
                }
            }
        }

        return FindMinElement(findPlayerList).aiPlayer;
    }

    // 시간이 가장 가까운 선수 찾기
    public static AIPlayer FindNeareastPlayer(AIPlayer[] playerList)
    {
        // Returns the player nearest the hit ball's first landing point, counting only players
        // whose z is greater than that point's z. Only distances under 1000 count, and null is
        // returned when no one qualifies.
        float fMaxDist = 1000.0f;

        BallPhysics3 hitBall = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();
        Vector3 interSectPos = hitBall.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);	// 최초타격 착지 지점

        Vector3 calcPos = Vector3.zero;

        AIPlayer retPlayer = null;

        for (int i = 0; i < playerList.Length; ++i)
        {
            calcPos = playerList[i].GetGameObject().transform.position;

            // Only players standing beyond the landing point along z are considered.
            if (calcPos.z > interSectPos.z)
            {
                float fDist = Vector3.Distance(playerList[i].GetGameObject().transform.position, interSectPos);

                if (fMaxDist > fDist)
                {
                    fMaxDist = fDist;
                    retPlayer = playerList[i];
                }
            }

        }

        return retPlayer;
    }

    // 시간이 가장 오래걸리는 선수 찾기
    public static FindPlayerElement FindMaxElement(FindPlayerElement[] findPlayerList)
    {
        // Returns the entry with the largest fTime among entries that have a player. The scan
        // starts at 0 and uses a strict comparison, so ties keep the earlier entry, and a list
        // whose times are all 0 or less gives a null player.
        FindPlayerElement playerElement = new FindPlayerElement();
        playerElement.fTime = 0.0f;
        playerElement.aiPlayer = null;

        for (int index = 0; index < findPlayerList.Length; ++index)
        {
            if (findPlayerList[index].aiPlayer != null && playerElement.fTime < findPlayerList[index].fTime)
            {
                playerElement.fTime = findPlayerList[index].fTime;
                playerElement.aiPlayer = findPlayerList[index].aiPlayer;
            }
        }

        return playerElement;
    }

    // 시간이 가장 가까운 선수 찾기
    public static FindPlayerElement FindMinElement(FindPlayerElement[] findPlayerList)
    {
        // Returns the entry with the smallest fTime among entries that have a player. The scan
        // starts at 1e7 and uses a strict comparison, so ties keep the earlier entry, and times of
        // 1e7 or more never win. Example: times 3.2, 1.5, an empty slot and 1.5 return the second
        // entry. fBallReachTime is not copied into the result.
        FindPlayerElement playerElement = new FindPlayerElement();
        playerElement.fTime = 1e+7f;
        playerElement.aiPlayer = null;

        //선수들중에 [이동시간+선수도착] 이 짧은 선수
        for (int index = 0; index < findPlayerList.Length; ++index)
        {
            if (findPlayerList[index].aiPlayer != null && playerElement.fTime > findPlayerList[index].fTime)
            {
                playerElement.fTime = findPlayerList[index].fTime;
                playerElement.aiPlayer = findPlayerList[index].aiPlayer;
            }
        }
        return playerElement;
    }

    // 중간 포구등에서 가능한 선수 와 이지 처리 포구에서 가능한 선수을 찾아 처리
    public static void FindPossible2MiddleCatchPlayer(FindPlayerElement[] findPlayerList, FindPlayerElement[] findHPlayerList,
                                                      AIPlayer[] playerList, out AIPlayer rAIPlayer,
                                                      out AIPlayer hAIPlayer)
    {
        // Sorts fielders other than the catcher and pitcher into two lists. Players for whom a
        // middle catch is plainly possible go into findPlayerList. Players returned as nearest go
        // into findHPlayerList. The minimum of each list is returned through rAIPlayer and
        // hAIPlayer.
        float fTime = 0.0f;
        float fBallPassTime = 0.0f;
        int cIndex = 0;
        int c2Index = 0;

        // hAIPlayer is set up front because both out parameters must be assigned before the method
        // returns.
        hAIPlayer = null;

        MIDDLE_CATCH_TYPE eMiddleCatchType = MIDDLE_CATCH_TYPE.eMCT_NONE;
        for (int index = 0; index < playerList.Length; ++index)
        {
            if (playerList[index].GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER) continue;
            if (playerList[index].GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER) continue;

            eMiddleCatchType = playerList[index].CheckPossible2MiddleCatch(out fTime, out fBallPassTime);

            // A player whose type is neither of these adds nothing to either list.
            if (eMiddleCatchType == MIDDLE_CATCH_TYPE.eMCT_POSSIBLE)
            {
                //문제없이 이지처리
                findPlayerList[cIndex].fTime = fTime;
                findPlayerList[cIndex].fBallReachTime = fBallPassTime;
                findPlayerList[cIndex].aiPlayer = playerList[index];
                cIndex++;
            }
            else if (eMiddleCatchType == MIDDLE_CATCH_TYPE.eMCT_NEAREAST)
            {
                //최초 착지점 기준 가장 가까운 선수
                findHPlayerList[c2Index].fTime = fTime;
                findHPlayerList[c2Index].aiPlayer = playerList[index];
                c2Index++;
            }
        }

        //문제없이 이지처리
        FindPlayerElement findPlayerEl = FindMinElement(findPlayerList);
        // This is null when no possible entry exists in findPlayerList.
        rAIPlayer = findPlayerEl.aiPlayer;

        //최초 착지점 기준 가장 가까운 선수
        findPlayerEl = FindMinElement(findHPlayerList);
        // The nearest list stores only fTime and the player, so its fBallReachTime slots are never
        // written here.
        hAIPlayer = findPlayerEl.aiPlayer;
    }

    // 그냥 플라이 캐치가 오고 있을때 이걸 처리하러 오고 있던 선수
    public static AIPlayer FindPossible2FlyCatchPlayer(FindPlayerElement[] findPlayerList, AIPlayer[] playerList)
    {
        // Packs every player that passes CheckPossibleFlyCatch into findPlayerList, with its
        // velocity as fTime. It returns the player with the smallest velocity value.
        int index2 = 0;
        float fBallPassTime = 0.0f;
        float fVelocity = 0.0f;

        for (int index = 0; index < playerList.Length; ++index)
        {
            if (playerList[index].CheckPossibleFlyCatch(out fVelocity, out fBallPassTime))
            {
                findPlayerList[index2].fTime = fVelocity;
                findPlayerList[index2].fBallReachTime = fBallPassTime;
                findPlayerList[index2].aiPlayer = playerList[index];
                index2++;
            }
        }

        return FindMinElement(findPlayerList).aiPlayer;
    }

    /// <summary>
    /// Equipment slots shown for a catcher: body, pants, face, undershirt, shoes and both armbands.
    /// Every other slot, including values not listed, is false.
    /// </summary>
    public static bool CheckCatcherItem(ITEM_EQUIP iEquip)
    {
        switch (iEquip)
        {
            case ITEM_EQUIP.eIE_BODY:
                return true;
            case ITEM_EQUIP.eIE_PANTS:
                return true;
            case ITEM_EQUIP.eIE_FACE:
                return true;
            case ITEM_EQUIP.eIE_UNDER_SHIRTS:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_L:
                return false;
            case ITEM_EQUIP.eIE_GLOVE_R:
                return false;
            case ITEM_EQUIP.eIE_SHOSE:
                return true;
            case ITEM_EQUIP.eIE_GUARD_FOOT_L:
                return false;
            case ITEM_EQUIP.eIE_GUARD_FOOT_R:
                return false;
            case ITEM_EQUIP.eIE_CAP:
                return false;
            case ITEM_EQUIP.eIE_ARM_L:
                return false;
            case ITEM_EQUIP.eIE_ARM_R:
                return false;
            case ITEM_EQUIP.eIE_GOGGLE:
                return false;
            case ITEM_EQUIP.eIE_ARMBAND_L:
                return true;
            case ITEM_EQUIP.eIE_ARMBAND_R:
                return true;
            case ITEM_EQUIP.eIE_BAT_L:
                return false;
            case ITEM_EQUIP.eIE_BAT_R:
                return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Equipment slots shown for a batter or runner: all seventeen listed slots. A value not listed
    /// is false.
    /// </summary>
    public static bool CheckAttackerItem(ITEM_EQUIP iEquip)
    {
        switch (iEquip)
        {
            case ITEM_EQUIP.eIE_BODY:
                return true;
            case ITEM_EQUIP.eIE_PANTS:
                return true;
            case ITEM_EQUIP.eIE_FACE:
                return true;
            case ITEM_EQUIP.eIE_UNDER_SHIRTS:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_L:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_R:
                return true;
            case ITEM_EQUIP.eIE_SHOSE:
                return true;
            case ITEM_EQUIP.eIE_GUARD_FOOT_L:
                return true;
            case ITEM_EQUIP.eIE_GUARD_FOOT_R:
                return true;
            case ITEM_EQUIP.eIE_CAP:
                return true;
            case ITEM_EQUIP.eIE_ARM_L:
                return true;
            case ITEM_EQUIP.eIE_ARM_R:
                return true;
            case ITEM_EQUIP.eIE_GOGGLE:
                return true;
            case ITEM_EQUIP.eIE_ARMBAND_L:
                return true;
            case ITEM_EQUIP.eIE_ARMBAND_R:
                return true;
            case ITEM_EQUIP.eIE_BAT_L:
                return true;
            case ITEM_EQUIP.eIE_BAT_R:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Equipment slots shown for a fielder: body, pants, face, undershirt, both gloves, shoes, cap,
    /// both arms and goggles. Foot guards, armbands and bats are false.
    /// </summary>
    public static bool CheckDefenderItem(ITEM_EQUIP iEquip)
    {
        switch (iEquip)
        {
            case ITEM_EQUIP.eIE_BODY:
                return true;
            case ITEM_EQUIP.eIE_PANTS:
                return true;
            case ITEM_EQUIP.eIE_FACE:
                return true;
            case ITEM_EQUIP.eIE_UNDER_SHIRTS:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_L:
                return true;
            case ITEM_EQUIP.eIE_GLOVE_R:
                return true;
            case ITEM_EQUIP.eIE_SHOSE:
                return true;
            case ITEM_EQUIP.eIE_GUARD_FOOT_L:
                return false;
            case ITEM_EQUIP.eIE_GUARD_FOOT_R:
                return false;
            case ITEM_EQUIP.eIE_CAP:
                return true;
            case ITEM_EQUIP.eIE_ARM_L:
                return true;
            case ITEM_EQUIP.eIE_ARM_R:
                return true;
            case ITEM_EQUIP.eIE_GOGGLE:
                return true;
            case ITEM_EQUIP.eIE_ARMBAND_L:
                return false;
            case ITEM_EQUIP.eIE_ARMBAND_R:
                return false;
            case ITEM_EQUIP.eIE_BAT_L:
                return false;
            case ITEM_EQUIP.eIE_BAT_R:
                return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns the stamina tier's ball-speed loss factor, with the same tier rules as CalcPitchTime
    /// but reading the BALLSPEED values.
    /// </summary>
    private static float CalcBallSpeedApplyStrengthValue(AIPlayer aiPlayer)
    {
        float fCurStrengthRation = aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

        if (fCurStrengthRation < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
            fCurStrengthRation = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_3RD);
            return fCurStrengthRation;
        }
        else if (fCurStrengthRation < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
        {
            fCurStrengthRation = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_2ND);
            return fCurStrengthRation;
        }

        fCurStrengthRation = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_STRENGTH_1ST);
        return fCurStrengthRation;
    }

    /// <summary>
    /// Returns the ball-speed loss factor for a release grade. A value outside the four grades
    /// gives 0, meaning no loss.
    /// </summary>
    private static float CalcBallSpeedApplyReleaseTime(BPLAYER_PITCH_RELEASE pitcherRelease)
    {
        switch (pitcherRelease)
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_RELEASE_BAD);
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_RELEASE_NORMAL);
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_RELEASE_GOOD);
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLSPEED_RELEASE_PERFECT);
        }

        return 0.0f;
    }

    /// <summary>
    /// Returns the ball-quality loss factor for a release grade. A value outside the four grades
    /// gives 0.
    /// </summary>
    private static float CalcBallQualityApplyReleaseTime(BPLAYER_PITCH_RELEASE pitcherRelease)
    {
        switch (pitcherRelease)
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_BAD);
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_NORMAL);
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_GOOD);
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
                return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_RELEASE_PERFECT);
        }

        return 0.0f;
    }

    /// <summary>
    /// Stamina tier lookup for ball quality. It gives the same result as CalcPitchTime.
    /// </summary>
    private static float CalcBallQualityApplyStrengthValue(AIPlayer aiPlayer)
    {
        float fCurStrengthRation = aiPlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

        if (fCurStrengthRation < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
            fCurStrengthRation = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD);
            return fCurStrengthRation;
        }
        else if (fCurStrengthRation < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
        {
            fCurStrengthRation = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND);
            return fCurStrengthRation;
        }

        fCurStrengthRation = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST);
        return fCurStrengthRation;
    }

    // <summary>
    // 해당구종의 능력치를 뽑아준다
    // </summary>
    public static float GetBallTypeSate(AISimulationPlayer playerData, int ballTypeID)
    {
        // Finds the first pitch slot whose ball type equals ballTypeID and returns that slot's
        // pitch value. If no slot matches it returns 0, which later normalises to −2/3. Each
        // BPLAYER_STATPICTH slot is cast to BPLAYER_PITCH, so both enums must number their slots
        // alike.
        for (BPLAYER_STATPICTH iPitchingSlot = BPLAYER_STATPICTH.eBPSP_PITCH1; iPitchingSlot < BPLAYER_STATPICTH.eBPSP_PITCH_MAX; ++iPitchingSlot)
        {
            if (ballTypeID == playerData.GetPlayerCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)iPitchingSlot))
            {
                return playerData.PitcherPitchValue((BPLAYER_PITCH)iPitchingSlot);
            }
        }

        return 0.0f;
    }

    /// <summary>
    /// Same search over the card info, returning the card's stored pitch value for the matching
    /// slot.
    /// </summary>
    public static float GetBallTypeSate(BPlayerCardBaseInfo playerData, int ballTypeID)
    {
        for (BPLAYER_STATPICTH iPitchingSlot = BPLAYER_STATPICTH.eBPSP_PITCH1; iPitchingSlot < BPLAYER_STATPICTH.eBPSP_PITCH_MAX; ++iPitchingSlot)
        {
            if (ballTypeID == playerData.GetPitcherPitchType((BPLAYER_PITCH)iPitchingSlot))
            {
                return playerData.GetPitcherPitchValue((BPLAYER_PITCH)iPitchingSlot);
            }
        }

        return 0.0f;
    }

    /// <summary>
    /// Reads the turn and count of the slot that holds ballTypeID. With no matching slot both stay
    /// 0.
    /// </summary>
    public static void GetPitcherPitchTurnAndCount(AISimulationPlayer playerData, int ballTypeID, out byte turn, out byte count)
    {
        turn = 0;
        count = 0;

        // The loop does not stop on a match, so if several slots share a type, the last one's
        // values are kept.
        for (BPLAYER_STATPICTH iPitchingSlot = BPLAYER_STATPICTH.eBPSP_PITCH1; iPitchingSlot < BPLAYER_STATPICTH.eBPSP_PITCH_MAX; ++iPitchingSlot)
        {
            if (ballTypeID == playerData.GetPlayerCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)iPitchingSlot))
            {
                playerData.GetPlayerCardInfo().GetPitcherPitchTurnAndCount((BPLAYER_PITCH)iPitchingSlot, out turn, out count);
            }
        }
    }

    /// <summary>
    /// Grades a release. A lower pitch value is better: below RELEASE_DIVIDE_1ST gives PERFECT and
    /// below DIVIDE_2ND gives GOOD. Otherwise stamina above STRENGTH_DIVIDE_1ST gives NORMAL, and
    /// tired pitchers roll for BAD against a per-tier chance.
    /// </summary>
    public static BPLAYER_PITCH_RELEASE CalcPitchRelease(float fCurStrengthRate, float fPitchValue)
    {
        if (fPitchValue < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_1ST))
        {
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
        }
        else if (fPitchValue < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_2ND))
        {
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
        }

        // Stamina decides only the choice between NORMAL and BAD; the better grades depend on
        // fPitchValue alone.
        if (fCurStrengthRate > GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
        {
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
        }

        // One 0..1 roll serves both tiers. Example: a BAD chance of 0.3 makes rolls below 0.3 BAD.
        float fRand = UnityEngine.Random.Range(0.0f, 1.0f);

        // The middle tier is stamina above DIVIDE_2ND but not above DIVIDE_1ST.
        if (fCurStrengthRate > GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
        {
            if (fRand < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_NORMAL_STRENGTH2ND_BAD_PER))
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
            }
            else
            {
                return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
            }
        }

        // The lowest tier uses its own, separately configured BAD chance.
        if (fRand < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_NORMAL_STRENGTH3RD_BAD_PER))
        {
            return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
        }

        return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
    }

    // <summary>
    // 볼의 마지막 스피드를 계산한다
    // <paramref name="fPSpeed">구종요소 AISimulationPlayer의 PitcherSpeed 타입을 float 로 형변환</paramref>
    // <paramref name="fThrowPower">구종요소 AI 투구시 파워를 넘겨줌</paramref>
    // </summary>
    public static float CalcBallSpeed(AIPlayer aiPlayer, BALLDATA ballData, float fPSpeed, BPLAYER_PITCH_RELEASE pitcherRelease, out float fThrowPower)
    {
        // Returns the ball's travel time over the throw distance and sets fThrowPower. The speed
        // stat is lerped between the ball's minimum and maximum speed, and then the release and
        // stamina loss fractions of that base speed are both subtracted. A null ballData logs an
        // error and returns 0 with no throw power.
        fThrowPower = 0.0f;

        if (ballData == null)
        {
            Debug.LogError("BallData == null");
            return 0.0f;
        }

        // A speed stat of 40 gives fMinSpeed and 100 gives fMaxSpeed. Example: 70 gives the
        // midpoint.
        float fValue = (fPSpeed - 40.0f) / 60.0f;

        float fMax = ballData.fMaxSpeed;
        float fMin = ballData.fMinSpeed;
        float fLBallSpeed = Mathf.Lerp(fMin, fMax, fValue);     //40~100의 값을 통해 fMin과 fMax 사이의 값을 구해낸다.

        float factor;
        factor = CalcBallSpeedApplyReleaseTime(pitcherRelease);

        // Both losses are fractions of the same base speed. Example: base 140, a release factor of
        // 0.05 and a stamina factor of 0.1 give 140 − 7 − 14 = 119.
        float fLPassSpeed = fLBallSpeed * factor;
        factor = CalcBallSpeedApplyStrengthValue(aiPlayer);

        float fLStaminaSpeed = fLBallSpeed * factor;
        fLBallSpeed -= fLPassSpeed + fLStaminaSpeed;

        // Throw power scales with the reduced speed as a share of the configured maximum ball
        // speed. For example, a speed at half that maximum gives half of PITCHER_THROW_POWER_MAX.
        fThrowPower = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX) * fLBallSpeed / GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROWBALL_SPEED_MAX);

        float meter = 0;
        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
        // The speed is divided by a view ratio: the throw-view ratio only when the HDL scene is
        // playing as pitcher, and the hit-view ratio in every other case.
        if (gameManager.GetClassType() == (int)CLASS_TYPE.CT_HDLSceneManager)
        {
            HDLSceneManager manager = gameManager as HDLSceneManager;
            if (manager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            {
                meter = fLBallSpeed / ballData.fHitViewThrowRatio;
            }
            else
            {
                meter = fLBallSpeed / ballData.fThrowViewThrowRatio;
            }
        }
        else
        {
            meter = fLBallSpeed / ballData.fHitViewThrowRatio;
        }

        // The result is THROW_DISTANCE divided by meter/3600, so a faster ball gives a shorter
        // time.
        float fAccelerateTime = (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) / (meter / (3600f)));

        return fAccelerateTime;
    }

    /// <summary>
    /// Card-only version: it applies the NORMAL release loss and no stamina loss, then computes
    /// throw power and travel time as the AIPlayer overload does. There is no null check on
    /// ballData.
    /// </summary>
    public static float CalcBallSpeed(BALLDATA ballData, BPlayerCardBaseInfo playerData, out float fThrowPower)
    {
        float fValue = ((float)playerData.GetPitcherSpeed() - 40.0f) / 60.0f;

        float fMax = ballData.fMaxSpeed;
        float fMin = ballData.fMinSpeed;
        float fLBallSpeed = Mathf.Lerp(fMin, fMax, fValue);     //40~100의 값을 통해 fMin과 fMax 사이의 값을 구해낸다.

        float fLPassSpeed = fLBallSpeed * CalcBallSpeedApplyReleaseTime(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL);

        fLBallSpeed -= fLPassSpeed;

        fThrowPower = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX) * fLBallSpeed / GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROWBALL_SPEED_MAX);

        float meter = 0;

        MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
        if (gameManager.GetClassType() == (int)CLASS_TYPE.CT_HDLSceneManager)
        {
            HDLSceneManager manager = gameManager as HDLSceneManager;
            if (manager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            {
                meter = fLBallSpeed / ballData.fHitViewThrowRatio;
            }
            else
            {
                meter = fLBallSpeed / ballData.fThrowViewThrowRatio;
            }
        }
        else
        {
            meter = fLBallSpeed / ballData.fHitViewThrowRatio;
        }

        float fAccelerateTime = (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) / (meter / (3600f)));

        return fAccelerateTime;
    }

    /// <summary>
    /// Ball quality for a pitch: the normalised stat of the ball type minus stamina and release
    /// loss fractions of that same value. The result is not clamped. A stat of 40 gives 0, and a
    /// type the pitcher lacks gives a stat of 0, so its quality is negative.
    /// </summary>
    public static float CalcBallQuality(AIPlayer aiPlayer, AISimulationPlayer playerData, BPLAYER_PITCH_RELEASE pitcherRelease, int ballTypeID)
    {
        // Example: a stat of 85 gives 0.75. Loss factors of 0.1 and 0.05 then leave 0.75 − 0.075 −
        // 0.0375 = 0.6375.
        float fValue = (GetBallTypeSate(playerData, ballTypeID) - 40.0f) / 60.0f;
        float factor;

        factor = CalcBallQualityApplyStrengthValue(aiPlayer);
        float fLStaminaBallQuality = fValue * factor;

        factor = CalcBallQualityApplyReleaseTime(pitcherRelease);
        float fLPassBallQuality = fValue * factor;

        fValue -= fLStaminaBallQuality + fLPassBallQuality;

        return fValue;
    }

    /// <summary>
    /// Card-only quality: the normalised stat minus only the NORMAL release loss.
    /// </summary>
    public static float CalcBallQuality(BPlayerCardBaseInfo playerData, int ballTypeID)
    {
        float fValue = (GetBallTypeSate(playerData, ballTypeID) - 40.0f) / 60.0f;

        float fLPassBallQuality = fValue * CalcBallQualityApplyReleaseTime(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL);

        fValue -= fLPassBallQuality;


        return fValue;
    }

    /// <summary>
    /// Returns the strike zone's centre: x = 0 and y at the bottom edge plus half the zone's
    /// height.
    /// </summary>
    public static Vector2 GetStrikeZoneCenter()
    {
        float strikeZoneYWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float strikeZoneYHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        Vector2 vCenterPos = new Vector3(0f, strikeZoneYHeight + strikeZoneYWidth * 0.5f);

        return vCenterPos;
    }

    /// <summary>
    /// Classifies a ball's x as the centre band or one side, to choose the swing type. The centre
    /// band is ±0.525 of the zone's X width. Beyond it, the side is mirrored for left-handed
    /// batters.
    /// </summary>
    public static BALL_POS GetHutSwingType(float fX, bool bLeft)
    {
        GameConfigReader reader = GlobalData.GetLevelManager().m_GameConfig;

        float fReaderPositionX = reader.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);

        //플레이어 좌우 따라가는 영역
        fReaderPositionX *= 0.525f;

        // Example: an X width of 0.6 gives a threshold of 0.315. For a right-handed batter, x 0.4
        // gives RIGHT, x 0.1 gives CENTER and x −0.4 gives LEFT.
        if (fX > fReaderPositionX)	//Side : 몸쪽
        {
            if (bLeft)
            {
                return BALL_POS.eBP_LEFT;
            }

            return BALL_POS.eBP_RIGHT;
        }
        else if (fX > -fReaderPositionX && fX < fReaderPositionX)	//Center : 배꼽쪽
        {
            return BALL_POS.eBP_CENTER;
        }
        // A value exactly on either threshold also ends here, as the negative side.
        if (bLeft)
        {
            return BALL_POS.eBP_RIGHT;
        }

        return BALL_POS.eBP_LEFT;
    }

    /// <summary>
    /// Maps a grid column and row to catcher motion numbers 1..9. The top row runs 3, 2, 1 from
    /// left to right, the middle row 6, 5, 4 and the bottom row 9, 8, 7. An index outside 0..2
    /// gives 0, which CalcCatcherMotionType turns into ePMT_NONE.
    /// </summary>
    private static int GetCatcherMotionNo(int xIndex, int yIndex)
    {
        switch (xIndex)
        {
            case 0:
                switch (yIndex)
                {
                    case 0:
                        return 9;
                    case 1:
                        return 6;
                    case 2:
                        return 3;
                }
                break;
            case 1:
                switch (yIndex)
                {
                    case 0:
                        return 8;
                    case 1:
                        return 5;
                    case 2:
                        return 2;
                }
                break;
            case 2:
                switch (yIndex)
                {
                    case 0:
                        return 7;
                    case 1:
                        return 4;
                    case 2:
                        return 1;
                }
                break;
        }

        return 0;
    }

    /// <summary>
    /// Chooses the catcher's catch motion from where the ball arrives. It places the ball in a 3×3
    /// grid 1.4 times the zone's size, with rows and columns found as in BatterAI_GetGuessPosition,
    /// and maps the cell to one of nine catch motions.
    /// </summary>
    public static PLAYER_MOTION_TYPE CalcCatcherMotionType(Vector3 Pos)
    {
        float strikeZoneXWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float strikeZoneYWidth = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float strikeZoneYHeight = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

        Vector2 vCenterPos = new Vector3(0f, strikeZoneYHeight + strikeZoneYWidth * 0.5f);

        // The grid is enlarged only after the centre is computed, so the enlarged grid keeps the
        // real zone's centre.
        strikeZoneXWidth = strikeZoneXWidth * 1.4f;
        strikeZoneYWidth = strikeZoneYWidth * 1.4f;

        float xZone = strikeZoneXWidth / 3.0f;        // 1개 존 가로크기
        float yZone = strikeZoneYWidth / 3.0f;        // 1개 존 세로크기

        //x축 결정
        float vOut = Pos.x + strikeZoneXWidth * 0.5f;
        // Example: an X width of 0.6 becomes 0.84 with cells of 0.28. A ball at x −0.3 gives vOut
        // 0.12, so column 0.
        int nZoneCountX = (int)(vOut / xZone);

        if (nZoneCountX > 2)
        {
            nZoneCountX = 2;
        }
        else if (nZoneCountX < 0)
        {
            nZoneCountX = 0;
        }

        int nZoneCountY = 0;

        //y축 결정
        float vYOut = Pos.y - vCenterPos.y;

        // A ball more than half an enlarged cell above the centre uses the top row, and more than
        // half a cell below uses the bottom row.
        if (vYOut > 0)//위로 빠짐
        {
            if (vYOut > yZone * 0.5f)
            {
                nZoneCountY = 2;
            }
            else
            {
                nZoneCountY = 1;
            }
        }
        else
        {
            if (Utility.FABS(vYOut) > yZone * 0.5f)
            {
                nZoneCountY = 0;
            }
            else
            {
                nZoneCountY = 1;
            }
        }
        // Example: column 0, row 0 (lower left) is motion 9, ePMT_C_CATCH9_CA.
        switch (GetCatcherMotionNo(nZoneCountX, nZoneCountY))
        {
            case 1:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA;
            case 2:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA;
            case 3:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA;
            case 4:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA;
            case 5:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA;
            case 6:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA;
            case 7:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA;
            case 8:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA;
            case 9:
                return PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA;
            default:
                return PLAYER_MOTION_TYPE.ePMT_NONE;
        }
    }

    /// <summary>
    /// Lerps the release acceleration from the value set for control 40 to the value set for
    /// control 100.
    /// </summary>
    public static float GetPitchReleaseAccelValue(ushort pitcherControl)
    {
        float fMin = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_ACCEL_40);
        float fMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_ACCEL_100);

        return Mathf.Lerp(fMin, fMax, (pitcherControl - 40.0f) / 60.0f);
    }

    /// <summary>
    /// Returns the release window size, which shrinks as control rises.
    /// </summary>
    public static float GetPitchReleaseSize(ushort pitcherControl)
    {
        float fMin = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MIN);
        float fMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);
        // The bounds are reversed, so control 40 gives SIZE_MAX and control 100 gives SIZE_MIN.
        return Mathf.Lerp(fMax, fMin, (pitcherControl - 40.0f) / 60.0f);
    }

    /// <summary>
    /// Returns a random point in a square around the pitch position. Its half-size is fixed for the
    /// contact-box and extended-box cases, and lerped by contact for balls outside the extended
    /// box. Any other tracking type leaves the size at 0 and returns the pitch position itself.
    /// </summary>
    public static Vector2 GetAutoTrackingPos(float contact, Vector2 PitchPos, AUTO_TRACKING_TYPE ATType)
    {
        float ATSize = 0.0f;
        // Example: with ATSize 0.05 and a pitch at (0.1, 0.8), x is drawn from 0.05..0.15 and y
        // from 0.75..0.85.
        switch (ATType)
        {
            case AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX:
                ATSize = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_CONTACTBOX);
                break;
            case AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX:
                ATSize = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_CONTACTBOX_EXT);
                break;
            case AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX:
                {
                    GameConfigReader cfgReader = GlobalData.GetLevelManager().m_GameConfig;

                    float fValue = (contact - 40.0f) / 60.0f;

                    float fMax = cfgReader.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_OUT_MAX);
                    float fMin = cfgReader.GetData(GAME_CONFIG.eGC_AUTOTRACKING_RANGE_OUT_MIN);

                    ATSize = Mathf.Lerp(fMin, fMax, fValue);
                }
                break;
        }

        Vector2 vPos = Vector2.zero;

        vPos.x = UnityEngine.Random.Range((PitchPos.x - ATSize), (PitchPos.x + ATSize));
        vPos.y = UnityEngine.Random.Range((PitchPos.y - ATSize), (PitchPos.y + ATSize));

        return vPos;
    }

    /// <summary>
    /// Lerps the auto-tracking move speed between its MIN and MAX settings by contact.
    /// </summary>
    public static float GetAutoTrackingSpeed(float contact)
    {
        GameConfigReader cfgReader = GlobalData.GetLevelManager().m_GameConfig;
        float fValue = (contact - 40.0f) / 60.0f;
        float fMax = cfgReader.GetData(GAME_CONFIG.eGC_AUTOTRACKING_MOVESPEED_MAX);
        float fMin = cfgReader.GetData(GAME_CONFIG.eGC_AUTOTRACKING_MOVESPEED_MIN);

        return Mathf.Lerp(fMin, fMax, fValue);
    }

    /// <summary>
    /// True for the three left-throwing hands: left-left, left-right and left-both.
    /// </summary>
    public static bool IsLeftThrow(BPLAYER_HAND bHand)
    {
        if (bHand == BPLAYER_HAND.eBPH_LTLH || bHand == BPLAYER_HAND.eBPH_LTRH || bHand == BPLAYER_HAND.eBPH_LTBH)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True only for the two hands that bat left-only. Switch hitters are excluded and are handled
    /// by IsSwitchHit.
    /// </summary>
    public static bool IsLeftHit(BPLAYER_HAND bHand)
    {
        if (bHand == BPLAYER_HAND.eBPH_LTLH || bHand == BPLAYER_HAND.eBPH_RTLH)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True for the two hands that bat both sides, whichever arm they throw with.
    /// </summary>
    public static bool IsSwitchHit(BPLAYER_HAND bHand)
    {
        if (bHand == BPLAYER_HAND.eBPH_LTBH || bHand == BPLAYER_HAND.eBPH_RTBH)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns a stat value from a uniform. For my team it scans the equipped items; for an
    /// opponent it uses the opponent uniform ID in network battle mode only. Every other case, a
    /// team ID of 0, and an item missing from the table give 0.
    /// </summary>
    public static uint GetUniformItemStat(uint teamID, ItemStat.E_STAT_CATEGORY statCategory, bool bMyTeam)
    {
        if (teamID <= 0)
        {
            return 0;
        }

        BItemTBL itemTBL = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);

        if (bMyTeam)
        {
            bool bHome = false;
            if (GlobalData.IsMyHomeGround() && bMyTeam)
            {
                bHome = true;
            }

            List<InvenData> list = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);

            // Equipped items are checked in list order. A uniform without the requested stat does
            // not end the search, so a later uniform can still supply it.
            foreach (InvenData tData in list)
            {
                ItemInfo iInfo = null;

                if (!itemTBL.FindFromTBL((uint)tData.ItemUID, out iInfo))
                {
                    Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + (uint)tData.ItemUID);
                    return 0;
                }

                // An item is a uniform only when both its category and its effect category say so.
                if (iInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM &&
                    iInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
                {
                    if (bHome == false)//원정경기
                    {
                        // Only the first three stat slots of the item are searched, and the first
                        // one matching the category wins.
                        for (int i = 0; i < 3; i++)
                        {
                            if (iInfo.arrStat[i].StatCategory == statCategory)
                            {
                                return (uint)iInfo.arrStat[i].StatValue;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (iInfo.arrStat[i].StatCategory == statCategory)
                            {
                                return (uint)iInfo.arrStat[i].StatValue;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Outside network battle mode an opponent's uniform contributes nothing.
            if (GlobalData.g_bNetworkBattleMode)
            {
                if (GlobalData.g_OpponentUniformItemID == 0)
                {
                    return 0;
                }

                ItemInfo iInfo = null;

                if (!itemTBL.FindFromTBL(GlobalData.g_OpponentUniformItemID, out iInfo))
                {
                    Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + (uint)GlobalData.g_OpponentUniformItemID);
                    return 0;
                }

                if (iInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM &&
                    iInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (iInfo.arrStat[i].StatCategory == statCategory)
                        {
                            return (uint)iInfo.arrStat[i].StatValue;
                        }
                    }
                }
            }
        }

        return 0;
    }
    /// <summary>
    /// Returns the uniform ID to wear. The first equipped uniform item wins, and away games use its
    /// effect value plus one. With none equipped, the team table's home or away uniform is used,
    /// and a missing team row gives 0.
    /// </summary>
    public static uint GetUniformID(bool bHome)
    {
        //장착한 유니폼이 있으면 ID를 얻어오자.
        List<InvenData> list = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);

        BItemTBL itemTBL = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);

        // A single equipped item missing from the item table ends the call with 0, even if a
        // uniform follows it in the list.
        foreach (InvenData data in list)
        {
            ItemInfo info = null;

            if (!itemTBL.FindFromTBL((uint)data.ItemUID, out info))
            {
                Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + (uint)data.ItemUID);
                return 0;
            }

            if (info.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM &&
                info.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
            {
                if (bHome == false)//원정경기
                    return info.EffectValue + 1; //어웨이는 즉 1이 더해진상태
                else
                    return info.EffectValue;
            }
        }


        //팀에 정의된것을 읽어오자
        BTeamTBL TeamTeamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam teamData = null;

        if (!TeamTeamTBL.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out teamData))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
            return 0;
        }

        // Team rows store separate home and away uniform IDs, so no +1 is applied on this path.
        return bHome ? teamData.m_HomeUniform : teamData.m_AwayUniform;
    }

    /// <summary>
    /// True for the four statuses in which a fielder is chasing the ball.
    /// </summary>
    public static bool IsBallTrace(AI_STATUS aiStatus)
    {
        if (aiStatus == AI_STATUS.eAS_FLY_TRACE || aiStatus == AI_STATUS.eAS_MIDDLE_TRACE || aiStatus == AI_STATUS.eAS_GROUND_TRACE || aiStatus == AI_STATUS.eAS_FOLLOW_TRACE)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True for the six AI_STATUS2 chase statuses, including the three fly variants.
    /// </summary>
    public static bool IsBallTrace(AI_STATUS2 aiStatus)
    {
        if (aiStatus == AI_STATUS2.eAS2_FLY_OVER_TRACE || aiStatus == AI_STATUS2.eAS2_FLY_MIDDLE_TRACE || aiStatus == AI_STATUS2.eAS2_FLY_UNDER_TRACE ||
            aiStatus == AI_STATUS2.eAS2_GROUND_TRACE || aiStatus == AI_STATUS2.eAS2_MIDDLE_TRACE || aiStatus == AI_STATUS2.eAS2_FOLLOW_TRACE)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True for roles tied to one of the four bases, including home.
    /// </summary>
    public static bool IsBasePlayer(AIBASE_PLAYER_ROLE aiBaseRole)
    {
        if (aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE ||
            aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_2STBASE ||
            aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_3STBASE ||
            aiBaseRole == AIBASE_PLAYER_ROLE.eABPR_HOME)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true for a foul ball. A ball that clears the fence on its first impact is fair.
    /// Otherwise a boundary point is taken at the first impact, or at 27.432 units (90 × 12 ×
    /// 0.0254) along the ball's path when it lands short of that distance. The ball is fair when
    /// that point is inside the ±45° wedge and the vertical angle lies strictly between −45 and 90
    /// degrees.
    /// </summary>
    public static bool CheckFoulBall()
    {
        float fLHDegreeValue = GlobalData.GetBallPhysic().GetLHDegree();

        BallBounceItem2 bounceItem = GlobalData.GetBallPhysic().GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
        Vector3 vImpactPos = bounceItem.GetImpactPos();
        BALL_PHYSICS_STATUS bbStatus = BALL_PHYSICS_STATUS.eBPS_NONE;

        // Any other over-fence status continues to the wedge test below.
        if (GlobalData.GetBallPhysic().IsOverFence(out bbStatus))
        {
            if (bbStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
            {
                return false;
            }
        }

        Vector3 vBoundaryPos = Vector3.zero;

        float fFloorPeake = 90.0f * 12.0f * 0.0254f;
        float fT = Vector3.Distance(Vector3.zero, vImpactPos);
        // A short landing is pushed outward along the line from the bounce's start position
        // through the impact, to that distance from the start, so infield rollers are judged
        // farther out.
        if (fT < fFloorPeake)
        {
            vBoundaryPos = vImpactPos - bounceItem.m_v3StartPos;
            vBoundaryPos.Normalize();
            vBoundaryPos *= fFloorPeake;
            vBoundaryPos += bounceItem.m_v3StartPos;
        }
        else
        {
            vBoundaryPos = vImpactPos;
        }

        // |x| < z holds only between the lines x = z and x = −z on the positive-z side. A point
        // exactly on a line is foul.
        if (Utility.FABS(vBoundaryPos.x) < vBoundaryPos.z && fLHDegreeValue > -45.0f && fLHDegreeValue < 90.0f)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Picks a random card from the players matching every non-zero filter: year, team and
    /// position. A position below 100 must equal the main position, and 100..104 are group filters.
    /// Returns null when nothing matches.
    /// </summary>
    public static BPlayerCard FilterPlayerCard(Dictionary<BPlayerCard, BPlayer> dicPlayerData, ushort usYear, ushort usTeam, ushort usPosition)
    {
        List<BPlayerCard> listPlayerCard = new List<BPlayerCard>();

        foreach (KeyValuePair<BPlayerCard, BPlayer> player in dicPlayerData)
        {
            //필터

            bool bJoinFilter = false;

            // 년도
            if (usYear != 0)
            {
                // Failing any active filter skips the player through continue, so only cards that
                // pass every filter reach the add at the end.
                if (player.Value.m_Year == usYear)
                {
                    bJoinFilter = true;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                bJoinFilter = true;
            }


            // The team filter compares only the low byte of usTeam with the player's team number.
            if (usTeam != 0)
            {
                if (player.Value.m_TeamNo == (byte)usTeam)
                {
                    bJoinFilter = true;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                bJoinFilter = true;
            }

            if (usPosition != 0)
            {
                // Position values of 100 and above are group filters. A value that is at least 100
                // but not one of the five cases rejects no one.
                if (usPosition >= 100)// 폼 체크
                {
                    switch (usPosition)
                    {
                        // Group 100 accepts the catcher, the four infield positions, the infield
                        // entry and the three outfield positions; a pitcher main position is not
                        // in the list.
                        case 100://수비
                            {
                                ushort[] usEnableFilter = new ushort[] { 
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_CATCHER,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_FIRSTBASE,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_SECONDBASE,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_THIRDBASE,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_SHORTSTOP,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_INFIELD,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_LEFTFIELD,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_CENTERFIELD,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_RIGHTFIELD
                                };

                                bool bInEnableFilter = false;

                                foreach (ushort oneFilter in usEnableFilter)
                                {
                                    if (oneFilter == (ushort)player.Value.m_MainPosition)
                                    {
                                        bInEnableFilter = true;
                                        break;
                                    }
                                }

                                if (bInEnableFilter)
                                {
                                    bJoinFilter = true;
                                }
                                else
                                {
                                    continue;
                                }

                            }
                            break;
                        // Group 101 accepts the catcher plus the infield positions.
                        case 101://수비
                            {
                                ushort[] usEnableFilter = new ushort[] { 
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_CATCHER,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_FIRSTBASE,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_SECONDBASE,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_THIRDBASE,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_SHORTSTOP,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_INFIELD
                                };

                                bool bInEnableFilter = false;

                                foreach (ushort oneFilter in usEnableFilter)
                                {
                                    if (oneFilter == (ushort)player.Value.m_MainPosition)
                                    {
                                        bInEnableFilter = true;
                                        break;
                                    }
                                }

                                if (bInEnableFilter)
                                {
                                    bJoinFilter = true;
                                }
                                else
                                {
                                    continue;
                                }

                            }
                            break;
                        // Group 102 accepts the catcher plus the three outfield positions.
                        case 102://수비
                            {
                                ushort[] usEnableFilter = new ushort[] { 
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_CATCHER,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_LEFTFIELD,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_CENTERFIELD,
                                    (ushort)BPLAYER_DEF_POSITION.eBPDP_RIGHTFIELD
                                };

                                bool bInEnableFilter = false;

                                foreach (ushort oneFilter in usEnableFilter)
                                {
                                    if (oneFilter == (ushort)player.Value.m_MainPosition)
                                    {
                                        bInEnableFilter = true;
                                        break;
                                    }
                                }

                                if (bInEnableFilter)
                                {
                                    bJoinFilter = true;
                                }
                                else
                                {
                                    continue;
                                }

                            }
                            break;
                        // Group 103 requires a main position of pitcher with the sub position
                        // eBPP_SPITCHER.
                        case 103:// 선발
                            {
                                if (player.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER &&
                                    player.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_SPITCHER)
                                {
                                    bJoinFilter = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            break;
                        // Group 104 requires a main position of pitcher with the sub position
                        // eBPP_RPITCHER or eBPP_LRPITCHER.
                        case 104:// 구원
                            {
                                if ((player.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER &&
                                    player.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_RPITCHER) ||
                                    (player.Value.m_MainPosition == BPLAYER_DEF_POSITION.eBPDP_PITCHER &&
                                    player.Value.m_SubPosition == BPLAYER_SUB_POSITION.eBPP_LRPITCHER))
                                {
                                    bJoinFilter = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            break;
                    }

                }
                else
                {
                    // Below 100 the value is compared with the main position's numeric value.
                    if ((ushort)player.Value.m_MainPosition == usPosition)
                    {
                        bJoinFilter = true;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                bJoinFilter = true;
            }

            if (bJoinFilter)
            {
                listPlayerCard.Add(player.Key);
            }
        }

        // One match is returned directly, and several matches are picked at random.
        if (listPlayerCard.Count == 0)
            return null;
        else if (listPlayerCard.Count == 1)
            return listPlayerCard[0];
        else
            return listPlayerCard[(int)UnityEngine.Random.Range(0.0f, (float)listPlayerCard.Count)];
    }

    /// <summary>
    /// Combines a stat from base, added points, an item percentage and a condition rate, then
    /// truncates and clamps it to 40..100. Example: base 60, add 10 and item 15 give 70 + 10 = 80
    /// (1050 / 100 truncates to 10); a rate of 0.75 gives 60.
    /// </summary>
    public static float CalcStat(int nBase, int nAdd, int nItemStat, int nCondition)
    {
        int total = nBase + nAdd;
        // Integer division drops any fraction of the item bonus before it is added.
        int item = (total * nItemStat) / 100;
        float result = total + item;

        float rate = 0;
        // Each condition reads its rate from the config. eBPCS_MAX uses exactly 1, and any other
        // value leaves the rate at 0, which the floor then raises to 40.
        switch ((BPLAYER_CONDITION_STATE)nCondition)
        {
            case BPLAYER_CONDITION_STATE.eBPCS_WORST:
                rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_WORST);
                break;
            case BPLAYER_CONDITION_STATE.eBPCS_BAD:
                rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BAD);
                break;
            case BPLAYER_CONDITION_STATE.eBPCS_NORMAL:
                rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_NORMAL);
                break;
            case BPLAYER_CONDITION_STATE.eBPCS_GOOD:
                rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_GOOD);
                break;
            case BPLAYER_CONDITION_STATE.eBPCS_BEST:
                rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BEST);
                break;
            case BPLAYER_CONDITION_STATE.eBPCS_MAX:
                rate = 1.0f;
                break;
        }

        // Truncating to an integer happens before the clamp, so results are whole numbers.
        result = (int)(result * rate);

        if (result > 100.0f)
        {
            result = 100.0f;
        }

        if (result < 40.0f)
        {
            result = 40.0f;
        }

        return result;
    }

    /// <summary>
    /// Scales a batter stat by the stamina tier's rate. Tiers start at 0.81, 0.61, 0.41 and 0.21
    /// and include their lower bound; below 0.21 the fifth rate applies. The result has a floor of
    /// 40 and no cap.
    /// </summary>
    public static float CalcBatterStaminaStat(float stat, float stamina)
    {
        float rate = 0.0f;

        if (stamina >= 0.81f)
        {
            rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_1ST);
        }
        else if (stamina >= 0.61f)
        {
            rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_2ND);
        }
        else if (stamina >= 0.41f)
        {
            rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_3RD);
        }
        else if (stamina >= 0.21f)
        {
            rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_4TH);
        }
        else
        {
            rate = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STRENGTH_EFFECT_5TH);
        }

        // Example: stat 80 and a tier rate of 0.9 give 72. A result of 36 would be raised to 40.
        float result = (stat * rate);

        if (result < 40.0f)
        {
            result = 40.0f;
        }

        return result;
    }

    /// <summary>
    /// 구종정보 시작위치 Offset 값 획득
    /// </summary>
    public static Vector2 GetPitchStartPosValue(int ballID, float ballPitchValue)
    {
        // Returns zero when the pitch row is missing, so callers then get no start offset.
        Vector2 offSet = Vector2.zero;
        BPlayerStatePitcherPitchTBL TBL = (BPlayerStatePitcherPitchTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL);
        BPlayerStatePitcherPitch data = null;

        // The ball ID selects the row that holds the start offsets for pitch stats 40 and 100.
        if (!TBL.FindFromTBL((uint)ballID, out data))
        {
            Debug.LogError("GetPitchStartPosValue, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + ballID);
            return offSet;
        }
        
        // Example: a pitch value of 70 gives the midpoint of the X40 and X100 offsets, and
        // likewise for Y. Values outside 40..100 clamp to the ends.
        offSet.x = Mathf.Lerp(data.m_PitchStartX40, data.m_PitchStartX100, (ballPitchValue - 40.0f) / 60.0f);
        offSet.y = Mathf.Lerp(data.m_PitchStartY40, data.m_PitchStartY100, (ballPitchValue - 40.0f) / 60.0f);

        return offSet;
    }
}
