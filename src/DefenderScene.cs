/*
 * Sets up a fielding test scene: Start finds the level manager object and registers it and the
 * fielder prefabs with GlobalData, and Update then reacts to debug key presses. Key 1 copies the
 * inspector-tunable hit timing values into PhysicsUtil, keys 1, 5 and 6 clear all balls, and F
 * schedules OnHit half a second later. The scene callbacks it overrides are empty or return fixed
 * values.
 */
using UnityEngine;

public class DefenderScene : MonoBehaviourExtend
{	
	private s_LevelManager LEVEL_MANAGER;

	/// <summary>
	/// 149 * 0.001 gives 0.149, the mass written in grams and converted to kilograms.
	/// </summary>
	private const float m_fMass = 149 * 0.001f;	// 야구공 질량 (kg)
	
	public Transform    SMprefabs; // 외야수 프리팹
	public Transform    AMprefabs; // 내야수 프리팹

    public float        m_LHValue = 30.0f;
	public float		m_fForce = 160.0f;
	public float        m_LRValue = 30.0f;

	#region 타격 조절용
	/// <summary>
	/// The first four of these reach PhysicsUtil only when key 1 is released in Update, so editing
	/// them in the inspector has no effect until then.
	/// </summary>
	public float cfVelocity80PerTime   = 6.0f;   // 하이트 볼 궤적이 80% 변화 되는 시간
    public float cfVelocity0PerTime    = 0.3f;    // 하이트 볼 궤적이 0% 변화 되는 시간
    public float cfTimeAdjustValue     = 0.7f;     // 시간 조절 값 Calc4FadeVelocity() 
    public int   cfBallImpactCount     = 3;        // 타구 시 해당 카운트만큼  Ball object 의 Bat Frame을 예약해야 한다. 

    public float cfAdjustForce0 = 0.55f;
    public float cfAdjustForce1 = 0.55f;
    public float cfAdjustForce2 = 0.55f;
    public float cfAdjustForce3 = 0.55f;

	#endregion
	
	public override int GetClassType() 		{ return 7;}
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go){}
	public override void SceneChangeSetting() {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {}

	#region ATTATCH CLASS

	/// <summary>
	/// Caches the level manager once and returns true if it is already cached or is found now. When
	/// no object named LevelManager exists, it registers this scene as the game manager instead and
	/// returns false.
	/// </summary>
	bool AttachingLevelManager()
	{
		if(LEVEL_MANAGER != null) return true;
		
		GameObject go = GameObject.Find("LevelManager") as GameObject;
		if( go != null) 
		{
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
			return true;
		}
		else
		{
			GlobalData.SetGameManager(this);
			return false;
		}
	}
	
	public override void Destroy()
	{
		// Clears the game manager registration that AttachingLevelManager makes when no level
		// manager is found.
		GlobalData.SetGameManager(null);
	}
	
	#endregion
	
	// Use this for initialization
	void Start ()
	{
		if(false == AttachingLevelManager()) Debug.Log("Attaching Level Manager Failed!!");
		// This runs even when attaching failed, and then registers whatever LEVEL_MANAGER holds,
		// which is null in that case.
		GlobalData.SetLevelManager(LEVEL_MANAGER);

        GlobalData.SetSMPrefab(SMprefabs);
		GlobalData.SetAMPrefab(AMprefabs);
	}


	#region IMPLEMENT IANIMATOR_EVENT_CALLBACK
	
	public override void  OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}
	public override void RJoystickOnPress(RJoyStick stick) {}
	public override void RJoyStickOnRelease(RJoyStick stick) {}
	public override void RJoyStickOnChange(RJoyStick stick) {}
	public override bool OnBackButton() { return false;}
	public override bool OnExitButton() { return false;}
	public override bool OnProgressButton() { return false;}
	#endregion
	
	#region DEFENCE_FUNTION
	
	void StartTurn()
	{
        // 공 초기화
		GlobalData.DestroyAllBall();
	}
	
	void OnHit()
	{
    }

	#endregion
	
	void Update ()
	{	
        if (Input.GetKeyUp(KeyCode.S))
        {
        }

		if (Input.GetKeyUp(KeyCode.F))
		{
            // OnHit is found by name through Invoke, so renaming that method breaks this call
            // without a compile error.
            Invoke("OnHit", 0.5f);
        }

		// A second key-1 check follows below, so one release both copies the tuning values and
		// then clears all balls in the same frame.
		if (Input.GetKeyUp(KeyCode.Alpha1))
		{
			PhysicsUtil.cfVelocity80PerTime		= cfVelocity80PerTime;
		    PhysicsUtil.cfVelocity0PerTime		= cfVelocity0PerTime;
		    PhysicsUtil.cfTimeAdjustValue		= cfTimeAdjustValue;
		    PhysicsUtil.cfBallImpactCount		= cfBallImpactCount;
		}
		
		if (Input.GetKeyUp(KeyCode.Alpha5))
		{
			GlobalData.DestroyAllBall();
		}
		if (Input.GetKeyUp(KeyCode.Alpha6))
		{
			GlobalData.DestroyAllBall();
		}
        // Runs in the same frame as the key-1 block above, after the tuning values have been
        // copied.
        if (Input.GetKeyUp(KeyCode.Alpha1))
        {
            GlobalData.DestroyAllBall();
        }
        
	}
}
