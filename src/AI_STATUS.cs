/// <summary>
/// AIPlayer stores an AI_STATUS2 cast to this type, so each member has the value of its AI_STATUS2
/// counterpart.
/// </summary>
public enum AI_STATUS
{
	eAS_FLY_TRACE = (int)AI_STATUS2.eAS2_FLY_OVER_TRACE,
	eAS_MIDDLE_TRACE = (int)AI_STATUS2.eAS2_MIDDLE_TRACE,
	eAS_GROUND_TRACE = (int)AI_STATUS2.eAS2_GROUND_TRACE,
	eAS_FOLLOW_TRACE = (int)AI_STATUS2.eAS2_FOLLOW_TRACE
}
