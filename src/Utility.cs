/*
 * Static helpers for a baseball game, called without instances. The methods fall into a few
 * groups: timing and quit calls, 2D angle and pitch-spline math, lookups in level-manager tables
 * that turn IDs into strings, icons and divisions, enum-to-enum mappings for positions and base
 * running, and team-strength averages written into a caller-supplied TeamRate. Most lookups fetch
 * a table from GlobalData.GetLevelManager().m_TBLManager on every call, so the level manager and
 * its tables must exist first. The only shared state is the pair of static fields that BeginTime
 * writes.
 */
using UnityEngine;
using System;




public class Utility
{
	//////////////////////////////////////////////////////////////////////////
	// Member variable
	private static string m_ID=null;

	//////////////////////////////////////////////////////////////////////////
	// Method
	private static float m_BeginTime = 0;
	public static void ApplicationQiut()
	{
		UnityEngine.Application.Quit();
	}

	/// <summary>
	/// Records the current unscaled realtime and the caller's ID. A later BeginTime overwrites
	/// both, so only one measurement can be open at a time.
	/// </summary>
	public static void BeginTime(string ID)
	{
		m_BeginTime = Time.realtimeSinceStartup;
		m_ID = ID;
	}

	/// <summary>
	/// Elapsed realtime since the most recent BeginTime, using the shared m_BeginTime stamp.
	/// </summary>
	public static void EndTime()
	{
		float endTime = Time.realtimeSinceStartup - m_BeginTime;
	}
    
	/// <summary>
	/// Returns the angle of the direction from pos1 to pos2, measured from the +x axis in the range
	/// 0 to 360. Vector2.Angle alone gives only 0 to 180. For example, pos1 (0,0) and pos2 (0,-1)
	/// give 90 first, and the cross test below turns that into 270.
	/// </summary>
	public static float Vector2Angle(Vector2 pos1, Vector2 pos2)
	{
		Vector2 vN = pos2 - pos1;
		Vector2 a = new Vector2(1f, 0f);
		float ret = Vector2.Angle(vN, a);
		// The Vector2 arguments widen to Vector3 with z = 0, so the cross product's z equals
		// -vN.y. It is positive only when the direction points below the x axis, and the angle is
		// then reflected to 360 - ret.
		if (Vector3.Cross(vN, a).z > 0f)
		{
			ret = 360f - ret;
		}
		return ret;
	}

	/// <summary>
	/// Copies sourceData into splineData with the path's start moved onto the throw position. The
	/// start offset then fades out along z, so the far end of the path keeps its original points.
	/// splineData must be at least as long as sourceData. Vector3 is a struct, so the x flip below
	/// changes only this call's copy of v3ThrowPos, and each caller's value stays as passed.
	/// </summary>
	private static void AdjustSlpineThrowPos(Vector3 v3ThrowPos, Vector3[] splineData, Vector3[] sourceData)
	{
		// z축 Throw 위치 X -> -X 로 반전
		v3ThrowPos.x *= -1;

		// 시작점이 던진 캐릭터에 따라 달라지기 때문에 보정해줌
		Vector3 pos1 = sourceData[0];

		// Offset from the path's original first point to the (flipped) throw position. The loop
		// applies it in full near the start and reduces it to zero farther along z.
		float disy = v3ThrowPos.y - pos1.y;
		float disx = v3ThrowPos.x - pos1.x;

		pos1.x = v3ThrowPos.x;
		pos1.y = v3ThrowPos.y;
		splineData[0] = pos1;

		float movex = 0f;
		float movey = 0f;
		for( int i=1; i<sourceData.Length; ++i )
		{
			pos1 = sourceData[i];
			// The fade parameter is (z - 1.0) / 18.44. Mathf.Lerp clamps it to 0..1, so points at
			// z of 1.0 or less take the full offset and points at z of 19.44 or more take none.
			// For example, disx = 0.5 and z = 10.22 give t = 0.5 and movex = 0.25.
			movex = Mathf.Lerp(disx, 0, (pos1.z-1.0f)/18.44f);
			movey = Mathf.Lerp(disy, 0, (pos1.z-1.0f)/18.44f);
			
			// z is kept from the source point, so only x and y are shifted.
			splineData[i] = new Vector3( pos1.x+ movex , pos1.y+ movey, pos1.z );
		}
	}

	/// <summary>
	/// Builds a pitch spline whose start follows the throw position. Both the SPMin and SPMax
	/// curves are first re-anchored by AdjustSlpineThrowPos. They are then blended point by point
	/// with fRatio. It expects SPMin and SPMax to hold at least count points each.
	/// </summary>
	public static Spline BuildSplinePoint2(Vector3 v3ThrowPos, BALLDATA ballData, float fRatio)
	{
		int max = ballData.count;

		Vector3[] out1 = new Vector3[max];
		Vector3[] SourceSP = new Vector3[max];
		Vector3[] SourceMP = new Vector3[max];

		// Both calls get the same unmodified v3ThrowPos, because the struct is passed by value and
		// the x flip inside does not carry over from the first call to the second.
		AdjustSlpineThrowPos(v3ThrowPos, SourceSP, ballData.SPMin );
		AdjustSlpineThrowPos(v3ThrowPos, SourceMP, ballData.SPMax );

		for(int i=0; i<max; ++i)
		{
			// Vector3.Lerp clamps fRatio to 0..1: 0 gives the min curve, 1 the max curve, and 0.25
			// a point a quarter of the way from min to max.
			out1[i] = Vector3.Lerp(SourceSP[i], SourceMP[i], fRatio);
		}

		// The blended array is handed to Spline.Initialize along with its point count.
		Spline kTempSpline = new Spline();
		kTempSpline.Initialize( max, out1);

		out1 = null; SourceSP = null; SourceMP = null;
		return kTempSpline;
	}

	/// <summary>
	/// Same blend as BuildSplinePoint2, but on the raw SPMin and SPMax points, with no re-anchoring
	/// to a throw position.
	/// </summary>
	public static Spline BuildSplinePoint(BALLDATA ballData, float fRatio)
	{
		int max = ballData.count;
		
		Vector3[] out1 = new Vector3[max];
		
		for(int i=0; i<max; ++i)
		{
			out1[i] = Vector3.Lerp(ballData.SPMin[i], ballData.SPMax[i], fRatio);
		}

		Spline kTempSpline = new Spline();
		kTempSpline.Initialize( max, out1);

		return kTempSpline;
	}

