/// <summary>
/// The impacts are consecutive from eBPS_ZERO_IMPACT (the first landing;
/// PhysicsUtil.cfBallImpactCount of them) and the rolling stretches from eBPS_1_ROLLING to
/// eBPS_5_ROLLING, as BallBounce indexes its items. A ball over the fence on the fly is
/// eBPS_ZERO_IMPACT, which the home-run mode reads as eBPS_FRONT_OVER_FENCE.
/// </summary>
public enum BALL_PHYSICS_STATUS
{
	eBPS_INVALID = -1,
	eBPS_NONE = 0,
	eBPS_ZERO_IMPACT = 1,
	eBPS_1_IMPACT = 2,
	eBPS_2_IMPACT = 3,
	eBPS_3_IMPACT = 4,
	eBPS_1_ROLLING = 5,
	eBPS_5_ROLLING = 9,
	eBPS_FRONT_OVER_FENCE = eBPS_ZERO_IMPACT
}
