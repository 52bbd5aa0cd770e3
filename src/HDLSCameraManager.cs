/*
 * Drives the scene's main 3D camera from a camera data table. ActiveCamera looks up the row for a
 * camera type and applies its position, rotation, lens and light settings. It then plays any
 * matching animation clip and shows or hides name cards. Update runs each frame and dispatches on
 * the current type to routines that aim the camera at the hit ball, thrown ball or attached
 * player, widening or narrowing field of view with distance. Start must run first, and SetSceneUI
 * must run before the broadcast or foul camera updates, since those use m_SceneUI. The trace-ball
 * flag is set by ActiveCamera and SetTraceBall and decides whether the update routines follow the
 * ball.
 */
using UnityEngine;

public class HDLSCameraManager
{
    /// <summary>
    /// Supplies the batter whose Bip001 bone UpdateBatterCamera1 aims at; that method checks it for
    /// null.
    /// </summary>
    public HDLHitScene m_SceneManager = null;

	public HDLSceneUI	m_SceneUI = null;

    public GameObject m_MainCamera = null;
	public GameObject m_PitchCamera = null;

	/// <summary>
	/// Point the broadcast camera aims at; ActiveCamera resets it to zero when the broadcast camera
	/// is activated, and it keeps its last value when no target is found.
	/// </summary>
	public Vector3 m_targetPos = Vector3.zero;
	Vector3 m_LookAt = Vector3.zero;
	Vector3 m_OrigLook = Vector3.zero;

    /// <summary>
    /// Reset to zero on every ActiveCamera call.
    /// </summary>
    public float m_CameraPlayTime;

    /// <summary>
    /// Wrap limits for the start-camera round-robin indices: 4 batter positions and 3 pitcher
    /// positions.
    /// </summary>
    const byte m_cbBSCameraCount = 4;
    const byte m_cbPSCameraCount = 3;

    /// <summary>
    /// Type from the last ActiveCamera call; Update dispatches on it, and ActiveCamera reads its
    /// old value to decide whether ball tracing survives a switch.
    /// </summary>
    eCameraType m_currCamera;

    /// <summary>
    /// Table row for m_currCamera, filled by FindFromTBL; GetCurrCameraType and IsHomeRunCamera
    /// read the type from this row, so ActiveCamera must have run before they are called.
    /// </summary>
    BCameraData m_CurrCameraData;
	BCameraDataTBL m_CameraTBL;

    /// <summary>
    /// While true, UpdateBrodcastCamera skips its target search and keeps aiming at the previous
    /// m_targetPos; activating the broadcast camera clears it.
    /// </summary>
    public bool m_bPositionFix = false;

    bool m_bTraceBall = false;

    byte m_BatterStartCameraLIndex = 0;
    byte m_BatterStartCameraRIndex = 0;
    byte m_PitcherStartCameraIndex = 0;

    public void Start( HDLHitScene sceneManager )
    {
        m_SceneManager = sceneManager;

        m_MainCamera = GameObject.Find("3DCamera");
        GlobalData.SetLODObject( m_MainCamera );
	
        // The table must be loaded before UpdatePitchCameraData below, which reads the pitcher
        // entry from it.
        m_CameraTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_CAMERA_TBL ) as BCameraDataTBL;

        GameObject uiCamera = GameObject.Find("UICamera");
        GlobalData.SetCurrentUICamera(uiCamera );
		
