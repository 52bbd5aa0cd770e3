using UnityEngine;

public class PhysicsUtil
{
	//	定数 -----------------------------------------------------------------
	public const float				cfGravity = 9.81f;					//	重力加速度
	/// <summary>
	/// This is π/180, the factor that converts degrees to radians. cfRad2Angle, 180/π, goes the
	/// other way.
	/// </summary>
	public const float				cfRadian = 0.017453292f;			//	ラジアン（弧度法＝度に1π/180をかけることによって変換できる。
										//	πラジアンは180度
	public const float				cfRad2Angle = 57.295776f;			//	ラジアンから度へ
	public const float				cfBallMass = 0.149f;				//	ボールの質量[kg]
	/// <summary>
	/// ConvertForce scales a force by 2.71/160. For example, 160 becomes 2.71.
	/// </summary>
	private const float				cfUnitForce = 160.0f;				//	変換するための理想の値
	private const float				cfUnitConvertForce = 2.71f;			//	変換後のユニットに対しての修正係数
	public const float				cfBallImpactY = 0.02f;				//	当たり判定を取るためのボールの中心から表面までの距離

	//	衝突時の減衰率
	public static int				cfBallImpactCount = 4;				//	衝突する回数
	/// <summary>
	/// The bounce and roll factors below are public static fields, not constants, so other code can
	/// change them at run time.
	/// </summary>
	public static int				cfBallRollCount = 2;				//	ボールを転がせる回数

	//	地点別減衰率
	public static float				cfBoundNormal = 0.77f;				//	標準（ピッチャーマウンド前、内野芝生の上など）
	public static float				cfBoundWire = 0.3f;					//	外野フェンス手前の金網の通路
	public static float				cfBoundCement = 0.1f;				//	内野アウトフィールドのコンクリート
	public static float				cfBoundStand = 0.1f;				//	観客席コンクリート
	public static float				cfBoundFense = 0.25f;				//	外野フェンス
	public static float				cfBoundWeb = 0.1f;					//	ウェブのついたグラブやミットで掴む場合

	//	その他選択用減衰率
	public static float				cfBoundMound = 0.5f;				//	投手板の上

	//	転がること用減衰率
	public static float				cfRollingNormal = 0.65f;			//	転がる場合の減衰率
	public static float				cfRollingFense = 0.2f;				//	外野フェンスに当たった時の転がる現象の減衰率

	//	減衰率を計算するための係数
	public static float				cfBoundAtten1 = 1.04f;
	/// <summary>
	/// These attenuation coefficients have no uses here.
	/// </summary>
	public static float				cfBoundAtten2 = 0.82f;
	public static float				cfBoundAtten3 = 0.5f ;
	public static float				cfBoundAtten4 = 0.15f;

	//	90km/hあたりの速さ
	public static float				cfVelocity80PerTime = 3.0f;
	//	0km/hあたりの速さ
	public static float				cfVelocity0PerTime = 0.7f;
	//	面倒な速さによる計算を回避する係数
	public static float				cfTimeAdjustValue = 0.6f;
	//	static method	-------------------------------------------------------

	/// <summary>
	/// 力を求める
	/// </summary>
	/// <param name="srcPos"></param>
	/// <param name="dstPos"></param>
	/// <param name="fDegree"></param>
	/// <param name="fMass"></param>
	/// <returns></returns>
	public static float CalcForce( Vector3 srcPos, Vector3 dstPos, float fDegree, float fMass )
	{
		//	目標物との距離
		float	fDist = Vector3.Distance( srcPos, dstPos ); 
		// This is the range formula solved for launch speed: v = sqrt(g·d / sin 2θ). At 45° and d
		// = 10, v ≈ 9.9. An angle of 0 or 90 divides by zero.
		float	fAngle = fDegree * cfRadian;
		float	fit = cfGravity * fDist / Mathf.Sin( fAngle *2.0f);
		float	fVeclocity = Mathf.Sqrt( fit );
		// The speed is multiplied by mass to give momentum, which the callers treat as "force".
		float	fForce = fVeclocity * fMass;

		return fForce;
	}

	//	半分放物線と過程してボールをZ軸のみ移動させる角度
	/// <summary>
	/// バットを振ったときの角度
	/// </summary>
	/// <param name="fForce"></param>
	/// <param name="fTime"></param>
	/// <returns></returns>
	public static float CalcAngle( float fForce, float fTime )
	{
		// Dividing by the ball mass turns the force back into speed in m/s.
		float	fVec = fForce / cfBallMass; //(Vmetoru/s)

		// This computes sin θ = g·t / (2v). If that value is greater than 1, Asin returns NaN, and
		// the NaN is passed to the caller.
		float	f = 0.5f * fTime * cfGravity / fVec;
		float	fAngle = Mathf.Asin( f ) * cfRad2Angle;

		return fAngle;
	}
	public static float CalcAngle2( float fForce, float fTime, float fdist )
	{
		float	fVec = fForce / cfBallMass; //(Vmetoru/s)

		// This computes sin θ = d / (t·v). If the distance is more than the speed times the time,
		// the result is NaN.
		float	f = fdist / (fTime *fVec );
		float	fAngle = Mathf.Asin( f ) * cfRad2Angle;

		return fAngle;
	}