	/// <summary>
	/// Looks up the position-ID table row for the defensive position's byte value and returns its
	/// m_InitialPosition string. A missing row logs an error and yields an empty string.
	/// </summary>
	public static string GetDefPositionString(BPLAYER_DEF_POSITION defPosition)
	{
		BPlayerPositionIdTBL kTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_POSITION_ID_TBL) as BPlayerPositionIdTBL;
		BPlayerPositionId kBPlayerPositionId;
		if (kTBL.FindFromTBL((byte)defPosition, out kBPlayerPositionId) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + (byte)defPosition);
			return string.Empty;
		}
		return kBPlayerPositionId.m_InitialPosition;
	}

	/// <summary>
	/// Maps a team key to the row's m_Team value via the team table. A missing row logs an error
	/// and yields 0.
	/// </summary>
	public static int GetTeamUID(uint team)
	{
		BTeamTBL kTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam kBTeam;
		if (kTBL.FindFromTBL(team, out kBTeam) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + team);
			return 0;
		}
		return kBTeam.m_Team;
	}

	/// <summary>
	/// Returns "L" when GameRule.IsLeftHit reports a left hitter for this hand value and "R" for
	/// every other case, including any value that rule does not recognise.
	/// </summary>
	public static string GetHitHandString(BPLAYER_HAND hand)
	{
		if (GameRule.IsLeftHit(hand))
			return "L";
		else
			return "R";
	}

	/// <summary>
	/// Same as GetHitHandString but for the throwing side, via GameRule.IsLeftThrow.
	/// </summary>
	public static string GetThrowHandString(BPLAYER_HAND hand)
	{
		if (GameRule.IsLeftThrow(hand))
			return "L";
		else
			return "R";
	}

	/// <summary>
	/// Maps a relief-pitcher slot to a sub position. The three named slots get their own pitcher
	/// type, and any other slot falls back to the generic relief pitcher.
	/// </summary>
	public static BPLAYER_SUB_POSITION ConvertSubPitcherPosition(BPLAYER_RP_SLOT slot)
	{
		switch (slot)
		{
		case BPLAYER_RP_SLOT.eBRPS_LRP:		return BPLAYER_SUB_POSITION.eBPP_LRPITCHER;
		case BPLAYER_RP_SLOT.eBRPS_SETTUP:	return BPLAYER_SUB_POSITION.eBPP_SUPITCHER;
		case BPLAYER_RP_SLOT.eBRPS_CLOSER:	return BPLAYER_SUB_POSITION.eBPP_CPITCHER;
		}

		return BPLAYER_SUB_POSITION.eBPP_RPITCHER;
	}

	/// <summary>
	/// Short English code for a pitcher sub position. Any value outside the five pitcher types
	/// yields "none".
	/// </summary>
	public static string GetPitcherPositionString(BPLAYER_SUB_POSITION position)
	{
		switch (position)
		{
		case BPLAYER_SUB_POSITION.eBPP_SPITCHER:	return "SP";
		case BPLAYER_SUB_POSITION.eBPP_RPITCHER:	return "RP";
		case BPLAYER_SUB_POSITION.eBPP_LRPITCHER:	return "LR";
		case BPLAYER_SUB_POSITION.eBPP_SUPITCHER:	return "SU";
		case BPLAYER_SUB_POSITION.eBPP_CPITCHER:	return "CP";
		}

		return "none";
	}

	/// <summary>
	/// Tells whether the position-table row postionID allows playing the given defensive position.
	/// An ID of 0 returns false without any lookup, and so does a missing row, which also logs. A
	/// found row returns true for DH regardless of its data. The eight fielding positions, catcher
	/// through right field, read m_Position[0] through [7] and need a positive entry there. The
	/// pitcher and any other position fall through to false.
	/// </summary>
	public static bool CheckPositionDefence(BPLAYER_DEF_POSITION position, uint postionID)
	{
		if( postionID == 0 ) return false;

		BPlayerPositionTBL kTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_POSITION_TBL ) as BPlayerPositionTBL;
		BPlayerPosition kPlayerPosition;
		if (kTBL.FindFromTBL(postionID, out kPlayerPosition) == false)
		{
			Debug.LogError("CheckPositionDefence, BPlayerPositionTBL ID not Exist!! ID : " + postionID);
			return false;
		}

		switch(position)
		{
		case BPLAYER_DEF_POSITION.eBPDP_DH:
			return true;
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
			if (kPlayerPosition.m_Position[0] > 0) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
			if (kPlayerPosition.m_Position[1] > 0) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
			if (kPlayerPosition.m_Position[2] > 0) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
			if (kPlayerPosition.m_Position[3] > 0) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
			if (kPlayerPosition.m_Position[4] > 0) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
			if (kPlayerPosition.m_Position[5] > 0) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
			if (kPlayerPosition.m_Position[6] > 0) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
			if (kPlayerPosition.m_Position[7] > 0) return true;
			break;
		}

		return false;
	}

	/// <summary>
	/// Localized full name for a card position, taken from the common string table. The int accepts
	/// defensive-position enum values plus the two literal codes 100 and 101. Anything else returns
	/// the untranslated "None".
	/// </summary>
	public static string GetCardPositionName(int position)
	{
		BCommonStringTBL kStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		switch (position)
		{
		case (int)BPLAYER_DEF_POSITION.eBPDP_DH:			return kStringTBL.GetString(220013);
		case (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER:		return kStringTBL.GetString(220022);
		case (int)BPLAYER_DEF_POSITION.eBPDP_CATCHER:		return kStringTBL.GetString(220021);
		case (int)BPLAYER_DEF_POSITION.eBPDP_1STBASE:		return kStringTBL.GetString(220014);
		case (int)BPLAYER_DEF_POSITION.eBPDP_2STBASE:		return kStringTBL.GetString(220015);
		case (int)BPLAYER_DEF_POSITION.eBPDP_3STBASE:		return kStringTBL.GetString(220016);
		case (int)BPLAYER_DEF_POSITION.eBPDP_SSMAN:			return kStringTBL.GetString(220018);
		case (int)BPLAYER_DEF_POSITION.eBPDP_LFMAN:			return kStringTBL.GetString(220019);
		case (int)BPLAYER_DEF_POSITION.eBPDP_CFMAN:			return kStringTBL.GetString(220017);
		case (int)BPLAYER_DEF_POSITION.eBPDP_RFMAN:			return kStringTBL.GetString(220020);
		case 100:											return kStringTBL.GetString(220024);
		case 101:											return kStringTBL.GetString(220023);
		}

		return "None";
	}

	/// <summary>
	/// Localized short name. The switch mixes BPLAYER_DEF_POSITION and BPLAYER_SUB_POSITION values,
	/// which compiles only because C# forbids duplicate case constants, so the two enums' numeric
	/// values must not overlap. LR and SU are returned as fixed text rather than table strings.
	/// </summary>
	public static string GetCardPositionCompactName(int position)
	{
		BCommonStringTBL kStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		switch (position)
		{
		case (int)BPLAYER_DEF_POSITION.eBPDP_DH:			return kStringTBL.GetString(220025);
		case (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER:		return kStringTBL.GetString(220026);
		case (int)BPLAYER_DEF_POSITION.eBPDP_CATCHER:		return kStringTBL.GetString(220027);
		case (int)BPLAYER_DEF_POSITION.eBPDP_1STBASE:		return kStringTBL.GetString(220028);
		case (int)BPLAYER_DEF_POSITION.eBPDP_2STBASE:		return kStringTBL.GetString(220029);
		case (int)BPLAYER_DEF_POSITION.eBPDP_3STBASE:		return kStringTBL.GetString(220030);
		case (int)BPLAYER_DEF_POSITION.eBPDP_SSMAN:			return kStringTBL.GetString(220031);
		case (int)BPLAYER_DEF_POSITION.eBPDP_LFMAN:			return kStringTBL.GetString(220032);
		case (int)BPLAYER_DEF_POSITION.eBPDP_CFMAN:			return kStringTBL.GetString(220033);
		case (int)BPLAYER_DEF_POSITION.eBPDP_RFMAN:			return kStringTBL.GetString(220034);
		case (int)BPLAYER_SUB_POSITION.eBPP_SPITCHER:		return kStringTBL.GetString(220035);
		case (int)BPLAYER_SUB_POSITION.eBPP_RPITCHER:		return kStringTBL.GetString(220036);
		case (int)BPLAYER_SUB_POSITION.eBPP_CPITCHER:		return kStringTBL.GetString(220037);
		case (int)BPLAYER_SUB_POSITION.eBPP_LRPITCHER:		return "LR";
		case (int)BPLAYER_SUB_POSITION.eBPP_SUPITCHER:		return "SU";
		}
		
		return "None";
	}

	/// <summary>
	/// Same mapping as GetCardPositionCompactName but with fixed English codes and no string-table
	/// access, so it works without the level manager.
	/// </summary>
	public static string GetCardPositionCompactNameEx(int position)
	{
		// 여긴 따로 다국어 처리 안하도록 한다
		switch (position)
		{
		case (int)BPLAYER_DEF_POSITION.eBPDP_DH:			return "DH";
		case (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER:		return "P";
		case (int)BPLAYER_DEF_POSITION.eBPDP_CATCHER:		return "C";
		case (int)BPLAYER_DEF_POSITION.eBPDP_1STBASE:		return "1B";
		case (int)BPLAYER_DEF_POSITION.eBPDP_2STBASE:		return "2B";
		case (int)BPLAYER_DEF_POSITION.eBPDP_3STBASE:		return "3B";
		case (int)BPLAYER_DEF_POSITION.eBPDP_SSMAN:			return "SS";
		case (int)BPLAYER_DEF_POSITION.eBPDP_LFMAN:			return "LF";
		case (int)BPLAYER_DEF_POSITION.eBPDP_CFMAN:			return "CF";
		case (int)BPLAYER_DEF_POSITION.eBPDP_RFMAN:			return "RF";
		case (int)BPLAYER_SUB_POSITION.eBPP_SPITCHER:		return "SP";
		case (int)BPLAYER_SUB_POSITION.eBPP_RPITCHER:		return "RP";
		case (int)BPLAYER_SUB_POSITION.eBPP_CPITCHER:		return "CP";
		case (int)BPLAYER_SUB_POSITION.eBPP_LRPITCHER:		return "LR";
		case (int)BPLAYER_SUB_POSITION.eBPP_SUPITCHER:		return "SU";
		}

		return "None";
	}

	/// <summary>
	/// Fills arrRand with a random permutation of 0 to arrCount-1, each value exactly once.
	/// arrCheck marks values already used, and a draw that hits a used value is retried until it
	/// finds a free one. Retries grow as the array fills, since the last slot has only a
	/// 1-in-arrCount chance per draw. With arrCount 0 the loop body never runs and the result is
	/// empty.
	/// </summary>
	public static void GetRandom(int arrCount, out int[] arrRand)
	{
		arrRand = new int[arrCount];

		bool[] arrCheck = new bool[arrCount];

		// The new bool array is already all false, so this loop only repeats that default.
		for (int i = 0; i < arrCount; ++i)
		{
			arrCheck[i] = false;
		}

		// The first draw happens outside the loop. Later iterations redraw only while the current
		// value is taken, so a value found free is used without another draw.
		int randomValue = UnityEngine.Random.Range(0, arrCount);

		for (int i = 0; i < arrRand.Length; ++i)
		{
			while (arrCheck[randomValue])
			{
				randomValue = UnityEngine.Random.Range(0, arrRand.Length);
			}

			arrRand[i] = randomValue;

			arrCheck[randomValue] = true;
		}
	}

	/// <summary>
	/// Maps a defensive position to the AI fielder role. DH and any unlisted value give eAPR_NONE.
	/// </summary>
	public static AIPLAYER_ROLE ConvertAIPlayerRole(BPLAYER_DEF_POSITION position)
	{
		switch (position)
		{
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:	return AIPLAYER_ROLE.eAPR_CATCHER;
		case BPLAYER_DEF_POSITION.eBPDP_PITCHER:	return AIPLAYER_ROLE.eAPR_PITCHER;
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:	return AIPLAYER_ROLE.eAPR_FBMAN;
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:	return AIPLAYER_ROLE.eAPR_SBMAN;
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:	return AIPLAYER_ROLE.eAPR_TBMAN;
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:		return AIPLAYER_ROLE.eAPR_SSMAN;
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:		return AIPLAYER_ROLE.eAPR_LFMAN;
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:		return AIPLAYER_ROLE.eAPR_CFMAN;
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:		return AIPLAYER_ROLE.eAPR_RFMAN;
		}
		return AIPLAYER_ROLE.eAPR_NONE;
	}

	/// <summary>
	/// Maps a defensive position to the on-field position enum. The pitcher is not listed, so it,
	/// DH and any unlisted value return eBPP_MAX as the no-match result.
	/// </summary>
	public static BPLAYER_POSITION ConvertAIPlayerPosition(BPLAYER_DEF_POSITION position)
	{
		switch (position)
		{
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:	return BPLAYER_POSITION.eBPP_CATCHER;
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:	return BPLAYER_POSITION.eBPP_1STBASE;
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:	return BPLAYER_POSITION.eBPP_2STBASE;
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:	return BPLAYER_POSITION.eBPP_3STBASE;
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:		return BPLAYER_POSITION.eBPP_SSMAN;
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:		return BPLAYER_POSITION.eBPP_LFMAN;
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:		return BPLAYER_POSITION.eBPP_CFMAN;
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:		return BPLAYER_POSITION.eBPP_RFMAN;
		}
		return BPLAYER_POSITION.eBPP_MAX;
	}

	/// <summary>
	/// Swaps each "run to base" state with its "back to base" counterpart and the reverse. Running
	/// home maps to itself, because there is no back-to-home state. Anything else gives eABR_NONE.
	/// </summary>
	public static AI_BASE_RUNNING GetAsLookBase(AI_BASE_RUNNING lookBase)
	{
		switch (lookBase)
		{
		case AI_BASE_RUNNING.eABR_TO_1B:	return AI_BASE_RUNNING.eABR_BACK_TO_1B;
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:return AI_BASE_RUNNING.eABR_TO_1B;
		case AI_BASE_RUNNING.eABR_TO_2B:	return AI_BASE_RUNNING.eABR_BACK_TO_2B;
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:return AI_BASE_RUNNING.eABR_TO_2B;
		case AI_BASE_RUNNING.eABR_TO_3B:	return AI_BASE_RUNNING.eABR_BACK_TO_3B;
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:return AI_BASE_RUNNING.eABR_TO_3B;
		case AI_BASE_RUNNING.eABR_TO_HOME:	return AI_BASE_RUNNING.eABR_TO_HOME;
		}
		return AI_BASE_RUNNING.eABR_NONE;
	}

	/// <summary>
	/// For a runner heading to a base, returns the state for going back to the base just left: 2B
	/// gives back to 1B, 3B back to 2B, and home back to 3B. Heading to 1B, and every back state,
	/// give eABR_NONE.
	/// </summary>
	public static AI_BASE_RUNNING ConvertBackBase(AI_BASE_RUNNING lookBase)
	{
		switch (lookBase)
		{
		case AI_BASE_RUNNING.eABR_TO_2B:	return AI_BASE_RUNNING.eABR_BACK_TO_1B;
		case AI_BASE_RUNNING.eABR_TO_3B:	return AI_BASE_RUNNING.eABR_BACK_TO_2B;
		case AI_BASE_RUNNING.eABR_TO_HOME:	return AI_BASE_RUNNING.eABR_BACK_TO_3B;
		}
		return AI_BASE_RUNNING.eABR_NONE;
	}

	/// <summary>
	/// Picks a Y value of 1.5 or 2.0 by distance band. The integer Random.Range(0, 9) yields 0 to
	/// 8, nine outcomes. Between 25 and 50, value &lt; 2 gives 2.0 with a 2-in-9 chance. Distances
	/// of exactly 25 or 50, zero or negative, or 50 and above all take the last branch, where value
	/// &lt; 5 gives 1.5 with a 5-in-9 chance and 2.0 otherwise.
	/// </summary>
	public static float CalcRandYValue(float fDist)
	{
		if( fDist>0 && fDist<25 ) return 1.5f;
		else if( fDist>25 && fDist<50 )
		{
			int value = UnityEngine.Random.Range(0, 9);
			if (value < 2) return 2.0f;
			return 1.5f;
		}
		else
		{
			int value = UnityEngine.Random.Range(0, 9);
			if (value < 5) return 1.5f;
			return 2.0f;
		}
	}

	/// <summary>
	/// Position of pos within min..max as a fraction, with no clamping: min 10, max 20 and pos 15
	/// give 0.5, and pos 25 gives 1.5. When max equals min, float division gives infinity or NaN.
	/// </summary>
	public static float Rate(float min, float max, float pos)
	{
		float length = max-min;
		float ratio = (pos - min) / length;
		return ratio;

	}

	/// <summary>
	/// Replaces each "^&amp;" marker in table text with the platform newline, so stored strings can
	/// carry line breaks.
	/// </summary>
	public static string GetLinePeedText(string text)
	{
		string result = text.Replace("^&", System.Environment.NewLine);
		return result;
	}

	/// <summary>
	/// Percent roll: true with about fValue% probability. Zero returns false before any draw. The
	/// float Random.Range includes both ends, so 100 or more always passes, and a negative value
	/// never does.
	/// </summary>
	public static bool CheckRandomPer100(float fValue)
	{
		if( fValue==0 ) return false;
		if( UnityEngine.Random.Range(0f, 100f) <= fValue ) return true;
		return false;
	}

	/// <summary>
	/// Float absolute value by sign test, with the same result as Mathf.Abs for ordinary values.
	/// </summary>
	public static float FABS(float fValue)
	{
		float value = fValue >= 0.0f ? fValue : -fValue;
		return value;
	}

	/// <summary>
	/// Integer absolute value. In the default unchecked context, negating int.MinValue wraps back
	/// to int.MinValue.
	/// </summary>
	public static int ABS(int value)
	{
		int returnValue = value >= 0 ? value : -value;
		return returnValue;
	}

	/// <summary>
	/// Checks a team name character by character and reports its language in lan. Digits and ASCII
	/// letters count 1 toward the weighted length. Latin-1 letters 191 to 255, Japanese kana, CJK
	/// unified ideographs and Hangul syllables count 2. Any other character, spaces included,
	/// rejects the name at once. lan starts as ENG and is overwritten by each kana, ideograph or
	/// Hangul character, so the last one seen decides it. For example, "ab가" weighs 1+1+2 = 4 and
	/// reports KOR. An empty string is rejected, and so is a weighted length over 16.
	/// </summary>
	public static bool CheckTeamName(string text, out LANGUAGE lan)
	{
		lan = LANGUAGE.ENG;

		if (text.Length == 0) return false;
		byte length = 0;
		for (int i = 0; i < text.Length; i++)
		{
			// 숫자
			if ((int)text[i] >= '0' && (int)text[i] <= '9')
				length++;
			// 영어
			else if (((int)text[i] >= 'A' && (int)text[i] <= 'Z') ||
			((int)text[i] >= 'a' && (int)text[i] <= 'z'))
			{
				length++;
			}
			// 영어2
			else if ((int)text[i] >= 191 && (int)text[i] <= 255)
			{
				length += 2;
			}
			// 일본
			else if (((int)text[i] >= 12352 && (int)text[i] <= 12447) ||
			((int)text[i] >= 12448 && (int)text[i] <= 12543))
			{
				lan = LANGUAGE.JP;
				length += 2;
			}
			// 중국
			else if ((int)text[i] >= 19968 && (int)text[i] <= 40895)
			{
				lan = LANGUAGE.CHI;
				length += 2;
			}
			// 한국
			else if ((int)text[i] >= 44032 && (int)text[i] <= 55203)
			{
				lan = LANGUAGE.KOR;
				length += 2;
			}
			else
			{
				return false;
			}
		}
		// 캐릭터 기준이라 일단 둘다 16 자로
		if (length > 16) return false;
		return true;
	}

	/// <summary>
	/// Computes a table-defined team's average batting, running, fielding and pitching from the
	/// team table's lineup. A missing team logs and returns after setting only m_teamUID, before
	/// Init, so the other fields keep whatever the caller's TeamRate held. One BPlayerCardBaseInfo
	/// is re-initialized for each card ID rather than allocated per player.
	/// </summary>
	public static void CalcTeamRate(byte teamUID, TeamRate teamRate)
	{
		BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam info;
		teamRate.m_teamUID = teamUID;

		if (teamTBL.FindFromTBL(teamRate.m_teamUID, out info) == false)
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamRate.m_teamUID);
			return;
		}

		BPlayerCardBaseInfo item = new BPlayerCardBaseInfo();
		teamRate.Init();
		int batterCount = 0;
		int pitcherCount = 0;

		// Nine starting batters. Batting adds three stats per player and fielding adds two, which
		// sets the divisors below.
		for (int i = 0; i < 9; ++i)
		{
			item.initialize(info.m_StartingBatterLineUp[i]);
			teamRate.AddValue(TEAM_ABLITY.BATTING, item.GetBatterContactL() + item.GetBatterContactR() + item.GetBatterPower());
			teamRate.AddValue(TEAM_ABLITY.RUNNING, item.GetCommonSpeed());
			teamRate.AddValue(TEAM_ABLITY.FIELDING, item.GetCommonDefence() + item.GetCommonThrow());
			batterCount++;
		}

		// Five starting pitchers, then six sub pitchers. Each adds three stats to PITCHING, giving
		// eleven pitchers in total.
		for (int i = 0; i < 5; ++i)
		{
			item.initialize(info.m_StartingPitcher[i]);
			teamRate.AddValue(TEAM_ABLITY.PITCHING, item.GetPitcherControl() + item.GetPitcherSpeed() + item.GetCommonSpirits());
			pitcherCount++;
		}

		for(int i = 0; i < 6; ++i)
		{
			item.initialize(info.m_SubPitcher[i]);
			teamRate.AddValue(TEAM_ABLITY.PITCHING, item.GetPitcherControl() + item.GetPitcherSpeed() + item.GetCommonSpirits());
			pitcherCount++;
		}

		// Sums become per-stat averages. With the fixed counts this is batting / 27, pitching /
		// 33, fielding / 18 and running / 9.
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.BATTING] /= (batterCount * 3);
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.PITCHING] /= (pitcherCount * 3);
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.FIELDING] /= (batterCount * 2);
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.RUNNING] /= batterCount;
	}

	/// <summary>
	/// Computes the player's own team averages from the equipped card slots. Each base stat is
	/// combined with the card's added status through GameRule.CalcStat. Only slots whose card has a
	/// positive unique ID are counted, so empty slots are skipped and do not dilute the averages.
	/// If the card manager is not loaded yet, it is first filled with the default data for the
	/// stored team UID, so the slots can be read.
	/// </summary>
	public static void CalcMyTeamRate(byte teamUID, TeamRate teamRate)
	{
		PlayerCard card = null;
		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		teamRate.m_teamUID = teamUID;

		if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded() == false)
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		}

		// Init runs after m_teamUID is set.
		teamRate.Init();
		int batterCount = 0;
		int pitcherCount = 0;

		for (int i = 0; i < 9; ++i)
		{
			// The slot index follows the loop, while batterCount moves forward only when a
			// filled card is counted.
			card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
			if (card.GetUniqueID() > 0)
			{
				baseInfo.initialize(card.GetCardID());
				teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterContactL(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterContactR(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterPower(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.RUNNING, GameRule.CalcStat(baseInfo.GetCommonSpeed(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 5));
				// Fielding takes three entries per batter: base defence, the card's stat for its
				// assigned defensive position, and throw. The final divisor for fielding is
				// therefore batterCount * 3, not * 2 as in CalcTeamRate.
				teamRate.AddValue(TEAM_ABLITY.FIELDING, baseInfo.GetCommonDefence());
				teamRate.AddValue(TEAM_ABLITY.FIELDING, card.GetBatterPositionStat((BPLAYER_DEF_POSITION)card.GetDefensePosition()));
				teamRate.AddValue(TEAM_ABLITY.FIELDING, GameRule.CalcStat(baseInfo.GetCommonThrow(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 5));
				batterCount++;
			}
		}

		// Batter slots 9 to 13 hold the bench. They are scored the same way as the lineup and
		// counted in the same batterCount.
		for (int i = 0; i < 5; ++i)
		{
			card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 9 + i);
			if (card.GetUniqueID() > 0)
			{
				baseInfo.initialize(card.GetCardID());
				teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterContactL(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterContactR(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterPower(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.RUNNING, GameRule.CalcStat(baseInfo.GetCommonSpeed(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.FIELDING, baseInfo.GetCommonDefence());
				teamRate.AddValue(TEAM_ABLITY.FIELDING, card.GetBatterPositionStat((BPLAYER_DEF_POSITION)card.GetDefensePosition()));
				teamRate.AddValue(TEAM_ABLITY.FIELDING, GameRule.CalcStat(baseInfo.GetCommonThrow(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 5));
				batterCount++;
			}
		}

		// Pitcher slots 0 to 4 are the starters and slots 5 to 10 the relievers. Each filled slot
		// adds three CalcStat values to PITCHING.
		for (int i = 0; i < 5; ++i)
		{
			card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
			if (card.GetUniqueID() > 0)
			{
				baseInfo.initialize(card.GetCardID());
				teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat((int)baseInfo.GetPitcherControl(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat((int)baseInfo.GetPitcherSpeed(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat(baseInfo.GetCommonSpirits(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 5));
				pitcherCount++;
			}
		}
		
		for (int i = 0; i < 6; ++i)
		{
			card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5 + i);
			if (card.GetUniqueID() > 0)
			{
				baseInfo.initialize(card.GetCardID());
				teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat((int)baseInfo.GetPitcherControl(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat((int)baseInfo.GetPitcherSpeed(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 5));
				teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat(baseInfo.GetCommonSpirits(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 5));
				pitcherCount++;
			}
		}

		// Divisors use the filled-slot counts, each multiplied by the number of values that stat
		// received per player.
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.BATTING] /= (batterCount * 3);
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.PITCHING] /= (pitcherCount * 3);
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.FIELDING] /= (batterCount * 3);
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.RUNNING] /= batterCount;
	}

	/// <summary>
	/// Same computation as CalcMyTeamRate, but reading the network opponent's card manager. Every
	/// slot is scored, with no unique-ID check, so each slot is expected to hold a card.
	/// </summary>
	public static void CalcNetworkOtherTeamRate(byte teamUID, TeamRate teamRate)
	{
		PlayerCard card = null;
		BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
		teamRate.m_teamUID = teamUID;

		if (GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.IsLoaded() == false)
		{
		}

		teamRate.Init();
		int batterCount = 0;
		int pitcherCount = 0;

		for (int i = 0; i < 9; ++i)
		{
			// batterCount serves as the slot index. It rises by one every iteration, so the two
			// batter loops read slots 0 to 13 in order, and the pitcher loops read slots 0 to 10
			// through pitcherCount.
			card = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterCount);
			baseInfo.initialize(card.GetCardID());
			teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterContactL(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterContactR(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterPower(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.RUNNING, GameRule.CalcStat(baseInfo.GetCommonSpeed(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.FIELDING, baseInfo.GetCommonDefence());
			teamRate.AddValue(TEAM_ABLITY.FIELDING, card.GetBatterPositionStat((BPLAYER_DEF_POSITION)card.GetDefensePosition()));
			teamRate.AddValue(TEAM_ABLITY.FIELDING, GameRule.CalcStat(baseInfo.GetCommonThrow(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 5));
			batterCount++;
		}

		for (int i = 0; i < 5; ++i)
		{
			card = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterCount);
			baseInfo.initialize(card.GetCardID());
			teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterContactL(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterContactR(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.BATTING, GameRule.CalcStat(baseInfo.GetBatterPower(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.B_POWER), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.RUNNING, GameRule.CalcStat(baseInfo.GetCommonSpeed(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPEED), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.FIELDING, baseInfo.GetCommonDefence());
			teamRate.AddValue(TEAM_ABLITY.FIELDING, card.GetBatterPositionStat((BPLAYER_DEF_POSITION)card.GetDefensePosition()));
			teamRate.AddValue(TEAM_ABLITY.FIELDING, GameRule.CalcStat(baseInfo.GetCommonThrow(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_THROW), 0, 5));
			batterCount++;
		}

		for (int i = 0; i < 5; ++i)
		{
			card = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherCount);
			baseInfo.initialize(card.GetCardID());
			teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat((int)baseInfo.GetPitcherControl(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat((int)baseInfo.GetPitcherSpeed(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat(baseInfo.GetCommonSpirits(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 5));
			pitcherCount++;
		}
		
		for (int i = 0; i < 6; ++i)
		{
			card = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherCount);
			baseInfo.initialize(card.GetCardID());
			teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat((int)baseInfo.GetPitcherControl(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat((int)baseInfo.GetPitcherSpeed(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.P_SPEED), 0, 5));
			teamRate.AddValue(TEAM_ABLITY.PITCHING, GameRule.CalcStat(baseInfo.GetCommonSpirits(), card.GetTotalAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS), 0, 5));
			pitcherCount++;
		}

		// With every slot counted, the divisors are fixed: batting and fielding / 42, pitching /
		// 33, running / 14.
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.BATTING] /= (batterCount * 3);
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.PITCHING] /= (pitcherCount * 3);
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.FIELDING] /= (batterCount * 3);
		teamRate.m_TeamAbility[(int)TEAM_ABLITY.RUNNING] /= batterCount;
	}

	/// <summary>
	/// Delegates the grade for an average to the team-rate table and casts the returned value to
	/// TEAM_RATE.
	/// </summary>
	public static TEAM_RATE GetTeamRate(int avg)
	{
		BCommonTeamRateTBL kStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_TEAM_RATE_TBL) as BCommonTeamRateTBL;
		return (TEAM_RATE)kStringTBL.GetTeamRate(avg);
	}

	/// <summary>
	/// Steps down from 1.0 by 0.05 for each 5-point threshold missed. The thresholds are 98, 93, 88
	/// and so on down to 43, the last value the loop reaches. For example, avg 90 misses 98 and 93
	/// and matches 88, giving about 0.90. Anything below 43 returns 0.4. Repeated float subtraction
	/// makes each step approximate.
	/// </summary>
	public static float GetTeamRateGrade(int avg)
	{
		float rate = 1f;
		for (int i = 98; i > 40; i -= 5)
		{
			if (avg >= i) return rate;
			rate -= 0.05f;
		}
		return 0.4f;
	}

	/// <summary>
	/// Localized kind name followed by one shared suffix string, joined with a space. An unlisted
	/// kind returns "none kind".
	/// </summary>
	public static string GetPlayerKindText(PLAYERCARD_KIND kind)
	{
		BCommonStringTBL kStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		switch (kind)
		{
		case PLAYERCARD_KIND.BASIC:			return string.Format("{0} {1}", kStringTBL.GetString(220778), kStringTBL.GetString(220904));
		case PLAYERCARD_KIND.REGULAR:		return string.Format("{0} {1}", kStringTBL.GetString(220779), kStringTBL.GetString(220904));
		case PLAYERCARD_KIND.STAR:			return string.Format("{0} {1}", kStringTBL.GetString(220414), kStringTBL.GetString(220904));
		case PLAYERCARD_KIND.GOLDEN:		return string.Format("{0} {1}", kStringTBL.GetString(220780), kStringTBL.GetString(220904));
		case PLAYERCARD_KIND.LEGEND:		return string.Format("{0} {1}", kStringTBL.GetString(220781), kStringTBL.GetString(220904));
		case PLAYERCARD_KIND.CAREERHIGH:	return string.Format("{0} {1}", kStringTBL.GetString(220902), kStringTBL.GetString(220904));
		case PLAYERCARD_KIND.ELITE:			return string.Format("{0} {1}", kStringTBL.GetString(220903), kStringTBL.GetString(220904));
		}
		return "none kind";
	}

	/// <summary>
	/// Builds reward text. Two specific reward IDs are shown as "count name" with a string-table
	/// name. Any other ID is looked up in the item table and shown as "name (count)". An ID found
	/// in neither place yields an empty string.
	/// </summary>
	public static string GetMissionRewardName(uint rewardID, uint count)
	{
		BCommonStringTBL kStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		string resultString=string.Empty;
		if( rewardID==43000015 )
		{
			resultString = string.Format("{0} {1}", count, kStringTBL.GetString(220271));
		}
		else if( rewardID==43000016 )
		{
			resultString = string.Format("{0} {1}", count, kStringTBL.GetString(220414));
		}
		else
		{
			BItemTBL kItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;	
			ItemInfo kItemInfo = null;	
			if (kItemTBL.FindFromTBL(rewardID, out kItemInfo))	
			{		
				resultString = string.Format("{0} ({1})", kStringTBL.GetString(kItemInfo.ItemNameIndex), count);	
			}
		}
		return resultString;
	}
	
	public static string GetLeagueTypeString(LEAGUE_TYPE type)
	{
		BCommonStringTBL kStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		switch (type)
		{
		case LEAGUE_TYPE.eLT_1_3_TIME: return kStringTBL.GetString(1009010);
		case LEAGUE_TYPE.eLT_2_3_TIME: return kStringTBL.GetString(1009009);
		case LEAGUE_TYPE.eLT_FULL_TIME: return kStringTBL.GetString(1009008);
		}
		return "-";
	}

	public static string GetLeagueLevelString(LEAGUE_LEVEL level)
	{
		BCommonStringTBL kStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		switch (level)
		{
		case LEAGUE_LEVEL.eLL_EASY: return kStringTBL.GetString(1008022);
		case LEAGUE_LEVEL.eLL_NORMAL: return kStringTBL.GetString(1008021);
		case LEAGUE_LEVEL.eLL_HARD: return kStringTBL.GetString(1008020);
		}
		return "-";
	}

	/// <summary>
	/// Builds the season-result label for the player's team, whose division is read from the stored
	/// team UID. Regular season, wild card and division series use the division's string followed
	/// directly by rank. Championship uses a per-division string, the world series picks one of two
	/// strings by league side, and a world series win uses a single string. Any other type or
	/// division leaves the string empty.
	/// </summary>
	public static string GetLeagueResultString(SERIES_TYPE type, int rank)
	{
		string str = string.Empty;
		BCommonStringTBL kStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		byte teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		LEAGUE_DIVISION division = GetDivision(teamUID);

		switch (type)
		{
		case SERIES_TYPE.eST_PENNANT_RACE:
		case SERIES_TYPE.eST_WILDCARD:
		case SERIES_TYPE.eST_DIVISION_SERIES:
			switch (division)
			{
			case LEAGUE_DIVISION.eLD_AL_EAST:
				str = string.Format("{0}{1}", kStringTBL.GetString(1012051), rank);
				break;
			case LEAGUE_DIVISION.eLD_AL_CENTRAL:
				str = string.Format("{0}{1}", kStringTBL.GetString(1012052), rank);
				break;
			case LEAGUE_DIVISION.eLD_AL_WEST:
				str = string.Format("{0}{1}", kStringTBL.GetString(1012053), rank);
				break;
			case LEAGUE_DIVISION.eLD_NL_EAST:
				str = string.Format("{0}{1}", kStringTBL.GetString(1012054), rank);
				break;
			case LEAGUE_DIVISION.eLD_NL_CENTRAL:
				str = string.Format("{0}{1}", kStringTBL.GetString(1012055), rank);
				break;
			case LEAGUE_DIVISION.eLD_NL_WEST:
				str = string.Format("{0}{1}", kStringTBL.GetString(1012056), rank);
				break;
			}
			break;

		case SERIES_TYPE.eST_CHAMPION_SHIP:
			switch (division)
			{
			case LEAGUE_DIVISION.eLD_AL_EAST:
				str = kStringTBL.GetString(1012045);
				break;
			case LEAGUE_DIVISION.eLD_AL_CENTRAL:
				str = kStringTBL.GetString(1012046);
				break;
			case LEAGUE_DIVISION.eLD_AL_WEST:
				str = kStringTBL.GetString(1012047);
				break;
			case LEAGUE_DIVISION.eLD_NL_EAST:
				str = kStringTBL.GetString(1012048);
				break;
			case LEAGUE_DIVISION.eLD_NL_CENTRAL:
				str = kStringTBL.GetString(1012049);
				break;
			case LEAGUE_DIVISION.eLD_NL_WEST:
				str = kStringTBL.GetString(1012050);
				break;
			}
			break;

		case SERIES_TYPE.eST_WORLD_SERIES:
			switch (division)
			{
			case LEAGUE_DIVISION.eLD_AL_WEST:
			case LEAGUE_DIVISION.eLD_AL_CENTRAL:
			case LEAGUE_DIVISION.eLD_AL_EAST:
				str = kStringTBL.GetString(1012043);
				break;

			case LEAGUE_DIVISION.eLD_NL_WEST:
			case LEAGUE_DIVISION.eLD_NL_CENTRAL:
			case LEAGUE_DIVISION.eLD_NL_EAST:
				str = kStringTBL.GetString(1012044);
				break;
			}
			break;

		case SERIES_TYPE.eST_WORLD_SERIES_WIN:
			str = kStringTBL.GetString(1012042);
			break;
		}

		return str;
	}

	/// <summary>
	/// Display color for a card kind. BASIC, REGULAR and any unlisted kind all return white.
	/// </summary>
	public static Color GetPlayerCardKindColor(PLAYERCARD_KIND kind)
	{
		switch (kind)
		{
		case PLAYERCARD_KIND.BASIC:		return Color.white;
		case PLAYERCARD_KIND.REGULAR:	return Color.white;
		case PLAYERCARD_KIND.STAR:		return new Color(0.51f, 1f, 0f);
		case PLAYERCARD_KIND.GOLDEN:	return new Color(1f, 0.69f, 0f);
		case PLAYERCARD_KIND.LEGEND:	return new Color(1f, 0f, 0.015f);
		case PLAYERCARD_KIND.CAREERHIGH:return new Color(1f, 0f, 0.761f);
		case PLAYERCARD_KIND.ELITE:		return new Color(0.019f, 0.7f, 1f);
		}

		return Color.white;
	}

	/// <summary>
	/// Star texture path for a card kind, which follows the same grouping as GetPlayerCardKindColor
	/// and defaults to the white star.
	/// </summary>
	public static string GetPlayerCardKindFile(PLAYERCARD_KIND kind)
	{
		switch (kind)
		{
		case PLAYERCARD_KIND.BASIC:		return "UITexture/star_white";
		case PLAYERCARD_KIND.REGULAR:	return "UITexture/star_white";
		case PLAYERCARD_KIND.STAR:		return "UITexture/star_green";
		case PLAYERCARD_KIND.GOLDEN:	return "UITexture/star_yellow";
		case PLAYERCARD_KIND.LEGEND:	return "UITexture/star_red";
		case PLAYERCARD_KIND.CAREERHIGH:return "UITexture/star_violet";
		case PLAYERCARD_KIND.ELITE:		return "UITexture/star_blue";
		}

		return "UITexture/star_white";
	}
	
	public static void OnGUI()
	{
	}

	/// <summary>
	/// Concatenates 2 to 5 objects. The params array is passed directly as AppendFormat's argument
	/// array, and each count has its own placeholder pattern. Other counts log and return null.
	/// </summary>
	public static string GetCompleteString(params object[] args)
	{
		if (args.Length < 2 || args.Length > 5)
		{
			Debug.Log("GetCompleteString args error!!!");
			return null;
		}

		System.Text.StringBuilder builder = new System.Text.StringBuilder();

		switch (args.Length)
		{
		case 2:	builder.AppendFormat("{0}{1}", args);	break;
		case 3:	builder.AppendFormat("{0}{1}{2}", args);break;
		case 4:	builder.AppendFormat("{0}{1}{2}{3}", args);break;
		case 5:	builder.AppendFormat("{0}{1}{2}{3}{4}", args);break;
		}

		return builder.ToString();
	}

	/// <summary>
	/// Formats an outs total as innings pitched with partial innings after a dot: 9 outs give "3"
	/// and 7 outs give "2.1". The digit after the dot is the outs count, not a decimal fraction.
	/// </summary>
	public static string GetInningText(int outs)
	{
		int innings = outs / 3;
		int remains = outs % 3;

		if( remains==0 ) return innings.ToString();
		else return string.Format("{0}.{1}", innings , remains);
	}

	/// <summary>
	/// Same labels as GetDivisionText, each preceded by a bracketed hex color tag for the label. AL
	/// entries share one tag and NL entries another, and an unknown division returns just the AL
	/// tag with no text.
	/// </summary>
	public static string GetDivisionText2(LEAGUE_DIVISION division)
	{
		switch (division)
		{
		case LEAGUE_DIVISION.eLD_AL_CENTRAL:	return "[C90101]AL CENTRAL";
		case LEAGUE_DIVISION.eLD_AL_EAST:		return "[C90101]AL EAST";
		case LEAGUE_DIVISION.eLD_AL_WEST:		return "[C90101]AL WEST";
		case LEAGUE_DIVISION.eLD_NL_CENTRAL:	return "[72B7F8]NL CENTRAL";
		case LEAGUE_DIVISION.eLD_NL_EAST:		return "[72B7F8]NL EAST";
		case LEAGUE_DIVISION.eLD_NL_WEST:		return "[72B7F8]NL WEST";
		case LEAGUE_DIVISION.eLD_NL_WC:			return "[72B7F8]NL WILD CARD";
		case LEAGUE_DIVISION.eLD_AL_WC:			return "[C90101]AL WILD CARD";
		}
		return "[C90101]";
	}

	public static string GetDivisionText(LEAGUE_DIVISION division)
	{
		switch (division)
		{
		case LEAGUE_DIVISION.eLD_AL_CENTRAL:	return "AL CENTRAL";
		case LEAGUE_DIVISION.eLD_AL_EAST:		return "AL EAST";
		case LEAGUE_DIVISION.eLD_AL_WEST:		return "AL WEST";
		case LEAGUE_DIVISION.eLD_NL_CENTRAL:	return "NL CENTRAL";
		case LEAGUE_DIVISION.eLD_NL_EAST:		return "NL EAST";
		case LEAGUE_DIVISION.eLD_NL_WEST:		return "NL WEST";
		case LEAGUE_DIVISION.eLD_NL_WC:			return "NL WILD CARD";
		case LEAGUE_DIVISION.eLD_AL_WC:			return "AL WILD CARD";
		}
		return string.Empty;
	}

	/// <summary>
	/// Full English series name. Both division-series brackets of a league map to one name, and
	/// anything unlisted yields an empty string.
	/// </summary>
	public static string GetSeriesText(POST_SEASON_MATCH series)
	{
		switch (series)
		{
		case POST_SEASON_MATCH.ePSM_AL_WC:		return "AL WILD CARD";
		case POST_SEASON_MATCH.ePSM_AL_DS1:
		case POST_SEASON_MATCH.ePSM_AL_DS2:		return "AL DIVISION SERIES";
		case POST_SEASON_MATCH.ePSM_AL_CS:		return "AL CHAMPIONSHIP SERIES";
		case POST_SEASON_MATCH.ePSM_NL_WC:		return "NL WILD CARD";
		case POST_SEASON_MATCH.ePSM_NL_DS1:
		case POST_SEASON_MATCH.ePSM_NL_DS2:		return "NL DIVISION SERIES";
		case POST_SEASON_MATCH.ePSM_NL_CS:		return "NL CHAMPIONSHIP SERIES";
		case POST_SEASON_MATCH.ePSM_WS:			return "WORLD SERIES";
		}
		return string.Empty;
	}

	public static string GetSeriesInitialText(POST_SEASON_MATCH series)
	{
		switch (series)
		{
		case POST_SEASON_MATCH.ePSM_AL_WC:		return "ALWC";
		case POST_SEASON_MATCH.ePSM_AL_DS1:
		case POST_SEASON_MATCH.ePSM_AL_DS2:		return "ALDS";
		case POST_SEASON_MATCH.ePSM_AL_CS:		return "ALCS";
		case POST_SEASON_MATCH.ePSM_NL_WC:		return "NLWC";
		case POST_SEASON_MATCH.ePSM_NL_DS1:
		case POST_SEASON_MATCH.ePSM_NL_DS2:		return "NLDS";
		case POST_SEASON_MATCH.ePSM_NL_CS:		return "NLCS";
		case POST_SEASON_MATCH.ePSM_WS:			return "WS";
		}
		return string.Empty;
	}

	/// <summary>
	/// Small icon sprite name per postseason match. Both wild cards share one sprite, ePSM_NONE has
	/// its own generic sprite, and an unlisted value returns an empty string.
	/// </summary>
	public static string GetPSSeriesIconSmall(POST_SEASON_MATCH series)
	{
		switch (series)
		{
		case POST_SEASON_MATCH.ePSM_AL_WC:		return "WC_165x85";
		case POST_SEASON_MATCH.ePSM_NL_WC:		return "WC_165x85";
		case POST_SEASON_MATCH.ePSM_AL_DS1:		return "ALDS_165x85";
		case POST_SEASON_MATCH.ePSM_AL_DS2:		return "ALDS_165x85";
		case POST_SEASON_MATCH.ePSM_AL_CS:		return "ALCS_165x85";
		case POST_SEASON_MATCH.ePSM_NL_DS1:		return "NLDS_165x85";
		case POST_SEASON_MATCH.ePSM_NL_DS2:		return "NLDS_165x85";
		case POST_SEASON_MATCH.ePSM_NL_CS:		return "NLCS_165x85";
		case POST_SEASON_MATCH.ePSM_WS:			return "WS_165x85";
		case POST_SEASON_MATCH.ePSM_NONE:		return "PS_165x85";
		}
		return string.Empty;
	}

	/// <summary>
	/// Large icon sprite name. Unlike the small and medium sets there is no ePSM_NONE entry, so it
	/// returns an empty string.
	/// </summary>
	public static string GetPSSeriesIconBig(POST_SEASON_MATCH series)
	{
		switch (series)
		{
		case POST_SEASON_MATCH.ePSM_AL_WC:	return "Wild_Card_370x170";
		case POST_SEASON_MATCH.ePSM_NL_WC:	return "Wild_Card_370x170";
		case POST_SEASON_MATCH.ePSM_AL_DS1:	return "ALDS_370x170";
		case POST_SEASON_MATCH.ePSM_AL_DS2:	return "ALDS_370x170";
		case POST_SEASON_MATCH.ePSM_AL_CS:	return "ALCS_370x170";
		case POST_SEASON_MATCH.ePSM_NL_DS1:	return "NLDS_370x170";
		case POST_SEASON_MATCH.ePSM_NL_DS2:	return "NLDS_370x170";
		case POST_SEASON_MATCH.ePSM_NL_CS:	return "NLCS_370x170";
		case POST_SEASON_MATCH.ePSM_WS:		return "WS_370x170";
		}
		return string.Empty;
	}

	/// <summary>
	/// Medium icon sprite name. It covers the same cases as GetPSSeriesIconSmall, including
	/// ePSM_NONE.
	/// </summary>
	public static string GetPSSeriesIcon(POST_SEASON_MATCH series)
	{
		switch (series)
		{
		case POST_SEASON_MATCH.ePSM_AL_WC:	return "152 wildcard generic";
		case POST_SEASON_MATCH.ePSM_NL_WC:	return "152 wildcard generic";
		case POST_SEASON_MATCH.ePSM_AL_DS1:	return "152 alds";
		case POST_SEASON_MATCH.ePSM_AL_DS2:	return "152 alds";
		case POST_SEASON_MATCH.ePSM_AL_CS:	return "152 alcs";
		case POST_SEASON_MATCH.ePSM_NL_DS1:	return "152 nlds";
		case POST_SEASON_MATCH.ePSM_NL_DS2:	return "152 nlds";
		case POST_SEASON_MATCH.ePSM_NL_CS:	return "152 nlcs";
		case POST_SEASON_MATCH.ePSM_WS:		return "152 world series";
		case POST_SEASON_MATCH.ePSM_NONE:		return "152 postseason";
		}
		return string.Empty;
	}

	/// <summary>
	/// Icon for a series stage, choosing the AL or NL variant from the stored league data. The wild
	/// card and both world series stages are shared by the two leagues.
	/// </summary>
	public static string GetPSSeriesIconForSeries(SERIES_TYPE series)
	{
		bool isAl = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.IsAL();
		switch (series)
		{
		case SERIES_TYPE.eST_PENNANT_RACE:		if (isAl) return "152 al";
												else return "152 nl";
		case SERIES_TYPE.eST_WILDCARD:			return "152 wildcard generic";
		case SERIES_TYPE.eST_DIVISION_SERIES:	if (isAl) return "152 alds"; else return "152 nlds";
		case SERIES_TYPE.eST_CHAMPION_SHIP:		if (isAl) return "152 alcs"; else return "152 nlcs";
		case SERIES_TYPE.eST_WORLD_SERIES:
		case SERIES_TYPE.eST_WORLD_SERIES_WIN:	return "152 world series";
		}
		return string.Empty;
	}

	/// <summary>
	/// Reads the team's division number from the team-ID table and casts it to LEAGUE_DIVISION. A
	/// missing team logs and returns eLD_NONE.
	/// </summary>
	public static LEAGUE_DIVISION GetDivision(byte teamUID)
	{
		TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;

		TeamID info;
		if (teamIDTBL.FindFromTBL(teamUID, out info) == false)
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + teamUID);
			return LEAGUE_DIVISION.eLD_NONE;
		}
		return (LEAGUE_DIVISION)info.m_Division;
	}

	/// <summary>
	/// Splits by division number: 3 or below counts as NL and anything higher as AL. A missing team
	/// logs and returns MAX.
	/// </summary>
	public static TEAM_LEAGUE GetLeague(byte teamUID)
	{
		TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;

		TeamID info;
		if (teamIDTBL.FindFromTBL(teamUID, out info) == false)
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + teamUID);
			return TEAM_LEAGUE.MAX;
		}
		if (info.m_Division <= 3) return TEAM_LEAGUE.NL;
		else return TEAM_LEAGUE.AL;
	}

	/// <summary>
	/// Team name in the requested form. uid 0 returns null without a lookup, an unknown uid logs
	/// and returns "none", and any other name type falls back to m_Name.
	/// </summary>
	public static string GetTeamName(byte uid, TEAM_NAME_TYPE type)
	{
		if( uid==0 ) return null;
		
		TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_ID_TBL ) as TeamIDTBL;

		TeamID info;
		if (teamIDTBL.FindFromTBL(uid, out info) == false)
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + uid);
			return "none";
		}
		
		switch (type)
		{
		case TEAM_NAME_TYPE.eTNT_INITIAL:	return info.m_Initial;
		case TEAM_NAME_TYPE.eTNT_FULL:		return info.m_FullName;
		case TEAM_NAME_TYPE.eTNT_NICK:		return info.m_NickName;
		}
		return info.m_Name;
	}

	/// <summary>
	/// Returns the small (26x26) icon entry from the team's icon array, with the same 0 and
	/// missing-ID results as GetTeamName.
	/// </summary>
	public static string GetTeamIcon_s(byte uid)
	{
		if( uid==0 ) return null;

		TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_ID_TBL ) as TeamIDTBL;

		TeamID info;
		if (teamIDTBL.FindFromTBL(uid, out info) == false)
		{
			Debug.LogError("TeamIDTBL ID not Exist!! ID : " + uid);
			return "none";
		}

		return info.m_Icon[(int)TEAM_ICON.SIZE_26x26];
	}

	// 현 경기일정 문자열을 만들어준다
	public static string GetLeagueString()
	{
		// m_LeagueMyRound is zero-based, so each display below adds 1.
		int iMyRound = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyRound;
		string sDate = string.Empty;
		string sMessage = string.Empty;
		
		// In the postseason, the message names the series, the game number and the series length:
		// 5 for division series and 7 for championship and world series. Wild card shows only its
		// name. A position not listed leaves the message empty.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason)
		{
			switch (GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_myPosition)
			{
			case POST_SEASON_MATCH.ePSM_AL_WC:
				sMessage = BCommonStringTBL.GetStringG(1009137);	// Wild card
				break;
			case POST_SEASON_MATCH.ePSM_AL_DS1:
			case POST_SEASON_MATCH.ePSM_AL_DS2:
				sDate = string.Format(BCommonStringTBL.GetStringG(1011006), (iMyRound + 1));
				sMessage = string.Format("{0} {1} ({2}/{3})", BCommonStringTBL.GetStringG(1011002), sDate, iMyRound + 1, 5);
				break;
			case POST_SEASON_MATCH.ePSM_AL_CS:
				sDate = string.Format(BCommonStringTBL.GetStringG(1011006), (iMyRound + 1));
				sMessage = string.Format("{0} {1} ({2}/{3})", BCommonStringTBL.GetStringG(1011004), sDate, iMyRound + 1, 7);
				break;
			case POST_SEASON_MATCH.ePSM_NL_WC:
				sMessage = BCommonStringTBL.GetStringG(1009138);	// Wild card
				break;
			case POST_SEASON_MATCH.ePSM_NL_DS1:
			case POST_SEASON_MATCH.ePSM_NL_DS2:
				sDate = string.Format(BCommonStringTBL.GetStringG(1011006), (iMyRound + 1));
				sMessage = string.Format("{0} {1} ({2}/{3})", BCommonStringTBL.GetStringG(1011001), sDate, iMyRound + 1, 5);
				break;
			case POST_SEASON_MATCH.ePSM_NL_CS:
				sDate = string.Format(BCommonStringTBL.GetStringG(1011006), (iMyRound + 1));
				sMessage = string.Format("{0} {1} ({2}/{3})", BCommonStringTBL.GetStringG(1011003), sDate, iMyRound + 1, 7);
				break;
			case POST_SEASON_MATCH.ePSM_WS:
				sDate = string.Format(BCommonStringTBL.GetStringG(1011006), (iMyRound + 1));
				sMessage = string.Format("{0} {1} ({2}/{3})", BCommonStringTBL.GetStringG(1011005), sDate, iMyRound + 1, 7);
				break;
			}
		}
		else
		{
			// In the regular season, the total comes from the league's match count instead of a
			// fixed series length.
			sDate = string.Format(BCommonStringTBL.GetStringG(1011006), (iMyRound+1));
			sMessage = string.Format("{0} {1} ({2}/{3})", BCommonStringTBL.GetStringG(1019021), sDate, iMyRound+1, GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount);
		}			
		return sMessage;
	}

	/// <summary>
	/// Switches a navigation button between home sprites and back-arrow sprites. A null object is
	/// ignored. The object must carry a UIImageButton, because each assignment fetches it again
	/// with GetComponent.
	/// </summary>
	public static void ChangeHomeBtn(GameObject go, bool bHome)
	{
		if( go==null ) return;

		if (bHome)
		{
			go.GetComponent<UIImageButton>().normalsprite = "navigation-home-normal";
			go.GetComponent<UIImageButton>().hoversprite = "navigation-home-over";
			go.GetComponent<UIImageButton>().pressedsprite = "navigation-home-over";
			go.GetComponent<UIImageButton>().disabledSprite = "navigation-home-disable";
		}
		else
		{
			go.GetComponent<UIImageButton>().normalsprite = "navigation-arrow-left-normal";
			go.GetComponent<UIImageButton>().hoversprite = "navigation-arrow-left-over";
			go.GetComponent<UIImageButton>().pressedsprite = "navigation-arrow-left-over";
			go.GetComponent<UIImageButton>().disabledSprite = "navigation-arrow-left-disable";
		}
	}
	
	// 성적에 보여지는 실수를 문자열로 바꿔준다
	public static string ConvertRecordValue(float value)
	{
		// Values of 1 or more keep the leading digit: 1.2 gives "1.200".
		if (value >= 1)
		{
			return string.Format("{0:F3}", value);
		}
		else
		{
			// Below 1, the first character is removed from the three-decimal text, so 0.325
			// becomes ".325".
			return string.Format("{0:F3}", value).Substring(1);
		}
	}



	/// <summary>
	/// Maps a country code to its flag sprite name. Region codes map to one representative
	/// country's sprite.
	/// </summary>
	public static string GetCountrySpriteName(E_COUNTRY_CODE code, bool bSmall)
	{
		string strResult = string.Empty;

		switch (code)
	    {
	    case E_COUNTRY_CODE.eCC_NORTH_AMERICA:	strResult = "USA"; break;
	    case E_COUNTRY_CODE.eCC_CAN:	        strResult = "Canada"; break;
	    case E_COUNTRY_CODE.eCC_MEX:	        strResult = "Mexico"; break;
	    case E_COUNTRY_CODE.eCC_CUB:	        strResult = "Cuba"; break;
	    case E_COUNTRY_CODE.eCC_DOM:	        strResult = "Dominican Republic"; break;
	    case E_COUNTRY_CODE.eCC_SOUTH_AMERICA:	strResult = "Colombia"; break;
	    case E_COUNTRY_CODE.eCC_VEN:	        strResult = "Venezuela"; break;
	    case E_COUNTRY_CODE.eCC_ECU:	        strResult = "Ecuador"; break;
	    case E_COUNTRY_CODE.eCC_PER:	        strResult = "Peru"; break;
	    case E_COUNTRY_CODE.eCC_BRA:	        strResult = "Brazil"; break;
	    case E_COUNTRY_CODE.eCC_NIC:	        strResult = "Nicaragua"; break;
	    case E_COUNTRY_CODE.eCC_PRY:	        strResult = "Paraguay"; break;
	    case E_COUNTRY_CODE.eCC_CHL:	        strResult = "Chile"; break;
	    case E_COUNTRY_CODE.eCC_ARG:	        strResult = "Argentina"; break;
	    case E_COUNTRY_CODE.eCC_URY:	        strResult = "Uruguay"; break;
	    case E_COUNTRY_CODE.eCC_PRI:	        strResult = "Puerto Rico"; break;
	    case E_COUNTRY_CODE.eCC_PAN:	        strResult = "Panama"; break;
	    case E_COUNTRY_CODE.eCC_GTM:	        strResult = "Guatemala"; break;
		case E_COUNTRY_CODE.eCC_BOL:	        strResult = "Bolivia"; break;
		case E_COUNTRY_CODE.eCC_ASIA:	        strResult = "Mongolia"; break;
		case E_COUNTRY_CODE.eCC_KOR:	        strResult = "Republic of Korea"; break;
		case E_COUNTRY_CODE.eCC_JPN:	        strResult = "Japan"; break;
		case E_COUNTRY_CODE.eCC_CHN:	        strResult = "China"; break;
		case E_COUNTRY_CODE.eCC_TWN:	        strResult = "Taiwan"; break;
		case E_COUNTRY_CODE.eCC_PHL:	        strResult = "Philippines"; break;
		case E_COUNTRY_CODE.eCC_IND:	        strResult = "India"; break;
		case E_COUNTRY_CODE.eCC_IDN:	        strResult = "Indonesia"; break;
		case E_COUNTRY_CODE.eCC_IRN:	        strResult = "Iran"; break;
		case E_COUNTRY_CODE.eCC_SAU:	        strResult = "Saudi Arabia"; break;
		case E_COUNTRY_CODE.eCC_IRQ:	        strResult = "Iraq"; break;
		case E_COUNTRY_CODE.eCC_PAk:	        strResult = "Pakistan"; break;
		case E_COUNTRY_CODE.eCC_THA:	        strResult = "Thailand"; break;
		case E_COUNTRY_CODE.eCC_ISR:	        strResult = "Israel"; break;
		case E_COUNTRY_CODE.eCC_HKG:	        strResult = "Hong kong"; break;
		case E_COUNTRY_CODE.eCC_LKA:	        strResult = "Sri Lanka"; break;
		case E_COUNTRY_CODE.eCC_AFG:	        strResult = "Afghanistan"; break;
		case E_COUNTRY_CODE.eCC_EUROPE:	        strResult = "Rusia"; break;
		case E_COUNTRY_CODE.eCC_SWE:	        strResult = "Sweden"; break;
		case E_COUNTRY_CODE.eCC_NOR:	        strResult = "Norway"; break;
		case E_COUNTRY_CODE.eCC_FIN:	        strResult = "Finland"; break;
		case E_COUNTRY_CODE.eCC_POL:	        strResult = "Poland"; break;
		case E_COUNTRY_CODE.eCC_CZE:	        strResult = "Czech"; break;
		case E_COUNTRY_CODE.eCC_DEU:	        strResult = "Germany"; break;
		case E_COUNTRY_CODE.eCC_DNK:	        strResult = "Denmark"; break;
		case E_COUNTRY_CODE.eCC_GBR:	        strResult = "United Kingdom"; break;
		case E_COUNTRY_CODE.eCC_FRA:	        strResult = "France"; break;
		case E_COUNTRY_CODE.eCC_ITA:	        strResult = "Italy"; break;
		case E_COUNTRY_CODE.eCC_GRC:	        strResult = "Greece"; break;
		case E_COUNTRY_CODE.eCC_UKR:	        strResult = "Ukraine"; break;
		case E_COUNTRY_CODE.eCC_PRT:	        strResult = "Portugal"; break;
		case E_COUNTRY_CODE.eCC_ESP:	        strResult = "Spain"; break;
		case E_COUNTRY_CODE.eCC_BEL:	        strResult = "Belgium"; break;
		case E_COUNTRY_CODE.eCC_AUT:	        strResult = "Austria"; break;
		case E_COUNTRY_CODE.eCC_NLD:	        strResult = "Netherlands"; break;
		case E_COUNTRY_CODE.eCC_CHE:	        strResult = "Switzerland"; break;
		case E_COUNTRY_CODE.eCC_HRV:	        strResult = "Croatia"; break;
		case E_COUNTRY_CODE.eCC_TUR:	        strResult = "Turkey"; break;
		case E_COUNTRY_CODE.eCC_AFREECA:	    strResult = "Morocco"; break;
		case E_COUNTRY_CODE.eCC_DZA:	        strResult = "Algeria"; break;
		case E_COUNTRY_CODE.eCC_LBY:	        strResult = "Libya"; break;
		case E_COUNTRY_CODE.eCC_EZY:	        strResult = "Egypt"; break;
		case E_COUNTRY_CODE.eCC_NER:	        strResult = "Niger"; break;
		case E_COUNTRY_CODE.eCC_NGA:	        strResult = "Nigeria"; break;
		case E_COUNTRY_CODE.eCC_SDN:	        strResult = "Sudan"; break;
		case E_COUNTRY_CODE.eCC_KEN:	        strResult = "Kenya"; break;
		case E_COUNTRY_CODE.eCC_COG:	        strResult = "Republic of the Congo"; break;
		case E_COUNTRY_CODE.eCC_AGO:	        strResult = "Angola"; break;
		case E_COUNTRY_CODE.eCC_ZAF:	        strResult = "Republic Of South Africa"; break;
		case E_COUNTRY_CODE.eCC_BWA:	        strResult = "Botswana"; break;
		case E_COUNTRY_CODE.eCC_MDG:	        strResult = "Madagascar"; break;
		case E_COUNTRY_CODE.eCC_TGA:	        strResult = "Tanzania"; break;
		case E_COUNTRY_CODE.eCC_GHA:	        strResult = "Ghana"; break;
		case E_COUNTRY_CODE.eCC_OCEANIA:	    strResult = "Australia"; break;
		case E_COUNTRY_CODE.eCC_NZL:	        strResult = "New zealand"; break;
	    }
		
		// The small set uses an "S_" prefix. Code 0 is replaced outright by the no-flag sprite.
		// Any other unmapped code gives a bare "S_" when small and an empty string otherwise.
		if(bSmall)
		{
			strResult = "S_" + strResult;
			if( (int)code==0 )
			{
				strResult = "S_flag_none";
			}
		}

		return strResult;
	}
}
