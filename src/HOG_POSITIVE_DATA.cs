/// <summary>
/// Groups a HOG_POSITIVE_TYPE with two float values and a hit force, all set together by the single
/// constructor.
/// </summary>
public struct HOG_POSITIVE_DATA
{
	public HOG_POSITIVE_TYPE type;
	public float fLHValue;
	public float fLRValue;
	public float fHitForce;

	public HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE pType, float pfLHValue, float pfLRValue, float pfHitForce)
	{
		type 		= pType;
		fLHValue 	= pfLHValue;
		fLRValue 	= pfLRValue;
		fHitForce 	= pfHitForce;
	}
}
