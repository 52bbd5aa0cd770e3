/// <summary>
/// Column of BGlobalConstTBL: normal (the default) or hard; an easy league plays the normal column.
/// </summary>
public enum GLOBAL_CONST_LEVEL
{
	GCL_NORMAL = 0,
	eGCL_HARD = 1,
	eGCL_EASY = GCL_NORMAL
}
