using UnityEngine;

/// <summary>
/// One pitch preset of BallDataReader (TBL/BallData): the path's count points for the weakest
/// (SPMin) and the best (SPMax) ball, blended by quality in Utility.BuildSplinePoint*, and the
/// timing and speed values read with it (fields in the file's order).
/// </summary>
public class BALLDATA
{
	//	投球の経路の z で本塁（リリースから本塁まで 18.44 m の向き）
	private const float		cfZeroPosZ = 18.44f;

	public int				ID;
	public string			dataname;
	public int				count;
	public Vector3[]		SPMax;
	public Vector3[]		SPMin;
	public float			fInTime;
	public float			fOutTime;
	public float			fMinSpeed;
	public float			fMaxSpeed;
	public float			fThrowViewThrowRatio;
	public float			fHitViewThrowRatio;

	/// <summary>
	/// Spline parameter at which the pitch crosses the plate: the (fractional) point index where
	/// the path, midway between SPMin and SPMax, reaches z = 18.44, times fRatio, the parameter
	/// step per point (Spline.GetRatio). A path that never gets there gives its last point.
	/// </summary>
	public float GetZeroPosTime(float fRatio)
	{
		for (int i = 1; i < count; ++i)
		{
			float fZ0 = (SPMin[i - 1].z + SPMax[i - 1].z) * 0.5f;
			float fZ1 = (SPMin[i].z + SPMax[i].z) * 0.5f;

			if (fZ0 < cfZeroPosZ && fZ1 >= cfZeroPosZ)
			{
				return ((i - 1) + (cfZeroPosZ - fZ0) / (fZ1 - fZ0)) * fRatio;
			}
		}

		return Mathf.Max(count - 1, 0) * fRatio;
	}
}
