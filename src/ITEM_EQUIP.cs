/// <summary>
/// Seventeen equipment slots are numbered 0 to 16, and eIE_MAX equals 17, their count.
/// </summary>
public enum ITEM_EQUIP
{
	eIE_BODY,
	eIE_PANTS,
	eIE_FACE,
	eIE_UNDER_SHIRTS,
	eIE_GLOVE_L,
	eIE_GLOVE_R,
	eIE_SHOSE,
	eIE_GUARD_FOOT_L,
	eIE_GUARD_FOOT_R,
	eIE_CAP,
	eIE_ARM_L,
	eIE_ARM_R,
	eIE_GOGGLE,
	eIE_ARMBAND_L,
	eIE_ARMBAND_R,
	eIE_BAT_L,
	eIE_BAT_R,
	eIE_MAX
}
