/*
 * Compile-time tuning values with no logic of their own. Being const, C# copies each value into
 * every place it is used at compile time, so a change takes effect only after the code that reads
 * it is rebuilt.
 */
using UnityEngine;

//-----------------------------------------------------
// GLOBAL 상수값, CONST.CS
//-----------------------------------------------------
public class GlobalConst
{
	// 캐처의 THPOWER
	public const float			cfSCatcherTHPowerMinusValue	= 10.0f;
	/// <summary>
	/// Paired offsets: the minus value is 10 and the plus value is 20.
	/// </summary>
	public const float			cfSCatcherTHPowerPlusValue	= 20.0f;
	
	// SCase - 20130112
	public const float			cfSCase1_1STRunner90RandValue = 30.0f;
	/// <summary>
	/// Within each SCase and runner group the four suffixes 90, 80, 71 and 70 carry descending
	/// values. The 1ST runner's 90 value rises across cases 1 to 3: 30, 40, 50.
	/// </summary>
	public const float			cfSCase1_1STRunner80RandValue = 10.0f;
	public const float			cfSCase1_1STRunner71RandValue = 5.0f;
	public const float			cfSCase1_1STRunner70RandValue = 2.0f;

	public const float			cfSCase1_2STRunner90RandValue = 10.0f;
	public const float			cfSCase1_2STRunner80RandValue = 5.0f;
	public const float			cfSCase1_2STRunner71RandValue = 2.0f;
	public const float			cfSCase1_2STRunner70RandValue = 1.0f;

	public const float			cfSCase2_1STRunner90RandValue = 40.0f;
	public const float			cfSCase2_1STRunner80RandValue = 20.0f;
	public const float			cfSCase2_1STRunner71RandValue = 10.0f;
	public const float			cfSCase2_1STRunner70RandValue = 3.0f;

	public const float			cfSCase2_2STRunner90RandValue = 20.0f;
	public const float			cfSCase2_2STRunner80RandValue = 10.0f;
	public const float			cfSCase2_2STRunner71RandValue = 3.0f;
	public const float			cfSCase2_2STRunner70RandValue = 2.0f;

	public const float			cfSCase3_1STRunner90RandValue = 50.0f;
	public const float			cfSCase3_1STRunner80RandValue = 30.0f;
	public const float			cfSCase3_1STRunner71RandValue = 15.0f;
	public const float			cfSCase3_1STRunner70RandValue = 5.0f;

	public const float			cfSCase3_2STRunner90RandValue = 40.0f;
	public const float			cfSCase3_2STRunner80RandValue = 20.0f;
	public const float			cfSCase3_2STRunner71RandValue = 5.0f;
	public const float			cfSCase3_2STRunner70RandValue = 2.0f;

	
	// 타자 FSM : BCase - 20121120
	public const float			cfBCase1_0Out1B		= 60.0f;
	/// <summary>
	/// Each BCase block holds seven base layouts for 0 outs and seven for 1 out. Several entries
	/// are 0, such as case 2's 1B and 2B values.
	/// </summary>
	public const float			cfBCase1_0Out2B		= 80.0f;
	public const float			cfBCase1_0Out3B		= 10.0f;
	public const float			cfBCase1_0Out12B		= 90.0f;
	public const float			cfBCase1_0Out13B		= 10.0f;
	public const float			cfBCase1_0Out23B		= 10.0f;
	public const float			cfBCase1_0Out123B		= 10.0f;
	public const float			cfBCase1_1Out1B		= 10.0f;
	public const float			cfBCase1_1Out2B		= 0.0f;
	public const float			cfBCase1_1Out3B		= 30.0f;
	public const float			cfBCase1_1Out12B		= 10.0f;
	public const float			cfBCase1_1Out13B		= 30.0f;
	public const float			cfBCase1_1Out23B		= 30.0f;
	public const float			cfBCase1_1Out123B		= 30.0f;

