/// <summary>
/// eGDS_NONE is -1, so default(GROUND_DIRTY_STATE) is eGDS_NORMAL, not eGDS_NONE.
/// </summary>
public enum GROUND_DIRTY_STATE
{
	eGDS_NONE = -1,
	eGDS_NORMAL,
	eGDS_SIMPLE,
	eGDS_COMPLEX
}
