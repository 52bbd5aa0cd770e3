/// <summary>
/// Six kinds are numbered 0 to 5, with no none value, so eHPT_FOUL is the default.
/// </summary>
public enum HOG_POSITIVE_TYPE
{
	eHPT_FOUL,
	eHPT_FAIR,
	eHPT_SLIDING_CATCH,
	eHPT_DEFENSE_CATCH,
	eHPT_DOUBLE_OUT,
	eHPT_HOME_RUN
}
