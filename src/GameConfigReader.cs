/*
 * Loads a flat list of game tuning numbers and serves them by GAME_CONFIG member. LoadData splits
 * a text asset from the asset bundle on commas and parses each token into m_ConfigData. GetData
 * uses the member's ordinal as the index into that array, so Initialize must succeed before any
 * GetData call.
 */
using UnityEngine;

/// <summary>
/// Member order is the file's token order: PITCH_COUNT_OPEN has ordinal 6 and reads the seventh
/// number. Inserting or removing a member shifts every later lookup, so the table and the enum must
/// change together.
/// </summary>
public enum GAME_CONFIG
{
    PANIC_STATE_NUMBER,
    PANIC_SPEED_TIME,
    PANIC_ACTIVE_POINT,
    PANIC_JOY_POINT,
    PANIC_SPEED_UP,
    PANIC_SPEED_DOWN,

    PITCH_COUNT_OPEN,
    PITCH_COUNT_MALR,
    PITCH_COUNT_TOPR,
    PITCH_COUNT_FATG,
    PITCH_COUNT_RATE,

    PITCH_CONTP_DEC,

    PITCH_FATG_MIN,
    PITCH_FATG_MID,
    PITCH_FATG_MAX,

    PITCH_FATG_LIMIT_TIME,

    PITCH_FATG_PERCENT,

    STAMINA_HITTERS,
    STAMINA_PITCHERS,

    LUD_RATE_MIN,
    LUD_RATE_MID,
    LUD_RATE_MAX,
    LUD_RATE,

    OVERALL_D_GRADE,
    OVERALL_C_GRADE,
    OVERALL_B_GRADE,
    OVERALL_A_GRADE,
    OVERALL_S_GRADE,
    OVERALL_GRADE_MAX,

    PLAY_EXP_VALUE_WIN,
    PLAY_EXP_VALUE_LOSE,
    PLAY_EXP_VALUE_DRAW,
    EXP_SIGN,
    EXP_RANK_END_SEASON,
    EXP_LEVEL_UP_DIV,
    EXP_DIFF,
    VALUE_RECOVER_ONETIME,
    VALUE_PERIOD_PLAY,
    VALUE_PERIOD_NOT_PLAY,
    VALUE_LIMIT_RECOVERY,
    VALUE_INNING_RECOVERY,
    VALUE_EOG_LIMIT_TIME,
    VALUE_EOG_PERCENT,
    STAMINA_LOW_PERCENT,
    STAMINA_MID_PERCENT,
    STAMINA_MIN_VALUE,
    STAMINA_MAX_VALUE,

    DEFENCE_MIN_VALUE,
    DEFENCE_MAX_VALUE,

    VALUE_SPECIAL_INNING,
    VALUE_SPECIAL_RATE,

    VALUE_BRING_WHEN_GOLDEN,
    VALUE_BRING_WHEN_RUNNING,
    VALUE_STEAL_RUNNER_DIPEN,
    VALUE_STEAL_RUNNER_OPEN,

    RAND_ADD_OPEN,
    RAND_ADD_DIPEN,

    CURSOR_VX,
    CURSOR_VY,

    CATCH_RATE,
    SENSITIVE,
    CATCH_UNIFORM,
    CATCH_POSITION,

    THROW_RATE,
    KEEP_RANGE,
    AREA_POS,
    SPEED_RANGE,
    WEIGHT_OFFSET,

    DIST_KEEP,
    DIST_CATCH,
    MISS,
    LEFT_JUMP,
    RIGHT_JUMP,

    VALUE_NEAR,
    GET_ROLLING,
    DUAL_PLAY,
    VALUE_FAR,
    VALUE_AIR,

    LIMIT_Z_RAND,
    LIMIT_SPEED_BALL,
    LIMIT_KEEP_TIME,
    EFFECTIVE_DIST,
    GROUP_RUN,

    FLAG_ALERT_INIT,
    REAL_CATCH_OTHER,
    REAL_ALERT,
    REAL_KEEP_TIME,

    PUT_OUT,
    ASSIST,

    JUST_MISS_VALUE,

    DECAY_CONSTITUTION,
    DECAY_MALFITNESS,
    DECAY_LEGACE,

    MAX_UPDATE_PLAYER,
    MIDDLE_UPDATE_PLAYER,
    MIN_UPDATE_PLAYER,

    MY_DIV_HIT,
    OTHER_DIV_HIT,

    MY_DIV_JOY,
    OTHER_DIV_LCK,

    BONUS_PERCENT,

    FIELDER_NORMAL,
    FIELDER_JOY,

    PITCHER_NORMAL,
    PITCHER_JOY,