	/// <summary>
	/// ボールの力を変換する。
	/// </summary>
	/// <param name="fForce"></param>
	/// <returns></returns>
	public static float ConvertForce( float fForce )
	{
		return (cfUnitConvertForce * fForce / cfUnitForce);
	}


	/// <summary>
	/// BallPhysicsの位置から最も近い位置を取る (Select 時に使用)
	/// ボールの高さは考慮すべき もし弾道が交点を超えていた場合は超えている直近の場所を返し、弾道が交点に届ききっていなければ、交点に最も近い位置を返す
	/// </summary>
	/// <returns>positionのポジション</returns>
	/// <param name="ball">Ball.</param>
	/// <param name="BPStatus">どうかを持つか (どこかってHitの時かHandの時か)</param>
	public static Vector3 GetNearestPosition( BallPhysics3 ball, BALL_PHYSICS_STATUS BPStatus, Vector3 playerPos, out float fballTime )
	{
		//ボールの位置を回転させて取得する
		Vector3		ballPos = ball.GetImpactPosition( BPStatus );

		// Both angles are measured around the world origin, and only the XZ plane is used.
		float	fPlayerTheta	= Utility.Vector2Angle( new Vector2( 0, 0 ), 				new Vector2( playerPos.x, playerPos.z ) );
		float	fBallTheta		= Utility.Vector2Angle( Vector2.zero, new Vector2( ballPos.x, ballPos.z ) );
		float	fTheta			= Utility.FABS( fPlayerTheta - fBallTheta );

		float	fDistance		= Vector2.Distance( Vector2.zero, new Vector2( playerPos.x, playerPos.z ) );
		// The player's distance is projected onto the ball's line from the origin. The result is
		// the point along that line that lies closest to the player.
		float	fPos			= Utility.FABS(fDistance*Mathf.Cos (fTheta*PhysicsUtil.cfRadian) );
		
		// The point is built on the Z axis first. It is then turned by the ball's rotation so that
		// it lies along the ball's heading.
		Vector3		top = new Vector3( 0.0f, 0.0f, fPos );
		//  視点に移動ボールの現在位置（incoming speed)
		fballTime		= ball.GetZPosTime( BPStatus, fPos );
		
		//  対象から最も近い位置とボールの位置を結ぶ直線を返す
		top = ball.GetRotation() * top;
		return	top;
	}

	
	/// <summary>
	/// 1個のレイヤーを生成する
	/// </summary>
	/// <returns>The layer.</returns>
	/// <param name="eGO1Layer">E Game Object1 layer.</param>
	public static int 	MakeLayer( GAMEOBJECT_LAYER eGO1Layer )
	{
		// This builds a bit mask from the layer index. For example, layer 8 gives 256. An index of
		// 32 or more wraps around to a different bit.
		int		iAnswerLayer = ( 1 <<( int )eGO1Layer );

		return iAnswerLayer;
	}
	
	/// <summary>
	/// 2個のレイヤーを生成する
	/// </summary>
	/// <returns>The layer.</returns>
	/// <param name="eGO1Layer">E GO1 layer.</param>
	/// <param name="eGO2Layer">E GO2 layer.</param>
	public static int 	MakeLayer( GAMEOBJECT_LAYER eGO1Layer, GAMEOBJECT_LAYER eGO2Layer )
	{
		int		iAnswerLayer = ( 1 <<( int )eGO1Layer )|
							   ( 1 << ( int )eGO2Layer );

		return iAnswerLayer;
	}

	/// <summary>
	/// 3個のレイヤーを生成する
	/// </summary>
	/// <returns>The layer.</returns>
	/// <param name="eGO1Layer">E GO1 layer.</param>
	/// <param name="eGO2Layer">E GO2 layer.</param>
	/// <param name="eGO3Layer">E GO3 layer.</param>
	public static int 	MakeLayer( GAMEOBJECT_LAYER eGO1Layer, GAMEOBJECT_LAYER eGO2Layer, GAMEOBJECT_LAYER eGO3Layer )
	{
		int		iAnswerLayer = ( 1 <<( int )eGO1Layer )|
							   ( 1 << ( int )eGO2Layer )|
							   ( 1 << ( int )eGO3Layer );

		return iAnswerLayer;
	}