		// A separate pitcher camera is created with its Camera component disabled, so it renders
		// nothing until something enables it.
		m_PitchCamera = new GameObject("PitcherCamera");
		m_PitchCamera.AddComponent<Camera>();
		(m_PitchCamera.camera).enabled = false;
		
		
		UpdatePitchCameraData();
    }

	public void SetSceneUI(HDLSceneUI SceneUI )
	{
		m_SceneUI = SceneUI;
	}


	public eCameraType GetCurrCameraType()
	{
		return m_CurrCameraData.m_eCameraType;
	}

    public GameObject GetCamera()
    {
        return m_MainCamera;
    }

    /// <summary>
    /// The type argument is ignored; the main camera's component is returned for every type.
    /// </summary>
    public Camera GetCamera(eCameraType type)
    {
        return m_MainCamera.camera;
    }

	public GameObject GetPitchCameraObj()
	{
		return m_PitchCamera;
	}
	public Camera GetPitchCamera()
	{
		return m_PitchCamera.camera;
	}


    /// <summary>
    /// Because GetCamera ignores its argument, this is always the main camera.
    /// </summary>
    public Camera GetCurrCamera()
    {
		
		return GetCamera( m_currCamera );
    }

	/// <summary>
	/// Only acts when the current game manager reports the HDLSceneManager class type; otherwise
	/// the call does nothing.
	/// </summary>
	void ActiveNameCard(bool bActive)
	{
		
		AIPlayerManager aiPlayerManager=null;
		MonoBehaviourExtend  a_CurrectGameClass =  GlobalData.GetGameManager();
	
         if( a_CurrectGameClass.GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
         {
             aiPlayerManager = (a_CurrectGameClass as HDLSceneManager).GetAIPlayerManager();
	
			aiPlayerManager.ActiveNameCard(bActive);
		 }
	}
	
	/// <summary>
	/// Toggles both the GameObject and its Camera component, so the camera is fully on or fully
	/// off.
	/// </summary>
	private void SetActiveCamera(GameObject go, bool bActive)
	{
		go.SetActive(bActive);
		go.camera.enabled = bActive;
	}

    /// <summary>
    /// Applies the current table row to the main camera. Clearing the CameraLookAt target and
    /// stopping the animation stop a previous camera's follow target or clip from moving the new
    /// pose. ActiveCamera calls this before playing a new clip.
    /// </summary>
    private void UpdateCameraData()
    {
		
		
        m_MainCamera.transform.position = m_CurrCameraData.m_v3Position;
        m_MainCamera.transform.eulerAngles = m_CurrCameraData.m_v3Rotation;

        Camera camera = m_MainCamera.camera;
		
		
        camera.fieldOfView = m_CurrCameraData.m_fFOV;
        camera.nearClipPlane = m_CurrCameraData.m_fNear;
        camera.farClipPlane = m_CurrCameraData.m_fFar;

        CameraLight cameraLight = m_MainCamera.GetComponent<CameraLight>();
        cameraLight.fLightIntensity = m_CurrCameraData.m_LightIntensity;
        cameraLight.cLightColor = m_CurrCameraData.m_LightColor;

        CameraLookAt lookAt = m_MainCamera.GetComponent<CameraLookAt>();
        lookAt.SetDeltaPos( Vector3.zero );
        lookAt.SetTarget( null );

        m_MainCamera.animation.Stop();
		
		
    }
	
	void UpdatePitchCameraData()
	{
		
		
		BCameraData data = null;
		
        if( !m_CameraTBL.FindFromTBL(eCameraType.eCT_PITCHERCAMERA, out data))
        {
			Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
        }
		

        // Only pose and lens settings are copied; unlike the main camera, no light, look-at or
        // animation state is touched.
        m_PitchCamera.transform.position = data.m_v3Position;
        m_PitchCamera.transform.eulerAngles = data.m_v3Rotation;

        Camera camera = m_PitchCamera.camera;
		
		
        camera.fieldOfView = data.m_fFOV;
        camera.nearClipPlane = data.m_fNear;
        camera.farClipPlane = data.m_fFar;		
		
		
	}

    /// <summary>
    /// Gives the CameraLookAt component a target and offset. ActiveCamera clears both, so this must
    /// be called after the camera switch it belongs to.
    /// </summary>
    public void SetLookAt( GameObject go, Vector3 v3DeltaPos )
    {
        CameraLookAt lookAt = m_MainCamera.GetComponent<CameraLookAt>();
        lookAt.SetDeltaPos( v3DeltaPos );
        lookAt.SetTarget( go );
    }

    /// <summary>
    /// Round-robin over 0..3: an index of 3 increments to 4, which wraps back to 0.
    /// </summary>
    void IncBatterStartCameraL()
    {
        m_BatterStartCameraLIndex++;

        if(m_BatterStartCameraLIndex >= m_cbBSCameraCount) 
            m_BatterStartCameraLIndex = 0;
    }

    void IncBatterStartCameraR()
    {
        m_BatterStartCameraRIndex++;

        if(m_BatterStartCameraRIndex >= m_cbBSCameraCount) 
            m_BatterStartCameraRIndex = 0;
    }

    void IncPitcherStartCamera()
    {
        m_PitcherStartCameraIndex++;

        if(m_PitcherStartCameraIndex >= m_cbPSCameraCount) 
            m_PitcherStartCameraIndex = 0;
    }

	/// <summary>
	/// Sets the flag directly, bypassing the switching rules in ActiveCamera.
	/// </summary>
	public void SetTraceBall(bool bTraceball)
	{
		m_bTraceBall = bTraceball;
		m_OrigLook = m_MainCamera.transform.forward * 5f;
		
	}

    public void ActiveCamera(eCameraType type)
    {        
        // Home-run, first-base and third-base cameras always turn ball tracing on.
        if(type == eCameraType.eCT_HOMERUNCAMERA || type == eCameraType.eCT_HOMERUNCAMERAL ||
            type == eCameraType.eCT_HOMERUNCAMERA2 || type == eCameraType.eCT_1BASECAMERA || type == eCameraType.eCT_3BASECAMERA)
        {
            m_bTraceBall = true;
        }
        else
        {
            // Other types clear tracing unless the previous camera was one of the three home-run
            // types. For example, HOMERUNCAMERA then BROADCASTCAMERA keeps tracing on, while
            // 1BASECAMERA then BROADCASTCAMERA turns it off.
            if(m_currCamera!= eCameraType.eCT_HOMERUNCAMERA && m_currCamera != eCameraType.eCT_HOMERUNCAMERAL && 
                m_currCamera != eCameraType.eCT_HOMERUNCAMERA2 )
            {
                m_bTraceBall = false;
            }
        }

        // Must come after the check above, which reads the previous type.
        m_currCamera = type;
		
		
        // On a failed lookup only an error is logged; execution continues to UpdateCameraData.
        if (!m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData))
		{
			Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
        }		
		
        // The table pose is applied and any old clip stopped before a new clip is played below.
        UpdateCameraData();
		
		
        // Name cards stay hidden unless a case sets this; only the broadcast camera does.
        bool bActiveNameCard = false;

		GlobalData.SetLODObject( m_MainCamera.gameObject );

        switch( m_currCamera )
        {
            //--------------------------------------------------------------------------
            // 타자석 카메라
            //--------------------------------------------------------------------------
        case eCameraType.eCT_BATTERSTARTCAMERA :
            // Types that play no clip, such as this one, stay at the static table pose.
            break;
        case eCameraType.eCT_BATTERSTARTCAMERAL :
            break;
        case eCameraType.eCT_BATTERSTARTCAMERA1 :
            m_MainCamera.animation.Play("BatterStartCamera1");
            break;
        case eCameraType.eCT_BATTERSTARTCAMERA1L :
            m_MainCamera.animation.Play("BatterStartCamera1L");
            break;
        case eCameraType.eCT_BATTERSTARTCAMERA2 :
            m_MainCamera.animation.Play("BatterStartCamera2");
            break;
        case eCameraType.eCT_BATTERSTARTCAMERA2L :
            m_MainCamera.animation.Play("BatterStartCamera2L");
            break;
        case eCameraType.eCT_BATTERSTARTCAMERA3 :
            m_MainCamera.animation.Play("BatterStartCamera3");
            break;
        case eCameraType.eCT_BATTERSTARTCAMERA3L :
            m_MainCamera.animation.Play("BatterStartCamera3L");
            break;
        case eCameraType.eCT_BATTERSTARTCAMERA4 :
            m_MainCamera.animation.Play("BatterStartCamera4");
            break;
        case eCameraType.eCT_BATTERSTARTCAMERA4L :
            m_MainCamera.animation.Play("BatterStartCamera4L");
            break;
            //--------------------------------------------------------------------------

            //--------------------------------------------------------------------------
            // 투수석 카메라
            //--------------------------------------------------------------------------
        case eCameraType.eCT_PITCHERSTARTCAMERA :
            break;
        case eCameraType.eCT_PITCHERSTARTCAMERA1 :
            m_MainCamera.animation.Play("PitcherStartCamera1");
            break;
        case eCameraType.eCT_PITCHERSTARTCAMERA2 :
            m_MainCamera.animation.Play("PitcherStartCamera2");
            break;
            //--------------------------------------------------------------------------
            //--------------------------------------------------------------------------
            // 방송카메라
            //--------------------------------------------------------------------------
        case eCameraType.eCT_BROADCASTCAMERA :
			// Clears the old target and releases the position fix, so UpdateBrodcastCamera
			// searches for a fresh target on its next frame.
			m_LookAt = Vector3.zero;
			m_targetPos = Vector3.zero;
            m_bPositionFix = false;
            bActiveNameCard = true;
            break;
            //--------------------------------------------------------------------------

            //--------------------------------------------------------------------------
            // 라인업 카메라
            //--------------------------------------------------------------------------
        case eCameraType.eCT_LINEUPCAMERA:
            m_MainCamera.animation.Play("CLineUp_ani");
            break;
            //--------------------------------------------------------------------------
            //--------------------------------------------------------------------------
            // 4구 카메라
            //--------------------------------------------------------------------------
        case eCameraType.eCT_FOURBALLCAMERA:
            m_MainCamera.animation.Play("CFourBall_ani");
            bActiveNameCard = false;
            break;
        case eCameraType.eCT_FOURBALLCAMERAL:
            m_MainCamera.animation.Play("CFourBallL_ani");
            bActiveNameCard = false;
            break;
            //--------------------------------------------------------------------------
            //--------------------------------------------------------------------------
            // 오프닝 카메라
            //--------------------------------------------------------------------------
        case eCameraType.eCT_OPENNINGCAMERA:
            m_MainCamera.animation.Play("COpenning_ani");
            break;
            //--------------------------------------------------------------------------
            //--------------------------------------------------------------------------
            //  파울 카메라
            //--------------------------------------------------------------------------
        case eCameraType.eCT_FOULCAMERA :
        case eCameraType.eCT_FOULCAMERAL :
        case eCameraType.eCT_FOULCAMERAR :
            bActiveNameCard = false;
            break;
            //--------------------------------------------------------------------------
            //--------------------------------------------------------------------------
            // 투수 리턴
            //--------------------------------------------------------------------------
        case eCameraType.eCT_PITCHER_RETURNCAMERAL :
            m_MainCamera.animation.Play("Pitcher_ReturnCameraL");
            break;
        case eCameraType.eCT_PITCHER_RETURNCAMERAR :
            m_MainCamera.animation.Play("Pitcher_ReturnCameraR");
            break;
            //--------------------------------------------------------------------------
        case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1R :
            m_MainCamera.animation.Play("PitcherStrikeOutChangeCamera1R");
            break;
        case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2R :
            m_MainCamera.animation.Play("PitcherStrikeOutChangeCamera2R");
            break;
        case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA1L :
            m_MainCamera.animation.Play("PitcherStrikeOutChangeCamera1L");
            break;
        case eCameraType.eCT_PITCHERSTRIKEOUTCHANGECAMERA2L :
            m_MainCamera.animation.Play("PitcherStrikeOutChangeCamera2L");
            break;
        case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1L :
            m_MainCamera.animation.Play("PitcherStrikeOutCamera1L");
            break;
        case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2L :
            m_MainCamera.animation.Play("PitcherStrikeOutCamera2L");
            break;
        case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA1R :
            m_MainCamera.animation.Play("PitcherStrikeOutCamera1R");
            break;
        case eCameraType.eCT_PITCHERSTRIKEOUTCAMERA2R :
            m_MainCamera.animation.Play("PitcherStrikeOutCamera2R");
            break;
        case eCameraType.eCT_SWINGOUTCAMERA1 :
            m_MainCamera.animation.Play("SwingOutCamera1");
            break;
        case eCameraType.eCT_SWINGOUTCAMERA1L :
            m_MainCamera.animation.Play("SwingOutCamera1L");
            break;
        case eCameraType.eCT_SWINGOUTCAMERA2 :
            m_MainCamera.animation.Play("SwingOutCamera2");
            break;
        case eCameraType.eCT_SWINGOUTCAMERA2L :
            m_MainCamera.animation.Play("SwingOutCamera2L");
            break;
        case eCameraType.eCT_CHECKOUTCAMERA1 :
            m_MainCamera.animation.Play("CheckOutCamera1");
            break;

        case eCameraType.eCT_CHECKOUTCAMERA1L :
            m_MainCamera.animation.Play("CheckOutCamera1L");
            break;
        case eCameraType.eCT_DEAD_BALL1 :
            m_MainCamera.animation.Play("DeadBallCamera1");
            break;

        case eCameraType.eCT_DEAD_BALL1L :
            m_MainCamera.animation.Play("DeadBallCamera1L");
            break;
        case eCameraType.eCT_HOMERUN_HOME_IN1 :
            m_MainCamera.animation.Play("HomeRun_HomeinCamera1");
            break;
        }

        // Runs for every type, so switching to any non-broadcast camera hides the name cards.
        ActiveNameCard(bActiveNameCard);

        m_CameraPlayTime = 0.0f;
    }

    public void Update()
    {
        // The main camera is registered as the LOD object again on every frame.
        GlobalData.SetLODObject( m_MainCamera );

        switch (m_currCamera)
        {
        // These batter and home-run types get no per-frame aiming and keep their table pose or
        // clip; types with no case, including start cameras, go to UpdateCamera, which acts only
        // while tracing.
        case eCameraType.eCT_BATTERCAMERA1:
        case eCameraType.eCT_BATTERCAMERA1L:
            break;         
        case eCameraType.eCT_BROADCASTCAMERA:
            UpdateBrodcastCamera();
            break;
        case eCameraType.eCT_FOULCAMERA:
        case eCameraType.eCT_FOULCAMERAL:
        case eCameraType.eCT_FOULCAMERAR:
            UpdateFoulCamera();
            break;
        case eCameraType.eCT_1BASECAMERA:
        case eCameraType.eCT_3BASECAMERA:
            UpdateBaseCamera();
            break;
        case eCameraType.eCT_HOMERUNCAMERA2:
            UpdateHomeRun2Camera();
            break;
        case eCameraType.eCT_HOMERUNCAMERAL:
        case eCameraType.eCT_HOMERUNCAMERA:
            break;
        default:
            UpdateCamera();
            break;
        }        
    }
    
    /// <summary>
    /// While tracing, zooms out as the hit ball moves away from the world origin. The pitcher
    /// camera widens up to 5 degrees over 30 units, so a ball 15 units out gives ratio 0.5 and
    /// table FOV + 2.5. Other cameras widen up to 10 degrees over 60 units and aim 1 unit below the
    /// ball; Mathf.Lerp clamps its t to 0..1.
    /// </summary>
    void UpdateCamera()
    {
        if (m_bTraceBall)
        {
            GameObject ball = GlobalData.GetSMHitBall();
            if (ball != null)
            {
                float dist = 0;

                if(m_currCamera == eCameraType.eCT_PITCHERCAMERA)
                {
                    dist = Vector3.Distance(new Vector3(0,0,0), ball.transform.position );
                    float distratio = dist/30f;
                    if(distratio > 1f)
                        distratio = 1f;
						
                    m_MainCamera.camera.fieldOfView = Mathf.Lerp(m_CurrCameraData.m_fFOV, m_CurrCameraData.m_fFOV+5f, distratio);
                    m_MainCamera.camera.nearClipPlane = 1.0f;

                     //투수 카메라는 부감샷을 찍지 않는다.
                }
                else
                {

                    dist = Vector3.Distance(new Vector3(0,0,0), ball.transform.position );
                    Vector3 vBallPos = ball.transform.position;
                    m_MainCamera.camera.fieldOfView = Mathf.Lerp(m_CurrCameraData.m_fFOV, m_CurrCameraData.m_fFOV+10f, dist/60f);
                    m_MainCamera.camera.nearClipPlane = 2.0f;
                    m_MainCamera.transform.LookAt(new Vector3(vBallPos.x, vBallPos.y-1, vBallPos.z));
                }
            }
        }
           
    }

    /// <summary>
    /// Aims 1 unit above the traced ball; field of view stays at the table value.
    /// </summary>
    void UpdateBaseCamera()
    {
         if (m_bTraceBall)
        {
            GameObject ball = GlobalData.GetSMHitBall();
            if (ball != null)
            {

                Vector3 vBallPos = ball.transform.position;
                m_MainCamera.transform.LookAt(new Vector3(vBallPos.x, vBallPos.y+1, vBallPos.z));                
            }
        }
    }

    /// <summary>
    /// While tracing, aims below the ball by an amount that grows with its distance from the
    /// camera.
    /// </summary>
    void UpdateHomeRun2Camera()
    {        
        if (m_bTraceBall)
        {
            GameObject ball = GlobalData.GetSMHitBall();
            if (ball != null)
            {
                Vector3 vBallPos = ball.transform.position;
                float dist = Vector3.Distance(m_MainCamera.transform.position, vBallPos);
                // Distance past 10 units, clamped to 0..1 over the next 70. A ball 45 units away
                // gives (45-10)/70 = 0.5, so the aim point drops 7.5 units.
                dist -=10;
                
                if(dist < 0)
                    dist = 0;
                    
                dist /= 70.0f;
                
                if(dist > 1)
                    dist = 1;
                    
                float fBallY = Mathf.Lerp(0f, 15f, dist);

                // Within 10 units the ratio is 0 and FOV is forced to 30; beyond that the table
                // FOV is restored.
                if(dist == 0)
                {
                    m_MainCamera.transform.LookAt(new Vector3(vBallPos.x, vBallPos.y - fBallY, vBallPos.z));
                    m_MainCamera.camera.fieldOfView = 30;
                }
                else
                {
                    m_MainCamera.transform.LookAt(new Vector3(vBallPos.x, vBallPos.y - fBallY, vBallPos.z));
                    m_MainCamera.camera.fieldOfView = m_CurrCameraData.m_fFOV;
                }
            }
        }
    }


    /// <summary>
    /// Target priority is the hit ball (or its UI indicator when not tracing), then the thrown
    /// ball, then the attached player's Bip001 bone. With none found, the previous target is kept.
    /// </summary>
    void UpdateBrodcastCamera()
    {
        if (!m_bPositionFix)
        {
            GameObject ball = GlobalData.GetSMHitBall();
            if (ball != null)
            {
                // The UI ball indicator is updated from the hit ball each frame before it is read
                // back below.
                m_SceneUI.SetBallPosIndicator(ball);

				if(m_bTraceBall)
				{
					m_targetPos = ball.transform.position;
					
				}
				else
				{
					ball = m_SceneUI.GetBallPosIndicator();
                	if( ball != null )
                    	m_targetPos = ball.transform.position;					
				}
                
            }
            else
            {
                // With no hit ball the indicator is hidden and the search falls back to other
                // objects.
                m_SceneUI.SetActiveBallPosIndicator(false);

                ball = GlobalData.GetThrowBall2();

                if (ball != null)
                {
                    m_targetPos = ball.transform.position;
                }
                else if (GlobalData.GetAttachedPlayer() != null)
                {
                    BipedLinker biped = GlobalData.GetAttachedPlayer().GetBipedLinker();
					
					m_targetPos = biped.FindBiped("Bip001").transform.position;					
                }
            }
        }

		// When not tracing, the target is flattened to the ground so the camera aims at the point
		// under the object.
		if(!m_bTraceBall)
		{
			m_targetPos.y = 0f;				
		}

		m_LookAt = m_targetPos;
		
        m_MainCamera.transform.LookAt(m_LookAt);

        if(!m_bTraceBall)
        {
	        // Zoom by ground distance from the origin. Under 48 units the table FOV is used;
	        // beyond that FOV narrows from 10 to 4 over the next 82 units. At 89 units the ratio
	        // is (89-48)/82 = 0.5, giving FOV 7.
	        float dist = Vector3.Distance(new Vector3(0,0,0), m_LookAt);

	        if(dist < 48f)
	        {
	            m_MainCamera.camera.fieldOfView = m_CurrCameraData.m_fFOV;
	        }
	        else
	        {
	            float distratio = (dist-48f)/(82f);
	            if(distratio > 1f) distratio = 1f;
	            m_MainCamera.camera.fieldOfView = Mathf.Lerp(10f, 4f, distratio);
	        }
    	}
         
    }

    /// <summary>
    /// While tracing, updates the ball indicator and aims at the hit ball. At z &lt;= 0 the aim
    /// point is projected to ground level (y = 0); otherwise the ball's real position is used.
    /// </summary>
    void UpdateFoulCamera()
    {
        if (m_bTraceBall)
        {
            GameObject ball = GlobalData.GetSMHitBall();
            if (ball != null)
            {
                Vector3 vBallPos = ball.transform.position;
                
                m_SceneUI.SetBallPosIndicator(ball);
                if( vBallPos.z <= 0 )
                {
                    vBallPos.y = 0;
                
                    GetCurrCamera().gameObject.transform.LookAt(vBallPos);
                }
                else
                {    
                    GetCurrCamera().gameObject.transform.LookAt(ball.transform.position);
                }
            }
        }
    }

    void UpdateBatterCamera1()
    {
        if(m_SceneManager != null && m_SceneManager.m_PlayerBatter != null)
        {
            Vector3 vBatterPos = m_SceneManager.m_PlayerBatter.GetBipedLinker().FindBiped("Bip001").transform.position;
            // Aims 0.6 units above the batter's Bip001 bone.
            vBatterPos.y += 0.6f;

            GetCurrCamera().gameObject.transform.LookAt( vBatterPos );
        }
    }

    /////////////////////// 외부 함수 
    
    public bool IsTraceBall()
    {
        return m_bTraceBall;
    }
    /// <summary>
    /// Tests the table row's type against five home-run types.
    /// </summary>
    public	bool IsHomeRunCamera()
	{
		if(m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERA2 ||
			m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERA1 ||			
			m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERA1L ||
			m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERAL ||			
			m_CurrCameraData.m_eCameraType == eCameraType.eCT_HOMERUNCAMERA )			
		{
			return true;
		}
		return false;
	}

}