	public const float			cfBCase2_0Out1B		= 0.0f;
	public const float			cfBCase2_0Out2B		= 0.0f;
	public const float			cfBCase2_0Out3B		= 20.0f;
	public const float			cfBCase2_0Out12B		= 70.0f;
	public const float			cfBCase2_0Out13B		= 20.0f;
	public const float			cfBCase2_0Out23B		= 20.0f;
	public const float			cfBCase2_0Out123B		= 20.0f;
	public const float			cfBCase2_1Out1B		= 0.0f;
	public const float			cfBCase2_1Out2B		= 0.0f;
	public const float			cfBCase2_1Out3B		= 20.0f;
	public const float			cfBCase2_1Out12B		= 10.0f;
	public const float			cfBCase2_1Out13B		= 10.0f;
	public const float			cfBCase2_1Out23B		= 10.0f;
	public const float			cfBCase2_1Out123B		= 10.0f;

	// 타격, 스윙시점 FSM : 20121120
	public const float			cfHit_Timming_BAD		= 0.4f;	// 0.4 이상 0.6 미만
	/// <summary>
	/// Band edges taken from the trailing notes: BAD [0.4,0.6), NORMAL [0.6,0.9), GOOD [0.9,1) and
	/// PERFECT [1,1.2]. A value of 0.95 falls in GOOD; note that PERFECT holds the upper bound
	/// rather than the lower one.
	/// </summary>
	public const float			cfHit_Timming_NORMAL	= 0.6f;	// 0.6 이상 0.9 미만
	public const float			cfHit_Timming_GOOD	= 0.9f;	// 0.9 이상 1 미만
	public const float			cfHit_Timming_PERFECT	= 1.2f;	// 1 이상 1.2

	public const float			cfSwing_NORMAL_01STK_CASE1	= 100.0f;
	/// <summary>
	/// In every grade each CASE4 value is 0, and each two-strike value is greater than or equal to
	/// the matching 0-1 strike value. For example, NORMAL CASE2 is 20 versus 70.
	/// </summary>
	public const float			cfSwing_NORMAL_01STK_CASE2	= 20.0f;
	public const float			cfSwing_NORMAL_01STK_CASE3	= 20.0f;
	public const float			cfSwing_NORMAL_01STK_CASE4	= 0.0f;
	public const float			cfSwing_NORMAL_2STK_CASE1	= 100.0f;
	public const float			cfSwing_NORMAL_2STK_CASE2	= 70.0f;
	public const float			cfSwing_NORMAL_2STK_CASE3	= 50.0f;
	public const float			cfSwing_NORMAL_2STK_CASE4	= 0.0f;

	public const float			cfSwing_GOOD_01STK_CASE1		= 90.0f;
	public const float			cfSwing_GOOD_01STK_CASE2		= 10.0f;
	public const float			cfSwing_GOOD_01STK_CASE3		= 30.0f;
	public const float			cfSwing_GOOD_01STK_CASE4		= 0.0f;
	public const float			cfSwing_GOOD_2STK_CASE1		= 100.0f;
	public const float			cfSwing_GOOD_2STK_CASE2		= 40.0f;
	public const float			cfSwing_GOOD_2STK_CASE3		= 80.0f;
	public const float			cfSwing_GOOD_2STK_CASE4		= 0.0f;

	public const float			cfSwing_PERFECT_01STK_CASE1	= 70.0f;
	public const float			cfSwing_PERFECT_01STK_CASE2	= 0.0f;
	public const float			cfSwing_PERFECT_01STK_CASE3	= 40.0f;
	public const float			cfSwing_PERFECT_01STK_CASE4	= 0.0f;
	public const float			cfSwing_PERFECT_2STK_CASE1	= 100.0f;
	public const float			cfSwing_PERFECT_2STK_CASE2	= 20.0f;
	public const float			cfSwing_PERFECT_2STK_CASE3	= 100.0f;
	public const float			cfSwing_PERFECT_2STK_CASE4	= 0.0f;

	// The value to decide focus moving range
	public const float			cfHit_Focus_BAD		= 0.03f;
	/// <summary>
	/// The range grows with grade, from 0.03 for BAD to 0.15 for PERFECT, a fivefold span.
	/// </summary>
	public const float			cfHit_Focus_NORMAL	= 0.05f;
	public const float			cfHit_Focus_GOOD		= 0.09f;
	public const float			cfHit_Focus_PERFECT	= 0.15f;

