/// <summary>
/// The spline data set s_LevelManager.LoadData builds first and offers as SPLINE_DATA. No code
/// reads anything from it (the pitch paths come from BallDataReader, the camera paths from each
/// BSplineMover), so it holds nothing and Initialize has nothing that can fail.
/// </summary>
public class SplineData
{
	public bool Initialize()
	{
		return true;
	}
}
