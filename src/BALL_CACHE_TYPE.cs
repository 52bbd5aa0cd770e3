/// <summary>
/// One pooled queue per value: BallCacheManager.BuildCache fills queue 0 with the pitcher's ball
/// (THBall), 1 with the hit ball (HBall), 2 with the attached ball (AHBall) and 3 with the thrown
/// ball (HBall).
/// </summary>
public enum BALL_CACHE_TYPE
{
	eBCT_PITCHER_THROWBALL = 0,
	eBCT_HIT_BALL = 1,
	eBCT_ATTACH_BALL = 2,
	eBCT_THROW_BALL = 3
}
