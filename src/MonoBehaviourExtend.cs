/*
 * Abstract MonoBehaviour base for the manager behaviour, which MotionEvent finds on the
 * GameManager object. Subclasses must handle scene changes, right joystick events, back, exit and
 * progress buttons, object reports, motion completion and UI pointer events. NOTIFY_GAME_SCENE is
 * the only shared implementation here: it sends the scene to the server through NetManager.
 */
using UnityEngine;

public abstract class MonoBehaviourExtend : MonoBehaviour
{
	public abstract void SceneChangeSetting();
	
	public abstract int GetClassType();
	
	public abstract void RJoystickOnPress(RJoyStick stick);
	public abstract void RJoyStickOnRelease(RJoyStick stick);
	public abstract void RJoyStickOnChange(RJoyStick stick);
	
	public abstract bool OnBackButton();
	public abstract bool OnExitButton();
	public abstract bool OnProgressButton();
	
	public abstract void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go);
	
	public abstract void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion);
	/// <summary>
	/// MotionEvent calls only the PLAYER_MOTION_TYPE overload above, not this PLAYER_MOTION2 one.
	/// </summary>
	public abstract void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion);
	
	public abstract void OnUIEvent(GameObject go, POINTER_INFO pInfo);
	
	public abstract void Destroy();

	/// <summary>
	/// Tells the server which screen the client is on: N_GAME_SCENE carries the scene as one byte.
	/// </summary>
	public void NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE eScene)
	{
		// NetManager is looked up by name on every call, and its writer is used in start, payload,
		// end order.
		s_NetManager netManager = GameObject.Find("NetManager").GetComponent<s_NetManager>();
		netManager.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		netManager.Write.Serialize((byte)eScene);
		netManager.Write.SerializeEnd();
	}
}