	/// <summary>
	/// ボールを投げる角度を取る
	/// </summary>
	/// <param name="srcPos">ボールを投げる位置</param>
	/// <param name="dstPos">ボールを投げる目的物</param>
	/// <param name="fForce">ボールの威力</param>
	/// <returns></returns>
	public static float CalcThrowAngle( Vector3 srcPos, Vector3 dstPos, float fForce, float fMass )
	{
		//	answer set.
		float	fAngleAnswer = 0.0f;

		//	ボールを投げる位置 - ボールを投げる目的物との距離
		float	fDist = Vector3.Distance( srcPos, dstPos );

		float	fVec = fForce / fMass;
		float	fVec2 = fVec * fVec;
		// This is θ = ½·asin(g·d / v²), the lower of the two angles that reach distance d. If the
		// target is out of reach, the asin argument is above 1 and the result is NaN.
		float	fit = cfGravity * fDist / fVec2;
		float	fin = Mathf.Asin( fit );
		float	fan = fin * 0.5f;
		fAngleAnswer = fan / PhysicsUtil.cfRadian;

		AIConstantsDataReader	reader = GlobalData.GetLevelManager().m_AIConstantsData;
	
		// Both NaN and angles that are too steep are replaced by the configured limit. This way a
		// throw to a target out of range still uses a usable angle.
		if( float.IsNaN( fAngleAnswer ) || 
			fAngleAnswer > reader.GetData( AI_CONSTATNTS.eAIC_THROWANGLELIMIT ))
		{
			fAngleAnswer = reader.GetData( AI_CONSTATNTS.eAIC_THROWANGLELIMIT );
		}

		return fAngleAnswer;
	}

	/// <summary>
	/// Z軸とボールの移動方向の角度
	/// </summary>
	/// <returns>The normal angle.</returns>
	/// <param name="v3Pos1">V3 pos1.</param>
	/// <param name="v3Pos2">V3 pos2.</param>
	public static float XZNormalAngle( Vector3 v3Pos1, Vector3 v3Pos2 )
	{
		// Atan2(x, z) measures the angle from +Z toward +X. For example, a direction of (1, 0, 1)
		// gives 45°.
		float fDir = Mathf.Atan2( v3Pos2.x - v3Pos1.x, v3Pos2.z - v3Pos1.z );
		return fDir * cfRad2Angle;
	}
	
	/// <summary>
	/// ボールにransformされたquaternionから取得する
	/// </summary>
	/// <returns>The degree diff.</returns>
	/// <param name="qStart">quaternion Start.</param>
	/// <param name="qEnd">Q end.</param>
	public static float CalcDgreeDiff( Quaternion qStart, Quaternion qEnd )
	{
		//	取る値は y だけ（二次元的に見たときに、手前方向が０）
		float	fStart = qStart.eulerAngles.y;
		float	fEnd = qEnd.eulerAngles.y;
		// This is a raw absolute difference with no wrap-around. For example, 350° and 10° give
		// 340 rather than 20.
		float	fDifference = Utility.FABS( fStart - fEnd );

		return fDifference;
	}
	
	//	この二つの回転値に対して中間の角度を取る
	/// <summary>
	/// Calcs the mid rot.
	/// </summary>
	/// <returns>The mid rot position.</returns>
	/// <param name="qStart">quaternion Start.</param>
	/// <param name="qEnd">Q end.</param>
	/// <param name="bLeft">If set to <c>true</c> b left.</param>
	public static Vector3	CalcMidRotPosition( Quaternion qStart, Quaternion qEnd, bool bLeft )
	{
		//	取る値は y だけ（二次元的に見たときに、手前方向が０）
		float	fStartTmp = qStart.eulerAngles.y;
		float	fEndTmp = qEnd.eulerAngles.y;
		float	fStart = 0.0f;
		float	fEnd = 0.0f;

		// If the end yaw is not larger, 360 is added to it, so the sweep always runs forward from
		// start to end. For example, 300 and 60 become 300 and 420, and the half-angle is 60.
		if( fStartTmp < fEndTmp )
		{
			fStart = fStartTmp;
			fEnd = fEndTmp;
		}
		else
		{
			fStart = fStartTmp;
			fEnd = fEndTmp + 360.0f;
		}

		float	fMid = ( fEnd - fStart ) * 0.5f;

		if( bLeft )
		{
			fEnd = fStart + fMid;
		}
		else
		{
			// This check runs only for the right side. When the sweep is 120° or more, the
			// midpoint is flipped 180° onto the opposite side.
			float	fDifference = Utility.FABS( fStart - fEnd );

			if( fDifference < 120.0f )
			{
				fEnd = fStart + fMid;
			}
			else
			{
				fEnd = fStart + fMid + 180.0f;
			}
		}
		
		// The yaw is turned into a unit direction on the XZ plane. It is not a position.
		Vector3	v3Dir = new Vector3( 0, 0, 1 );
		Vector3	v3NPos = Quaternion.Euler(0,fEnd,0) * v3Dir;

		return v3NPos;
	}
	
}
