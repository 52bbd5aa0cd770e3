/// <summary>
/// eHP_START and eHP_CONTACT_LO_DEGREE both equal 0, so naming value 0 can give either name; the
/// parameters run 0 to 15, and eHP_MAX (16) is their count.
/// </summary>
public enum HIT_PARAM
{
	eHP_START,
	eHP_CONTACT_LO_DEGREE = 0,
	eHP_CONTACT_MID_DEGREE = 1,
	eHP_CONTACT_HI_DEGREE = 2,
	eHP_CONTACT_EXT_LO_DEGREE = 3,
	eHP_CONTACT_EXT_MID_DEGREE = 4,
	eHP_CONTACT_EXT_HI_DEGREE = 5,
	eHP_CONTACT_LEFT_DEGREE = 6,
	eHP_CONTACT_CENTER_DEGREE = 7,
	eHP_CONTACT_RIGHT_DEGREE = 8,
	eHP_CONTACT_EXT_LEFT_DEGREE = 9,
	eHP_CONTACT_EXT_CENTER_DEGREE = 10,
	eHP_CONTACT_EXT_RIGHT_DEGREE = 11,
	eHP_SWING_POWER_LR_MAX = 12,
	eHP_SWING_POWER_LR_MIN = 13,
	eHP_SWING_POWER_LH_MAX = 14,
	eHP_SWING_POWER_LH_MIN = 15,
	eHP_MAX = 16
}
