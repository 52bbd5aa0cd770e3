/*
 * Holds one player card's base stats alongside time-limited bonus stats and combines them on read.
 * The Get*Month methods return only the bonus, and the GetStat methods return base plus bonus.
 * GetOveroll builds a rating from those sums, while GetMonthStatAVG sums the bonuses alone.
 */
using UnityEngine;
using System.Security;

public class BPlayerCard
{
	public uint m_UID;		//카드 번호 - 매판 바뀌는 고유의 카드번호
	public uint m_Kind;			//종류 - 투수-1, 타자-2, 포수-3
	public uint m_Grade;		//등급 - 1 ~ 8
	public uint m_PlayerUID;	//선수 번호 - 매판 바뀌어도 고유의 번호
	public string m_PhotoFileName;
	public string m_PhotoSFileName;            //파일이름
	public uint m_HitParamUID;		//사용파라미터 번호

	/// <summary>
	/// Indexed by the integer value of BPLAYER_STATCOMMON, so every member used as an index must be
	/// below 6. m_StatBatter likewise takes BPLAYER_STATBATTER values below 3.
	/// </summary>
	public int[] m_StatCommon = new int[6];
	public int[] m_StatBatter = new int[3];	
	public uint m_PitcherControl;		//투수 공 컨트롤. 제구(0-223)
	public uint m_PitcherSpeed;		//투수 구속.(0-223)
	public int[] m_PitcherPitch = new int[8];
	public int[] m_PitchValue = new int[8];				//구종별 좌우 적성 값

	public int m_MixTryCount;	// 강화한 횟수
	//기간제 여러가지 보너스 - 정상에서 표현되지 않게..
	public int[] m_StatCommonByMonth = new int[6];
	public int[] m_StatBatterByMonth = new int[3];	
	public int m_PitcherControlByMonth;
	public int m_PitcherSpeedByMonth;

	public BPlayerCard()
	{
	}

	public int GetCommonMonth(BPLAYER_STATCOMMON eType)
	{
		return m_StatCommonByMonth[(int)eType];
	}

	public int GetBatterMonth(BPLAYER_STATBATTER eType)
	{
		return m_StatBatterByMonth[(int)eType];
	}

	public int GetPitcherControlMonth()
	{
		return m_PitcherControlByMonth;
	}

	public int GetPitcherSpeedMonth()
	{
		return m_PitcherSpeedByMonth;
	}

	public int GetStatCommon(BPLAYER_STATCOMMON eType)
	{
		return m_StatCommon[(int)eType] + m_StatCommonByMonth[(int)eType];
	}

	public int GetStatBatter(BPLAYER_STATBATTER eType)
	{
		return m_StatBatter[(int)eType] + m_StatBatterByMonth[(int)eType];
	}
	public uint GetStatPitcherControl()
	{
		// uint plus int is evaluated as long here, so a negative bonus lowers the total before the
		// cast back to uint.
		return (uint)(m_PitcherControl + m_PitcherControlByMonth);
	}

	public uint GetStatPitcherSpeed()
	{
		return (uint)(m_PitcherSpeed + m_PitcherSpeedByMonth);
	}

	/// <summary>
	/// Adds up the bonus values using the same stat choice as GetOveroll but does not divide by 5.
	/// The pitcher branch also counts control and speed once more through their halved sum, so
	/// control 4 and speed 2 give 4+2+3.
	/// </summary>
	public int GetMonthStatAVG(bool bBatter)
	{
		int sum = 0;

		if (bBatter)
		{
			sum += (m_StatBatterByMonth[(int)BPLAYER_STATBATTER.eBPSB_VSL_CONTACT] + m_StatBatterByMonth[(int)BPLAYER_STATBATTER.eBPSB_VSR_CONTACT]) / 2;
			sum += m_StatBatterByMonth[(int)BPLAYER_STATBATTER.eBPSB_BATTER_POWER];
			sum += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_THROW];
			sum += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_SPEED];
			sum += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_DEFENSE];
		}
		else
		{
			sum += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_RECOVERY];
			sum += m_StatCommonByMonth[(int)BPLAYER_STATCOMMON.eBPS_SPRITS];
			sum += m_PitcherControlByMonth;
			sum += m_PitcherSpeedByMonth;
			sum += (m_PitcherControlByMonth + m_PitcherSpeedByMonth ) / 2;
		}

		return sum;
	}


	public int GetOveroll(bool bBatter)
	{
		int sum = 0;

		if (bBatter)
		{
			// The two contact stats are averaged with integer division before being added to
			// power, throw, speed and defence. For example, contacts 60 and 71 give 65; adding 70,
			// 50, 60 and 55 makes 300, which is returned as 60.
			sum += (GetStatBatter(BPLAYER_STATBATTER.eBPSB_VSL_CONTACT) + GetStatBatter(BPLAYER_STATBATTER.eBPSB_VSR_CONTACT)) / 2;
			sum += GetStatBatter(BPLAYER_STATBATTER.eBPSB_BATTER_POWER);
			sum += GetStatCommon(BPLAYER_STATCOMMON.eBPS_THROW);
			sum += GetStatCommon(BPLAYER_STATCOMMON.eBPS_SPEED);
			sum += GetStatCommon(BPLAYER_STATCOMMON.eBPS_DEFENSE);
		}
		else
		{
			sum += GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY);
			sum += GetStatCommon(BPLAYER_STATCOMMON.eBPS_SPRITS);
			sum += (int)GetStatPitcherControl();
			sum += (int)GetStatPitcherSpeed();

			// Only the best m_PitchValue entry counts. Starting from 0 means an all-negative array
			// contributes 0.
			int nPitch = 0;

			for (int i = 0; i < m_PitchValue.Length; ++i)
            {
                if (m_PitchValue[i] > nPitch)
                {
                    nPitch = m_PitchValue[i];
                }
            }
			sum += nPitch;
		}

		// Integer division truncates, so a sum of 304 also returns 60.
		return sum / 5;
	}

};
