/*
 * Loads a flat list of game rule numbers and serves them by GAME_RULEDATA member. LoadData splits
 * the GameRule text asset on commas and parses every token into m_RuleData. GetData indexes that
 * array by the member's ordinal, so Initialize has to succeed before GetData is used.
 */
using UnityEngine;


/// <summary>
/// Ordinals map to token positions: SPEED_0 through SPEED_3 are 0 to 3, STAMINA_0 through STAMINA_3
/// are 4 to 7, and ATTACK is 8, the ninth number. BODY_CLUTCH_MIN/MID/MAX and
/// BODYCLUTCH_MIN/MID/MAX are separate members with their own ordinals, so they read different
/// tokens. A new member goes at the position where its value sits in the file.
/// </summary>
public enum GAME_RULEDATA
{
    SPEED_0,
    SPEED_1,
    SPEED_2,
    SPEED_3,
    STAMINA_0,
    STAMINA_1,
    STAMINA_2,
    STAMINA_3,
    ATTACK,
    BROKEN,
    MALFITNESS,
    CONDITION,
    CONTROL,
    MENTAL,
    PERSONALITY_0,
    PERSONALITY_1,
    BODYCLUTCH,
    SPEEDDIFFER,
    BROKEN_BONUS_DEFENSE,
    MALFITNESS_ADD_DEFENSE_0,
    MALFITNESS_ADD_DEFENSE_1,
    CONDITION_BONUS_DEFENSE,
    MENTAL_BONUS_DEFENSE,
    BROKEN_BONUS_OFFENSE,
    MALFITNESS_ADD_OFFENSE_0,
    MALFITNESS_ADD_OFFENSE_1,
    CONDITION_BONUS_OFFENSE,
    MENTAL_BONUS_OFFENSE,
    BONUS_DIV_0,
    BONUS_DIV_1,
    BONUS_DIV_2,
    SENSITIVE,
    UNIFORM,
    POSITION,
    WEIGHT,
    RANGE_0,
    CURSOR,
    RANGE_1,
    CONSTITUTION_0,
    CONSTITUTION_1,
    RANGE_2,
    CONSTITUTION_2,
    BRING,
    LEGACE,
    THROW,
    SPEED_PLAYERWALK,
    SPEED_PLAYERRUN,
    COMPUTERDELAY0,
    COMPUTERDELAY1,
    COMPUTERDELAY2,
    COMPUTERDELAY3,
    COMPUTERDELAY4,
    COMPUTERDELAY5,
    COMPUTERDELAY6,
    COMPUTERDELAY7,
    NEAR_DIST_MULT,
    NEAR_SPEED_MULT,
    COMPUTERDELAY8,
    VALUE_0,
    VALUE_1,
    VALUE_2,
    PERSONALITY_2,
    PERSONALITY_3,
    VALUE_3,
    SPEED_BALL,
    DIST_0,
    DIST_1,
    KEEP_TIME,
    NORMAL_X,
    NORMAL_Z,
    RESULT_DAY_PER,
    RESULT_NIGHT_PER,
    OPEN_WIND_PER_TAKE_OUT,
    OPEN_WIND_PER_VALUE1,
    OPEN_WIND_PER_VALUE2,
    OPEN_WIND_PER_FOUL,
    OPEN_WIND_PER_LIMIT,
    DINAMIC_BALL_DIST,
    DINAMIC_LEFT_POS,
    DINAMIC_RIGHT_POS,
    RECOVER_PERIOD,
    HITTER_DIFFER_LIMIT_FOR_CONTROL,
    PITCHER_POWER,
    BODY_CLUTCH_MIN,
    BODY_CLUTCH_MID,
    BODY_CLUTCH_MAX,
    LUD_RATE,
    RATIO_PLAY,
    LUD_CTRL_LIMIT,

    BIGINNING_DIFF,

    INNING_WEIGHT,

    SCORE_WEIGHT,

    DIV_RATE,

    BODYCLUTCH_MIN,
    BODYCLUTCH_MID,
    BODYCLUTCH_MAX,

    RANG_POS_MAIN,
    RANG_POS_SE,
    RANG_POS_ETC,

    BONUS_SP,

    CATCH_RATE,
    TAKE_OUT_RATE_AIR,
    PUT_OUT_RATE_AIR,
    NEAR_DIST_MULT_AIR,
    NEAR_SPEED_MULT_AIR,
    TAKE_OUT_RATE,
    PUT_OUT_RATE,
    VALUE_1_LUD,
    VALUE_2_LUD,
    VALUE_3_LUD,

    VALUE_COMPENSATION_0,
    VALUE_COMPENSATION_1,
    VALUE_COMPENSATION_2,
    VALUE_COMPENSATION_3,
    VALUE_COMPENSATION_4,

    BONUS_BEFORE_DEFENSE,

    VALUE_MOVING_DIST,
    VALUE_MOVING_DIST_SP,

    VALUE_EFFECTIVE_DIST,

    VALUE_REMAIN_COEFFICIENT,
    VALUE_FATIGUE_POWER,
    VALUE_REMIND_DEFENCE,


    VALUE_RULE_HITTER,
    VALUE_HITTER_DIFFER,
    VALUE_JOY_DIFFER,

