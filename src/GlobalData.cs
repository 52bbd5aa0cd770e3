using UnityEngine;

//-----------------------------------------------------
// 전역변수 CLASS, GLOBALDATA.CS
//-----------------------------------------------------
public class GlobalData
{
	
	public const int g_ciMaxFindElement = 20;
	public static string g_groundFileName;
	public static string g_VersionName;
	public static s_LevelManager g_LevelManager = null;
    private static SoundManager g_IngameSoundManager = null;

	public static MonoBehaviourExtend g_currGameManager = null;
	// tutorial Manager
	public static TutorialManager	g_TutorialManager;

	// patch을 관리하는 매니저
	public static AssetPatchDownloader g_AssetPatchManager;

	// ball cache 매니저
	public static BallCacheManager		g_BallCacheManager = null;
	private static GameObject			m_PlayerCacheManager = null;

	public static Transform g_SMPrefabs = null;
	public static Transform g_AMPrefabs = null;
	public static Transform g_THPrefabs = null;

	public static GameObject g_SMHitBall = null;
	public static GameObject g_AttachBall = null;			// attach ball
	public static GameObject g_ThrowBall  = null;
	public static GameObject g_PitcherThrowBall  = null;	// 피쳐의 최종 단계 볼(피쳐 오른손에 붙일 볼)

	public static GameObject g_LODObject = null;
	public static Plane[] g_LODObjectPlanes = null;
	public static GameObject g_CurrentUICamera = null;

	public static BallPhysics3 g_SMBallPhysic = null;
	public static AIPlayer	g_AttachPlayer = null;			// attach player

	public static bool	g_bUseShadow = true;				// 사용자 설정 - 그림자
	public static Vector3	g_ShadowAdjustPos = new Vector3(0.2f, 4.7f, 0.5f);  // 그림자 조정(기본)
		
    public static bool		 g_PreLoading = false;			// prelod 시점 설정 여부 
	
	// for test
	public static bool		 g_bTestMode = true;			// 테스트모드
	public static bool		 g_bLeagueMode = false;		// 리그모드
	public static int		 g_eGameMode = 1;	//	게임 모드 타입
	public static bool		 g_bMyHomeGround = false;		// 홈그라운드 여부(조명및 소리)
	// 인게임 최종 나온 날짜(시즌 종료 이벤트를 위해)
	public static byte		 g_LastDay = 22;				// 19 확장 가능
	public static byte		 g_LastMonth = 3;				// 3 정규 시즌, 5시즌종료 이벤트, 6 비시즌
	public static bool		 g_bNetworkBattleMode = false;	// default로는 혼자 하기
	public static byte		 g_bBattleMode_Revenge = 0;		// default로는 NewGame
	public static int		 g_BattleMatchUID = 0;
	public static int		 g_BattleEnemyGameIndex = 0;	// 게임상 적용되는 값
	public static int		 g_BattleNextEnterPoint = 0;	// 다음 손님 입성 구장3개중 하나
	public static int		 g_BattleEnemyCountry = 0;		// 적 국가번호
	public static byte		 g_OtherTeamUID = 0;			// 상대방의 팀UID
	public static byte		 g_MyTeamUID = 0;				// my team UID in a friendly match; 0 = unset
	public static bool		 g_BRIRAFEN = false;			// true: mouse input instead of touch
    public static uint       g_PlayGround = 0;              // 0이면 Korea 1이면 USA
    
	// AI batter가 수행시, Game에서 배팅 입력을 받아야 하는
	// 문제를 스킵하기 위함(Data는 아직 listInner  방식, 나중에 하나로 통합)
	public static int		 g_matchInfoRount = 0;
	public static int		 m_DataVersion = 4;
	
