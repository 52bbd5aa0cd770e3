/*
 * Turns numeric ratings, at-bat and inning counts, hit records and card kinds into short display
 * strings, each either a literal or a text fetched by numeric id from BCommonStringTBL. Every
 * method is static and keeps no state, so calls can come in any order. The three grading methods
 * share one pattern: descending threshold checks, an empty string for zero or negative input, and
 * the lowest grade for whatever remains. The two card methods cast a uint to PLAYERCARD_KIND,
 * treat each kind and its TEST_ counterpart alike, and let bSE pick an alternate result for every
 * kind but BASIC.
 */
using System;
using UnityEngine;

#region -- Converter -----
/// <summary>
/// IconConverter.
/// ピッチャーの場に出た時のアイコン文字列を記載してあります
/// </summary>
public class IconConverter
{
    #region pitcher
    /// <summary>
    /// ピッチャーの状態を分けて返します
    /// </summary>
    /// <value>The get pitcher position value.</value>
    public static string GetPitcherPositionValue(int value)
    {
        // Strictly greater than 99, so only 100 and above reach class S; 99 and 90 both return
        // class A here.
        if (value > 99)
        {
            return "class S";
        }
        else if (value >= 90)
        {
            return "class A";
        }
        else if (value >= 80)
        {
            return "class B";
        }
        else if (value >= 70)
        {
            return "class C";
        }
        else if (value <= 0)
        {
            // Reached only after every positive threshold has failed, so 0 or any negative value
            // gives an empty string rather than a grade.
            return string.Empty;
        }

        // Only values from 1 to 69 land here; for example 50 fails every check above and returns
        // class D.
        return "class D";
    }

    /// <summary>
    /// Same shape as GetPitcherPositionValue, but each threshold is ten lower and the top one uses
    /// &gt;=, so 90 returns class S here and class A there.
    /// </summary>
    public static string GetPitchValue(int value)
    {
        if (value >= 90)
        {
            return "class S";
        }
        else if (value >= 80)
        {
            return "class A";
        }
        else if (value >= 70)
        {
            return "class B";
        }
        else if (value >= 60)
        {
            return "class C";
        }
        else if (value <= 0)
        {
            return string.Empty;
        }
        return "class D";
        
    }
    #endregion
    #region Batter

    /// <summary>
    /// ピッチング時の文字
    /// </summary>
    /// <returns>The pitch value string.</returns>
    /// <param name="value">Value.</param>
    public static string GetPitchValueString(int value)
    {
        // Uses the same thresholds as GetPitchValue but returns the bare letter, so 85 gives "A"
        // instead of "class A".
        if (value >= 90)
        {
            return "S";
        }
        else if (value >= 80)
        {
            return "A";
        }
        else if (value >= 70)
        {
            return "B";
        }
        else if (value >= 60)
        {
            return "C";
        }
        else if (value <= 0)
        {
            return string.Empty;
        }
        return "D";
        
    }
    #endregion
    #region other

    /// <summary>
    /// 現在の打席数を文字に変換したものを返します。
    /// </summary>
    /// <returns>The bat.</returns>
    /// <param name="bat">Bat.</param>
    public static string GetBat(int bat)
    {
        // Returns only the ordinal suffix; 1, 2 and 3 match exactly, so 0, negatives and every
        // other number, 21 included, give "TH".
        switch (bat)
        {
            case 1:
                return "ST";
            case 2:
                return "ND";
            case 3:
                return "RD";
            default:
                return "TH";
        }
    }

    /// <summary>
    /// 最後の試合結果を返します
    /// </summary>
    /// <returns>The last hit result.</returns>
    public static string GetLastHitResult(PLAYERCARD_RECORD record)
    {
        switch (record)
        {
            // OUTS and BATS share one string id, so the caller gets identical text for both.
            case PLAYERCARD_RECORD.OUTS:
            case PLAYERCARD_RECORD.BATS:
                return BCommonStringTBL.GetStringG(1090001);

            case PLAYERCARD_RECORD.HIT1:
                return BCommonStringTBL.GetStringG(1090002);

            case PLAYERCARD_RECORD.HIT2:
                return BCommonStringTBL.GetStringG(1090003);

            case PLAYERCARD_RECORD.HIT3:
                return BCommonStringTBL.GetStringG(1090004);

            case PLAYERCARD_RECORD.HOMERUN:
                return BCommonStringTBL.GetStringG(1090005);

            case PLAYERCARD_RECORD.BALLS:
                return BCommonStringTBL.GetStringG(1090006);

            case PLAYERCARD_RECORD.STRIKEOUTS:
                return BCommonStringTBL.GetStringG(1090007);

            case PLAYERCARD_RECORD.SACRIFICE_HIT:
                return BCommonStringTBL.GetStringG(1090008);

            case PLAYERCARD_RECORD.SACRIFICE_FLY:
                return BCommonStringTBL.GetStringG(1090009);

            case PLAYERCARD_RECORD.DOUBLE_PLAY:
                return BCommonStringTBL.GetStringG(1090010);

            // Any record kind not listed, including ones added to the enum later, yields an empty
            // string.
            default:
                return string.Empty;
        }

    }