    eRD_BALLQUALITY_RELEASE_BAD,
    eRD_BALLQUALITY_RELEASE_GOOD,
    eRD_BALLQUALITY_RELEASE_NORMAL,
    eRD_BALLQUALITY_RELEASE_PERFECT,
    eRD_BALLQUALITY_STRENGTH_1ST,
    eRD_BALLQUALITY_STRENGTH_2ND,
    eRD_BALLQUALITY_STRENGTH_3RD,
    eRD_BALLSPEED_RELEASE_BAD,
    eRD_BALLSPEED_RELEASE_GOOD,
    eRD_BALLSPEED_RELEASE_NORMAL,
    eRD_BALLSPEED_RELEASE_PERFECT,
    eRD_BALLSPEED_STRENGTH_1ST,
    eRD_BALLSPEED_STRENGTH_2ND,
    eRD_BALLSPEED_STRENGTH_3RD,
    eRD_CHECK_STRENGTHMINUS,
    eRD_COTROL_RELEASE_100,
    eRD_COTROL_RELEASE_40,
    eRD_COTROL_RELEASE_ACCEL_100,
    eRD_COTROL_RELEASE_ACCEL_40,
    eRD_COTROL_RELEASE_SIZE_MAX,
    eRD_COTROL_RELEASE_SIZE_MIN,
    eRD_RELEASE_DIVIDE_1ST,
    eRD_RELEASE_DIVIDE_2ND,
    eRD_RELEASE_DIVIDE_BEST_100,
    eRD_RELEASE_DIVIDE_BEST_40,
    eRD_RELEASE_DIVIDE_BEST_STRENGTH1ST,
    eRD_RELEASE_DIVIDE_BEST_STRENGTH2ND,
    eRD_RELEASE_DIVIDE_BEST_STRENGTH3RD,
    eRD_RELEASE_DIVIDE_GOOD_100,
    eRD_RELEASE_DIVIDE_GOOD_40,
    eRD_RELEASE_DIVIDE_GOOD_STRENGTH1ST,
    eRD_RELEASE_DIVIDE_GOOD_STRENGTH2ND,
    eRD_RELEASE_DIVIDE_GOOD_STRENGTH3RD,
    eRD_RELEASE_DIVIDE_NORMAL_100,
    eRD_RELEASE_DIVIDE_NORMAL_40,
    eRD_RELEASE_DIVIDE_NORMAL_STRENGTH1ST,
    eRD_RELEASE_DIVIDE_NORMAL_STRENGTH2ND,
    eRD_RELEASE_DIVIDE_NORMAL_STRENGTH3RD,
    eRD_RELEASE_NORMAL_STRENGTH2ND_BAD_PER,
    eRD_RELEASE_NORMAL_STRENGTH3RD_BAD_PER,
    eRD_SPRITS_HIT_100,
    eRD_SPRITS_HIT_40,
    eRD_SPRITS_HOMERUN_100,
    eRD_SPRITS_HOMERUN_40,
    eRD_SPRITS_RELEASE_RUNNER_100,
    eRD_SPRITS_RELEASE_RUNNER_40,
    eRD_SPRITS_THROW_100,
    eRD_SPRITS_THROW_40,
    eRD_SPRITS_WINNINGSHOT_100,
    eRD_SPRITS_WINNINGSHOT_40,
    eRD_STRENGTH_DIVIDE_1ST,
    eRD_STRENGTH_DIVIDE_2ND,
} // enum GAME_RULEDATA




public class GameRuleReader
{
    /// <summary>
    /// Stays null until LoadData runs; its size is the file's token count.
    /// </summary>
    float[] m_RuleData;

    public GameRuleReader()
    {

    }

    ~GameRuleReader()
    {
        m_RuleData = null;
    }

    public bool Initialize()
    {
        return LoadData();
    }

    /// <summary>
    /// Indexes the array directly. Before loading this throws NullReferenceException, and a member
    /// whose ordinal is at or beyond the token count throws IndexOutOfRangeException.
    /// </summary>
    public float GetData(GAME_RULEDATA ruleValue)
    {
        return m_RuleData[(int)ruleValue];
    }

    public bool LoadData()
    {
        // A missing asset and one that is not a TextAsset both come back null from the as-cast and
        // end in the false return below.
        TextAsset tBD_RuleTxT = (AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/GameRule") as TextAsset);

        if (tBD_RuleTxT == null)
        {
            Debug.Log("GameRule Data Load Failed!!");
            return false;
        }

        // Commas are the only separators. Line breaks left inside a token are accepted because
        // float.Parse ignores leading and trailing whitespace by default. An empty token, as after
        // a trailing comma, throws FormatException.
        string[] tokens = tBD_RuleTxT.text.Split(new char[] { ',' });
        // The array is replaced before parsing, so an exception partway through leaves the later
        // entries at 0 and the previous array gone.
        m_RuleData = new float[tokens.Length];

        for (int i = 0; i < tokens.Length; i++)
        {
            m_RuleData[i] = float.Parse(tokens[i], System.Globalization.CultureInfo.InvariantCulture);
        }

        return true;

    }

} // class GameRuleReader