	// animation 관련
	public static float		g_UserControlWaitTime = 1.0f;
	public static float		g_TurnEndTime = 1.0f;
	
	
	// My Score Visiting 관련
	public static bool		g_MyInfoSet = false;
	public static uint		g_MyMatchCount = 0;
	public static uint		g_MyWin  = 0;
	public static uint		g_MyLose = 0;
	public static uint		g_MyDraw = 0;
	public static uint		g_MyRanking = 0;
	public static uint		g_MyScore = 0;  // 2012.12.10 연승정보 추가(request에 넣기엔 프로그램 변경이 까다로워서)
	public static uint		g_OpponentUniformItemID = 0;
	public static uint		g_OpponentUniformID = 0;
	// GroundRotation
	public static uint		g_HomeRotation = 0;
	public static uint		g_AwayRotation = 0;
	public static bool		g_SKTV = false;
	// 이닝수 체크
	public static bool		g_bCheckPlayInningCount = false;
 	// 시즌 1주년 tv
	public static float     g_SeasonBuffValue = 0;
    // 월간 결제 (+CRM)
    public static int       g_nMonthlyPurchase = 0;
    // 월정액 결제상태  0: 정상적인 결제 1: 재결제 하라는 표시 2: 공황 상태에서 결제했을 때, 보상 파라미터 넣라는 표시
    public static byte      g_btFirstPurchase = 0;
    // 가입이벤트 팝업 오픈 여부
    public static bool      g_bFirstPurchaseEventPopupOpen = false;
 
	//-----------------------------------------------
	// iOS Issue
	// On-Demand(5.0미만) 리소스들의 Load Fail이 발생될 경우가 있어 Loading 시점에 명시적으로 Check하고 체크시 다시 불러 오는 방식
	//-----------------------------------------------
	public static bool       g_b_iOS_OverMemory = false;

	// 초기화
	public static void Clear()
	{
		g_SMPrefabs = null;
		g_AMPrefabs = null;
		g_THPrefabs = null;

		g_SMHitBall = null;
		g_AttachBall = null;	
		g_ThrowBall = null;
		g_SMBallPhysic  = null;
		g_AttachPlayer = null;
		g_LevelManager = null;
	}

	/*===========================================================
	 * Home Ground 관련
	 *=========================================================*/
	public static void SetMyHomeGround(bool bHome)
	{
		g_bMyHomeGround = bHome;
	}
	public static bool IsMyHomeGround()
	{
		return g_bMyHomeGround;
	}
	// Level Data 관리 클래스
	public static void SetLevelManager(s_LevelManager levelManager)
	{
		g_LevelManager = levelManager;
	}
	public static s_LevelManager GetLevelManager()
	{
		return g_LevelManager;
	}
   public static void SetIngameSoundMgr(SoundManager sManager)
   {
      g_IngameSoundManager = sManager;
      // The sound manager is initialised when it is set, so it must not be null.
      g_IngameSoundManager.Initialize();
   }
   
   public static SoundManager GetIngameSoundMgr()
   {
      return g_IngameSoundManager;
   }
   
	// Current GameManager
   public static void SetGameManager( MonoBehaviourExtend gameManager)
   {
      g_currGameManager = null;
      // The manager reference is dropped and a collection is forced before unloading, so the old
      // manager's assets are no longer referenced when UnloadUnusedAssets runs.
      System.GC.Collect();
      AssetBundleManager.UnLoadUncompressedAssetBundleData(false);
      Resources.UnloadUnusedAssets();
      g_currGameManager = gameManager;
   }
   
   public static MonoBehaviourExtend GetGameManager()
   {
      return g_currGameManager;
   }
	public static void SetSMPrefab(Transform SMPrefab)
	{
		g_SMPrefabs = SMPrefab;
	}

	// LOD를 위한 object 설정
	public static void SetLODObject(GameObject lodCamera)
	{
		g_LODObjectPlanes = null;
		// The frustum planes are taken once, from the camera's state at the time of the call. If
		// the camera moves later, call this again.
		g_LODObjectPlanes = GeometryUtility.CalculateFrustumPlanes(lodCamera.camera);
		g_LODObject = lodCamera;
	}
	public static void SetCurrentUICamera(GameObject camera)
	{
		g_CurrentUICamera = camera;
	}

	// tutorial manager
	public static void SetTutorialManager(TutorialManager Manager)
	{	g_TutorialManager = Manager;	}

	public static TutorialManager GetTutorialManager()
	{
		// The manager is created on first use: an existing "TutorialManager" object is reused,
		// otherwise a new one is made with the component added.
		if( g_TutorialManager == null)
		{
			GameObject obj = GameObject.Find("TutorialManager");
			if( obj == null ){
				obj = new GameObject("TutorialManager");
				obj.AddComponent(typeof(TutorialManager));
			}
			g_TutorialManager = obj.GetComponent<TutorialManager>();
		}
		return g_TutorialManager;
	}

