/*
 * Sends analytics events through UnityToApp.FlurryLogEvent, turning a category enum and a key enum
 * into fixed label strings. Most keys are always logged. The two new-user keys are one-shot: they
 * are logged only after SetFlurryKeyFlag has enabled them, and each log clears the flag again. All
 * state is one static flag array, shared by every caller.
 */
using UnityEngine;

public class FlurryAgent
{
	/// <summary>
	/// Indexed by the key's integer value. Only the new-user entries are read, but a key whose
	/// value falls outside 0..22 throws IndexOutOfRangeException in SetFlurryKeyFlag.
	/// </summary>
	private static bool[] m_bFlurryKeyFlag;

	public FlurryAgent()
	{
	}

	static FlurryAgent()
	{
		// Every flag starts false, so a new-user key is not logged until it has been enabled.
		FlurryAgent.m_bFlurryKeyFlag = new bool[23];
		for (int i = 0; i < 23; i++)
		{
			FlurryAgent.m_bFlurryKeyFlag[i] = false;
		}
	}

	public static void FlurryEvent(E_FLURRY_MAIN_CATEGORY eCategory, E_FLURRY_KEY eKey, string strParam)
	{
		// The check runs before the strings are built. For new-user keys, this check also consumes
		// the flag.
		if (FlurryAgent.IsAvailableKeyFlag(eKey))
		{
			UnityToApp.FlurryLogEvent(FlurryAgent.GetMainCategoryString(eCategory), FlurryAgent.GetKeyString(eKey), strParam);
		}
	}

	/// <summary>
	/// A category with no case returns an empty string, and the event is still sent with that empty
	/// category.
	/// </summary>
	private static string GetMainCategoryString(E_FLURRY_MAIN_CATEGORY eCategory)
	{
		switch (eCategory)
		{
		case E_FLURRY_MAIN_CATEGORY.eFMC_CREATE_TEAM:
			return "팀생성";
		case E_FLURRY_MAIN_CATEGORY.eFMC_SEASON:
			return "시즌";
		case E_FLURRY_MAIN_CATEGORY.eFMC_TEAM_MANAGEMENT:
			return "팀관리";
		case E_FLURRY_MAIN_CATEGORY.eFMC_MISSION:
			return "미션";
		case E_FLURRY_MAIN_CATEGORY.eFMC_RESET:
			return "초기화";
		case E_FLURRY_MAIN_CATEGORY.eFMC_GAME_PLAY:
			return "게임플레이";
		case E_FLURRY_MAIN_CATEGORY.eFMC_INTERFACE:
			return "인터페이스";
		case E_FLURRY_MAIN_CATEGORY.eFMC_NEW_USER:
			return "신규";
		}
		return string.Empty;
	}

	/// <summary>
	/// A key with no case gives an empty key string, and the event is still sent.
	/// </summary>
	private static string GetKeyString(E_FLURRY_KEY eKey)
	{
		switch (eKey)
		{
		case E_FLURRY_KEY.eFK_CREATE_TEAM:
			return "팀선택";
		case E_FLURRY_KEY.eFK_SEASON_GOAL:
			return "시즌목표";
		case E_FLURRY_KEY.eFK_GAME_PLAY_MODE:
			return "게임모드";
		case E_FLURRY_KEY.eFK_PLAYER_CHANGE:
			return "선수교체";
		case E_FLURRY_KEY.eFK_CONVERT_EXP:
			return "선수경험치";
		case E_FLURRY_KEY.eFK_ENCHANT:
			return "선수강화";
		case E_FLURRY_KEY.eFK_MIXUP:
			return "선수승급";
		case E_FLURRY_KEY.eFK_MIX:
			return "선수조합";
		case E_FLURRY_KEY.eFK_STAMINA:
			return "선수체력";
		case E_FLURRY_KEY.eFK_CONDITION:
			return "선수컨디션";
		case E_FLURRY_KEY.eFK_MISSION:
			return "미션완료";
		case E_FLURRY_KEY.eFK_ARCHIEVEMENT:
			return "업적완료";
		case E_FLURRY_KEY.eFK_RESET_TEAM:
			return "팀 초기화";
		case E_FLURRY_KEY.eFK_RESET_SEASON:
			return "시즌 초기화";
		case E_FLURRY_KEY.eFK_RESET_SEASONGOAL:
			return "시즌 목표 초기화";
		case E_FLURRY_KEY.eFK_TBC_TO_PLAY:
			return "직접플레이";
		case E_FLURRY_KEY.eFK_PLAY_TO_TBC:
			return "AI플레이";
		case E_FLURRY_KEY.eFK_REMATCH:
			return "재경기";
		case E_FLURRY_KEY.eFK_PLAY_INNING_COUNT:
			return "플레이 이닝";
		case E_FLURRY_KEY.eFK_CHANGE_FOMATION:
			return "수비 위치 변경";
		case E_FLURRY_KEY.eFK_ENTER_MODE:
			return "모드 진입";
		case E_FLURRY_KEY.eFK_NEW_USER_ENTER:
			return "신규유저 실행";
		case E_FLURRY_KEY.eFK_NEW_USER_LEAGUE:
			return "신규유저 리그";
		}
		return string.Empty;
	}

	public static void SetFlurryKeyFlag(E_FLURRY_KEY eKey, bool bEnable)
	{
		// Only the two new-user keys consult this flag. Setting it for other keys has no effect on
		// logging.
		FlurryAgent.m_bFlurryKeyFlag[(int)eKey] = bEnable;
	}

	private static bool IsAvailableKeyFlag(E_FLURRY_KEY eKey)
	{
		// Example: after SetFlurryKeyFlag(eFK_NEW_USER_ENTER, true), the first FlurryEvent with
		// that key returns true here and clears the flag. A second call returns false, and nothing
		// is logged until the flag is set again.
		if (eKey == E_FLURRY_KEY.eFK_NEW_USER_ENTER || eKey == E_FLURRY_KEY.eFK_NEW_USER_LEAGUE)
		{
			if (FlurryAgent.m_bFlurryKeyFlag[(int)eKey])
			{
				FlurryAgent.m_bFlurryKeyFlag[(int)eKey] = false;
				return true;
			}
			return false;
		}
		else
		{
			return true;
		}
	}
}
