/// <summary>
/// The runner slots 0 to 2 and the hitter 3 are the slot indexes of the base-runner manager;
/// HDLChangePlayerPopUp counts the hitter as eAAPR_1ST_RUNNER + 3.
/// </summary>
public enum AIATK_PLAYER_ROLE
{
	eAAPR_NONE = -1,
	eAAPR_1ST_RUNNER = 0,
	eAAPR_2ST_RUNNER = 1,
	eAAPR_3ST_RUNNER = 2,
	eAAPR_HITTER = 3
}