	// patch을 관리하는 매니저
	public static AssetPatchDownloader GetAssetPatchManager()
	{
		// Same lazy pattern as the tutorial manager, keyed on the "PatchManager" object.
		if( g_AssetPatchManager == null)
		{
			GameObject obj = GameObject.Find("PatchManager");
			if( obj == null ){
				obj = new GameObject("PatchManager");
				obj.AddComponent(typeof(AssetPatchDownloader));
			}
			g_AssetPatchManager = obj.GetComponent<AssetPatchDownloader>();
		}
		return g_AssetPatchManager;
	}

	// SMPrefab 생성
	public static Transform MakeSMPrefab()
	{
		// The ball comes from the cache, so CreateBallCacheManager must have run first.
		GameObject hitBall = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_HIT_BALL);
		hitBall.name = "BALL_HT";
		return hitBall.transform;
	}
	
	// ThrowBall 2 생성
	public static Transform MakeThrowBall()
	{
		GameObject ball = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_THROW_BALL);
		ball.name = "BALL_TH";
		return ball.transform;
	}

	public static void SetAMPrefab(Transform AMPrefab)
	{
		g_AMPrefabs = AMPrefab;
	}
	
	// AMPrefab 생성 
	public static Transform MakeAMPrefab()
	{
		GameObject ball = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_ATTACH_BALL);
		ball.name = "BALL_AT";
		return ball.transform;
	}
	
	// 배팅후 등장하는 공을 생선시 사용
	public static void MakeSMBall(Vector3 Pos, float LHValue, float LRValue, float hitForce, MonoBehaviourExtend rObj)
	{
		// 배팅 타이밍
		Transform SMPrefabs = MakeSMPrefab();
		SMPrefabs.position = Pos;
		SetHitBall(SMPrefabs.gameObject);
		BallPhysics3 ballPhysic	= SMPrefabs.gameObject.GetComponent<BallPhysics3>();
		ballPhysic.SetLRDegree(LRValue);
		ballPhysic.SetRotation(Quaternion.Euler(0, LRValue, 0));
		// Mass is fixed here so that hit force alone decides the distance.
		ballPhysic.SetMass(0.149f);// 강하게 치면 더 날아가는 현상 Force설정 조정
		ballPhysic.SetLHDegree(LHValue);
		ballPhysic.SetStartPos(Pos);			// 출발지점 설정
		ballPhysic.SetReportObject(rObj);
		bool bOk = false;
		// If AddForce refuses the launch, the launch angle is raised by 1 degree and the hit is
		// tried again. The loop only ends when AddForce returns true, so a force it never accepts
		// hangs the frame.
		while(bOk == false){
			bOk = ballPhysic.AddForce(hitForce, false);
			
			if( bOk == false )
			{
				LHValue += 1.0f;
				ballPhysic.SetLHDegree(LHValue);
			}
		}
	}
	// 피쳐의 공을 생성시 사용
	public static void SetTHPrefab(Transform THPrefab)
	{
		g_THPrefabs = THPrefab;
	}

	// 캐쉬된 핑퐁구 리턴
	public static Transform MakeTHPrefab()
	{
		GameObject Ball = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL);
			Ball.name = "BALL_PTH";
		return Ball.transform;
	}
	// Hit Ball 관리 설정
	public static void SetHitBall(GameObject SMHitBall)
	{
		g_SMHitBall  = SMHitBall;
		if(g_SMHitBall != null)
			g_SMBallPhysic = g_SMHitBall.GetComponent<BallPhysics3>();
	}
	// Hit Ball 가져오기
	public static BallPhysics3 GetBallPhysic()
	{
		return g_SMBallPhysic;
	}
	// Hit Ball 삭제 
	public static void DestroyHitBall()
	{
		if( g_SMHitBall != null )
		{
			// The ball goes back to the cache instead of being destroyed, and both references are
			// cleared so GetBallPhysic returns null afterwards.
			g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_HIT_BALL, g_SMHitBall );
			g_SMHitBall = null;
			g_SMBallPhysic = null;			
		}
	}
	
	public static void DestroyAllBall()
	{
		DestroyHitBall();
		DestroyPitcherThrowBall();
		DestroyAttachBall();
		DestroyThrowBall2();
	}
	
	// Pitching ThrowingBall 삭제 
	public static void DestroyPitcherThrowBall()
	{
		if( g_PitcherThrowBall != null )
		{
			// The pitcher's ball is only released when the cache exists. Without the cache the
			// reference is kept.
			if( g_BallCacheManager != null )
			{
				g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL, g_PitcherThrowBall );
				g_PitcherThrowBall = null;
			}
		}
	}
	// THROW 삭제 
	public static void DestroyThrowBall2()
	{
		if( g_ThrowBall != null )
		{
			g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_THROW_BALL, g_ThrowBall );
			g_ThrowBall = null;			
		}
	}
	// Attch Ball 삭제 
	public static void DestroyAttachBall()
	{
		if( g_AttachBall != null )
		{
			g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_ATTACH_BALL, g_AttachBall );
			g_AttachBall = null;
			// The attached player is cleared together with the ball, so GetAttachedPlayer returns
			// null once the ball is gone.
			g_AttachPlayer = null;
		}
	}

	// HIT Ball 가져오기
	public static GameObject GetSMHitBall()
	{
		return g_SMHitBall;
	}

	// Attach Ball 설정
	public static void SetAttachBall(AIPlayer player, GameObject AttachBall)
	{
		g_AttachBall = AttachBall;
		g_AttachPlayer = player;
	}

	public static void SetAttachBall2Glove(AIPlayer player, bool bLeft)
	{
		// Every ball in play is released before a new ball is attached, so only one ball exists at
		// a time.
		DestroyAllBall();
		Transform AMPrefabs = MakeAMPrefab();
		GameObject GloveDummy = player.GetBipedLinker().FindBiped(MotionUtil.GetGloveDummy(bLeft));
		AMPrefabs.position = GloveDummy.transform.position;
		AMPrefabs.rotation = GloveDummy.transform.rotation;
		// Parenting the ball to the dummy makes it follow the glove's animation.
		AMPrefabs.parent = GloveDummy.transform;
		SetAttachBall(player, AMPrefabs.gameObject);
	}
	public static void SetAttachBall2Hand(AIPlayer player, bool bLeft)
	{
		DestroyAllBall();
		Transform AMPrefabs = MakeAMPrefab();
		GameObject HandDummy = player.GetBipedLinker().FindBiped(MotionUtil.GetPitcherHDummy(bLeft));
		AMPrefabs.position = HandDummy.transform.position;
		AMPrefabs.rotation = HandDummy.transform.rotation;
		AMPrefabs.parent = HandDummy.transform;
		// A ball in the hand records no player, unlike a ball in the glove, so GetAttachedPlayer
		// returns null here.
		SetAttachBall(null, AMPrefabs.gameObject);
	}
	// Attch Ball 가져오기
	public static AIPlayer GetAttachedPlayer()
	{
		return g_AttachPlayer;
	}

	public static GameObject GetAttachBall()
	{
		return g_AttachBall;
	}

	// Pitching ThrowingBall 설정
	public static void SetPitcherThrowBall(GameObject ThrowBall)
	{  g_PitcherThrowBall = ThrowBall;    }

	public static GameObject GetPitcherThrowBall()
	{  return g_PitcherThrowBall;   }

	// ThrowBall 2 설정
	public static void SetThrowBall2(GameObject ThrowBall) 
	{ 
		g_ThrowBall = ThrowBall;	
	}

	// ThrowBall 2 가져오기
	public static GameObject GetThrowBall2() 
	{ 
		return g_ThrowBall;	
	}

	// BallCache Manager 생성, 삭제
	public static void CreateBallCacheManager()
	{
		// A second call keeps the existing cache.
		if ( g_BallCacheManager != null ) return;
		g_BallCacheManager = new BallCacheManager();
		g_BallCacheManager.Initialize();		
	}
	public static void DestroyBallCacheManager()
	{
		// Throws if the cache was never created or was already destroyed.
		g_BallCacheManager.Destroy();
		g_BallCacheManager = null;		
	}

	// PlayerCache Manager 생성
	public static GameObject GetPlayerCacheManagerObj()
	{
		// The object is cached after the first lookup. The component is fetched again on every
		// call.
		if ( m_PlayerCacheManager == null ){
			m_PlayerCacheManager = GameObject.Find("PlayerCacheManager");
			if ( m_PlayerCacheManager == null ){
				m_PlayerCacheManager = new GameObject("PlayerCacheManager");
				m_PlayerCacheManager.AddComponent(typeof(PlayerCacheManager));
			}
		}
		return m_PlayerCacheManager;
	}
	public static PlayerCacheManager GetPlayerCacheManager()
	{
		return GetPlayerCacheManagerObj().GetComponent<PlayerCacheManager>();
	}
}