	// AI Runner Hold Base
	public const float			cfAIRunnerHold1stRange	= 90.0f;
	public const float			cfAIRunnerHold2stRange	= 80.0f;
	public const float			cfAIRunnerHold3stRange	= 70.0f;
	/// <summary>
	/// There are three range thresholds (90, 80, 70) but four _YES values (20, 12, 7, 0.1), one
	/// more than the thresholds.
	/// </summary>
	public const float			cfAIRunnerHold1stRange_YES	= 20.0f;
	public const float			cfAIRunnerHold2stRange_YES	= 12.0f;
	public const float			cfAIRunnerHold3stRange_YES	= 7.0f;
	public const float			cfAIRunnerHold4stRange_YES	= 0.1f;

	// AI Pitcher Release Point
	public const float			cfAIPitcherRelese1stRange	= 1.1f;	// 1 이상 1.1 미만	 퍼펙트
	/// <summary>
	/// Per the notes: 1.1 bounds the perfect band [1,1.1), 0.9 starts good [0.9,1), and 0.7 starts
	/// normal [0.7,0.9).
	/// </summary>
	public const float			cfAIPitcherRelese2stRange	= 0.9f;	// 0.9 이상 1 미만 굿	   
	public const float			cfAIPitcherRelese3stRange	= 0.7f;	// 0.7 이상 0.9 미만 노멀
	public const float			cfAIPitcherRelese1stPerfect = 70.0f;
	public const float			cfAIPitcherRelese1stNormal	= 10.0f;
	public const float			cfAIPitcherRelese2stPerfect = 85.0f;
	public const float			cfAIPitcherRelese2stGood	= 35.0f;
	public const float			cfAIPitcherRelese2stNormal	= 5.0f;
	public const float			cfAIPitcherRelese3stPerfect = 95.0f;
	public const float			cfAIPitcherRelese3stGood	= 65.0f;
	public const float			cfAIPitcherRelese3stNormal	= 10.0f;
	public const float			cfAIPitcherRelese4stGood	= 80.0f;
	public const float			cfAIPitcherRelese4stNormal	= 20.0f;

	// AI Pitcher Release Adjust
	public const float			cfAIPitcherReleseHRadius_Perfect = 0.005f;
	/// <summary>
	/// The radius widens as the grade worsens, from 0.005 for Perfect to 0.03 for Bad, a sixfold
	/// span.
	/// </summary>
	public const float			cfAIPitcherReleseHRadius_Good	 = 0.01f;
	public const float			cfAIPitcherReleseHRadius_Normal	 = 0.02f;
	public const float			cfAIPitcherReleseHRadius_Bad	 = 0.03f;

	// AI Pitching Control Range
	public const float			cfAIPitchingControl1stRange = 90.0f;
	public const float			cfAIPitchingControl2stRange = 80.0f;
	public const float			cfAIPitchingControl3stRange = 60.0f;
	/// <summary>
	/// Three thresholds (90, 80, 60) pair with four widths from 0.01 to 0.05; the fourth width has
	/// no matching threshold.
	/// </summary>
	public const float			cfAIPitchingControl1stWidth = 0.01f;
	public const float			cfAIPitchingControl2stWidth = 0.02f;
	public const float			cfAIPitchingControl3stWidth = 0.03f;
	public const float			cfAIPitchingControl4stWidth = 0.05f;

	// AI Pitcher Inside Bias
	public const float			cfAIPitchingInside_0S2B	= 80.0f;
	/// <summary>
	/// Count-specific values run from 80 to 100, and any other count uses the default of 70.
	/// </summary>
	public const float			cfAIPitchingInside_0S3B	= 100.0f;
	public const float			cfAIPitchingInside_1S3B	= 90.0f;
	public const float			cfAIPitchingInside_2S3B	= 80.0f;
	public const float			cfAIPitchingInside_def	= 70.0f;
}