    CLUTCH_MIN_RATE,
    CLUTCH_MID_RATE,
    CLUTCH_MAX_RATE,

    FIELD_POSITION_0,
    FIELD_POSITION_1,
    FIELD_POSITION_2,
    FIELD_POSITION_3,
    FIELD_POSITION_4,

    FIELD_POSITION_5,
    FIELD_POSITION_6,
    FIELD_POSITION_7,
    FIELD_POSITION_8,
    FIELD_POSITION_9,

    FIELD_POSITION_10,

    eGC_AUTOTRACKING_MOVESPEED_MAX,
    eGC_AUTOTRACKING_MOVESPEED_MIN,
    eGC_AUTOTRACKING_RANGE_CONTACTBOX,
    eGC_AUTOTRACKING_RANGE_CONTACTBOX_EXT,
    eGC_AUTOTRACKING_RANGE_OUT_MAX,
    eGC_AUTOTRACKING_RANGE_OUT_MIN,
    eGC_BALL_QUALITY_FORCE_MAX,
    eGC_BALL_QUALITY_FORCE_MIN,
    eGC_BATTER_HIT_ADD_POWER,
    eGC_BATTER_HIT_POWER_MAX,
    eGC_BATTER_HIT_POWER_MIN,
    eGC_BUNT_POWER_CALC,
    eGC_CONDITION_EFFECT_BAD,
    eGC_CONDITION_EFFECT_BEST,
    eGC_CONDITION_EFFECT_GOOD,
    eGC_CONDITION_EFFECT_NORMAL,
    eGC_CONDITION_EFFECT_WORST,
    eGC_CONTACTBOX_EXT_MAX,
    eGC_CONTACTBOX_EXT_MIN,
    eGC_CONTACTBOX_MAX,
    eGC_CONTACTBOX_MIN,
    eGC_HITFORCE_MAX,
    eGC_HIT_GUAGE_LENGTH,
    eGC_PITCHER_THROW_POWER_MAX,
    eGC_PITCHING_EXT_SIZEX,
    eGC_PITCHING_EXT_SIZEY,
    eGC_PREDICTBOX_MAX,
    eGC_PREDICTBOX_MIN,
    eGC_STRENGTH_EFFECT_1ST,
    eGC_STRENGTH_EFFECT_2ND,
    eGC_STRENGTH_EFFECT_3RD,
    eGC_STRENGTH_EFFECT_4TH,
    eGC_STRENGTH_EFFECT_5TH,
    eGC_SZONE_END_PERONE,
    eGC_SZONE_GUAGE_RIGHTDEGREE,
    eGC_SZONE_START_PERONE,
    eGC_SZONE_XWIDTH,
    eGC_SZONE_YHEIGHT,
    eGC_SZONE_YWIDTH,
    eGC_THROWBALL_SPEED_MAX,
    eGC_THROW_DISTANCE,

} // GAME_CONFIG


public class GameConfigReader
{
    /// <summary>
    /// Null until LoadData runs; its length is the number of tokens in the file, not the size of
    /// the enum.
    /// </summary>
    float[] m_ConfigData;

    public GameConfigReader()
    {

    }

    ~GameConfigReader()
    {
        m_ConfigData = null;
    }

    public bool Initialize()
    {
        return LoadData();
    }

    /// <summary>
    /// Throws NullReferenceException before a load, and IndexOutOfRangeException for members past
    /// the end of a shorter file.
    /// </summary>
    public float GetData(GAME_CONFIG configValue)
    {
        return m_ConfigData[(int)configValue];
    }

    public bool LoadData()
    {
        // The as-cast yields null both when the asset is missing and when it is not a TextAsset;
        // either case takes the false return.
        TextAsset tBD_ConfigData = (AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/GameConfig") as TextAsset);

        if (tBD_ConfigData == null)
        {
            Debug.Log("GameConfig Data Load Failed!!");
            return false;
        }

        // Only commas separate values, so line breaks stay inside tokens. The default style of
        // float.Parse skips surrounding whitespace, which lets the file span several lines. An
        // empty token, such as one after a trailing comma, throws FormatException.
        string[] tokens = tBD_ConfigData.text.Split(new char[] { ',' });
        // The array is replaced before parsing, so an exception partway through leaves it partly
        // filled, with the later entries at 0.
        m_ConfigData = new float[tokens.Length];

        for (int i = 0; i < tokens.Length; i++)
        {
            // Parsed with the invariant culture so values such as 0.5 read the same under any
            // locale.
            m_ConfigData[i] = float.Parse(tokens[i], System.Globalization.CultureInfo.InvariantCulture);
        }



        return true;
    }

} // class GameConfigReader