    /// <summary>
    /// putするときのイニング数の表示
    /// </summary>
    /// <returns>The inning.</returns>
    /// <param name="Inning">Inning.</param>
    public static string GetInning(int Inning)
    {
        // Prefixes the number to the suffix: 2 gives "2ND" and 11 gives "11TH", while 21 gives
        // "21TH" because only 1 to 3 are matched exactly.
        switch (Inning)
        {
            case 1:
                return Inning.ToString () + "ST";
            case 2:
                return Inning.ToString () + "ND";
            case 3:
                return Inning.ToString () + "RD";
            default:
                return Inning.ToString () + "TH";
        }
    }
    #endregion
    #region player card
    public static string GetKindImage(uint value,bool bSE)
    {
        // The cast does no range check; a value matching no named kind falls through to the
        // default case and returns an empty string.
        PLAYERCARD_KIND kind = (PLAYERCARD_KIND)value;
        
        switch(kind)
        {
            case PLAYERCARD_KIND.BASIC:
            // BASIC ignores bSE and always returns the same image name.
            case PLAYERCARD_KIND.TEST_BASIC:
                return "normal_01";
            
            case PLAYERCARD_KIND.REGULAR:
            case PLAYERCARD_KIND.TEST_REGULAR:
                if(bSE)
                {
                    return "SE_01";
                }
                else return "normal_02";
            
            case PLAYERCARD_KIND.STAR:
            case PLAYERCARD_KIND.TEST_STAR:
                if(bSE)
                {
                    return "SE_02";
                }
                else return "normal_03";
            
            case PLAYERCARD_KIND.GOLDEN:
            case PLAYERCARD_KIND.TEST_GOLDEN:
                if(bSE)
                {
                    return "SE_03";
                }
                else return "normal_04";

            case PLAYERCARD_KIND.LEGEND:
            case PLAYERCARD_KIND.TEST_LEGEND:
                if(bSE)
                {
                    return "SE_04";
                }
                else return "normal_05";

            // CAREERHIGH returns the same two names as LEGEND, so both kinds show the same image.
            case PLAYERCARD_KIND.CAREERHIGH:
            case PLAYERCARD_KIND.TEST_CAREERHIGH:
                if(bSE)
                {
                    return "SE_04";
                }
                else return "normal_05";
            
            default:
                return string.Empty;
        }
    }

    public static string GetKindString(uint value,bool bSE)
    {
        // Mirrors GetKindImage case for case but returns label text from the string table instead
        // of an image name.
        PLAYERCARD_KIND kind = (PLAYERCARD_KIND)value;

        switch(kind)
        {
            case PLAYERCARD_KIND.BASIC:
            case PLAYERCARD_KIND.TEST_BASIC:
                return BCommonStringTBL.GetStringG(1095039);

            case PLAYERCARD_KIND.REGULAR:
            case PLAYERCARD_KIND.TEST_REGULAR:
                if(bSE)
                {
                    // With bSE set, string 1403014 is joined in front of the kind's own label, so
                    // that label text appears in both variants.
                    return BCommonStringTBL.GetStringG(1403014)+BCommonStringTBL.GetStringG(1095040);
                }
                else return BCommonStringTBL.GetStringG(1095040);
            
            case PLAYERCARD_KIND.STAR:
            case PLAYERCARD_KIND.TEST_STAR:
                if(bSE)
                {
                    return BCommonStringTBL.GetStringG(1403014)+BCommonStringTBL.GetStringG(1095041);
                }
                else return BCommonStringTBL.GetStringG(1095041);
            
            case PLAYERCARD_KIND.GOLDEN:
            case PLAYERCARD_KIND.TEST_GOLDEN:
                if(bSE)
                {
                    return BCommonStringTBL.GetStringG(1403014)+BCommonStringTBL.GetStringG(1095042);
                }
                else return BCommonStringTBL.GetStringG(1095042);
            
            case PLAYERCARD_KIND.LEGEND:
            case PLAYERCARD_KIND.TEST_LEGEND:
                if(bSE)
                {
                    return BCommonStringTBL.GetStringG(1403014)+BCommonStringTBL.GetStringG(1095043);
                }
                else return BCommonStringTBL.GetStringG(1095043);

            case PLAYERCARD_KIND.CAREERHIGH:
            case PLAYERCARD_KIND.TEST_CAREERHIGH:
                if(bSE)
                {
                    // CAREERHIGH takes its label from id 220902 instead of an id in the
                    // 1095039–1095043 run used by the other kinds.
                    return BCommonStringTBL.GetStringG(1403014) + BCommonStringTBL.GetStringG(220902);
                }
                else return BCommonStringTBL.GetStringG(220902);

            default:
                // An unmatched kind yields a single space, not the empty string GetKindImage
                // returns, so a caller testing for an empty result will not catch this case.
                return " ";
        }
    }
    #endregion
}
#endregion
