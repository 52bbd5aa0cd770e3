using UnityEngine;
using System.Collections;

/// <summary>
/// scene state.
/// </summary>
// SceneState v1.0
public abstract class SceneState {
    /// <summary>
    /// Initialize the specified obj.
    /// </summary>
    /// <param name='obj'>
    /// If set to <c>true</c> obj.
    /// </param>
	public abstract bool Initialize(MonoBehaviourExtend obj);

	/// <summary>
	/// Destroy this instance.
	/// </summary>
	public abstract void Destroy();

	/// <summary>
	/// Update this instance.
	/// </summary>
	public abstract void Update();

	/// <summary>
	/// Sets the state of the scene.
	/// </summary>
	/// <param name='state'>
	/// If set to <c>true</c> state.
	/// </param>
	public abstract void SetSceneState(int state);

	/// <summary>
	/// Gets the state of the scene.
	/// </summary>
	/// <returns>
	/// The scene state.
	/// </returns>
    public abstract int GetSceneState();

	/// <summary>
	/// Gets the class object.
	/// </summary>
	/// <returns>
	/// The class object.
	/// </returns>
	/// <param name='classObject'>
	/// If set to <c>true</c> class object.
	/// </param>
	public abstract ClassObject GetClassObject(int classObject);           

	/// <summary>
	/// Raises the enter event.
	/// </summary>
	/// <param name='lastScene'>
	/// If set to <c>true</c> last scene.
	/// </param>
	public abstract void OnEnter(int lastScene);           

	/// <summary>
	/// Raises the exit event.
	/// </summary>
	public abstract void OnExit();           

	~SceneState() {
	}
}

/// <summary>
/// This has the same contract as SceneState, except that Initialize receives a ClassObject instead
/// of a MonoBehaviourExtend.
/// </summary>
public abstract class SceneState2 {
    /// <summary>
    /// Initialize the specified obj.
    /// </summary>
    /// <param name='obj'>
    /// If set to <c>true</c> obj.
    /// </param>
	public abstract bool Initialize(ClassObject obj);

	/// <summary>
	/// Destroy this instance.
	/// </summary>
	public abstract void Destroy();

	/// <summary>
	/// Update this instance.
	/// </summary>
	public abstract void Update();

	/// <summary>
	/// Sets the state of the scene.
	/// </summary>
	/// <param name='state'>
	/// If set to <c>true</c> state.
	/// </param>
	public abstract void SetSceneState(int state);

	/// <summary>
	/// Gets the state of the scene.
	/// </summary>
	/// <returns>
	/// The scene state.
	/// </returns>
    public abstract int GetSceneState();

	/// <summary>
	/// Gets the class object.
	/// </summary>
	/// <returns>
	/// The class object.
	/// </returns>
	/// <param name='classObject'>
	/// If set to <c>true</c> class object.
	/// </param>
	public abstract ClassObject GetClassObject(int classObject);           

	/// <summary>
	/// Raises the enter event.
	/// </summary>
	/// <param name='lastScene'>
	/// If set to <c>true</c> last scene.
	/// </param>
	public abstract void OnEnter(int lastScene);           

	/// <summary>
	/// Raises the exit event.
	/// </summary>
	public abstract void OnExit();           

	~SceneState2() {
	}
}

/// <summary>
/// This is the parameterless state type driven by SceneStateManager, which calls only OnEnter,
/// OnExit and Update. Release is left to the owner.
/// </summary>
public abstract class SceneState3
{
	/// <summary>
	/// Gets the type of the class.
	/// </summary>
	/// <returns>
	/// The class type.
	/// </returns>
	public abstract int GetClassType();

	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public abstract bool Initialize();

	/// <summary>
	/// Release this instance.
	/// </summary>
	public abstract void Release();

	/// <summary>
	/// Update this instance.
	/// </summary>
	public abstract void Update();

	/// <summary>
	/// Raises the enter event.
	/// </summary>
	public abstract void OnEnter();           

	/// <summary>
	/// Raises the exit event.
	/// </summary>
	public abstract void OnExit();           

	~SceneState3() {
	}
}

/// <summary>
/// This runs one current SceneState3 at a time. State changes are queued and applied at the start
/// of the next Update, not at the moment they are pushed.
/// </summary>
public class SceneStateManager
{
	private SceneState3 m_CurrState;
	private System.Collections.Generic.Queue<SceneState3> m_StateMsgQueue;

	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public bool Initialize()
	{
        // Initialize must be called before PushState, because until then the queue is null and
        // Enqueue would throw.
        m_StateMsgQueue = new System.Collections.Generic.Queue<SceneState3>();
        return true;
	}

	/// <summary>
	/// Destroy this instance.
	/// </summary>
	public void Destroy() {
		m_StateMsgQueue.Clear();
	}

	/// <summary>
	/// Passing null would end the draining loop in ChangeState early. States queued behind it would
	/// then wait until the following Update.
	/// </summary>
	public void PushState(SceneState3 sceneState)
	{
        m_StateMsgQueue.Enqueue(sceneState);
	}

	private void SwapState(SceneState3 currState, SceneState3 nextState)
	{
		// On the first switch there is no current state, so only OnEnter runs.
		if(currState != null) {
			currState.OnExit();
		}

		nextState.OnEnter();

	}

	private SceneState3 PopState()
	{
        if ((m_StateMsgQueue != null) && (m_StateMsgQueue.Count > 0))
            return m_StateMsgQueue.Dequeue();

        return null;
	}

	/// <summary>
	/// Every queued state is applied in one frame, in the order it was pushed. Each one gets
	/// OnEnter and then OnExit, but only the last becomes current and receives Update.
	/// </summary>
	private void ChangeState()
	{
        for (SceneState3 state = PopState(); state != null; state = PopState())
		{
            SwapState(m_CurrState, state);
            m_CurrState = state;
		}
	}

	
	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update()
	{
		// Queued changes are applied first, so a state pushed during the last frame updates in
		// this same frame.
		ChangeState();

		if(m_CurrState != null)
			m_CurrState.Update();
	}
}
/// <summary>
/// scene user interface.
/// </summary>
public abstract class SceneUI {
	/// <summary>
	/// Gets the type of the class.
	/// </summary>
	/// <returns>
	/// The class type.
	/// </returns>
	public abstract int GetClassType();

	/// <summary>
	/// Initialize the specified manager and obj.
	/// </summary>
	/// <param name='manager'>
	/// If set to <c>true</c> manager.
	/// </param>
	/// <param name='obj'>
	/// If set to <c>true</c> obj.
	/// </param>
	public abstract bool Initialize(MonoBehaviourExtend manager, ClassObject obj);

	/// <summary>
	/// Destroy this instance.
	/// </summary>
	public abstract void Destroy();

	/// <summary>
	/// Processs the function.
	/// </summary>
	/// <returns>
	/// The function.
	/// </returns>
	/// <param name='eUIFunction'>
	/// E user interface function.
	/// </param>
	/// <param name='go1'>
	/// Go1.
	/// </param>
	/// <param name='go2'>
	/// Go2.
	/// </param>
    public abstract bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2);

	/// <summary>
	/// Update this instance.
	/// </summary>
	public abstract void Update();
	
	~SceneUI() {
	}
}
