/// <summary>
/// Strike-zone courses, row by row from the top left (GameRule's ZoneConv table: lu 0 ... rd 8);
/// eBPC_COUNT sizes the report tables' course columns and eBPC_MAX ends the same loops.
/// </summary>
public enum BPLAYER_COURSE
{
	eBPC_LU = 0,
	eBPC_U = 1,
	eBPC_RU = 2,
	eBPC_L = 3,
	eBPC_C = 4,
	eBPC_R = 5,
	eBPC_LD = 6,
	eBPC_D = 7,
	eBPC_RD = 8,
	eBPC_COUNT = 9,
	eBPC_MAX = 9
}
