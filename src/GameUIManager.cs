/*
 * Holds the current scene UI and forwards UI function calls and per-frame updates to it. While no
 * scene UI is set, ProcessUIFunction returns false and Update does nothing.
 */
using UnityEngine;

public class GameUIManager
{
	public SceneUI 	m_currSceneUI = null;
	
	~GameUIManager ()
	{
		
	}
	
	public bool Initilaize()
	{
		return true;
	}
	
	public void Destroy()
	{
		
	}
	
	public void SetSceneUI(SceneUI sceneUI)
	{
		m_currSceneUI = sceneUI;
	}
	
	public bool ProcessUIFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		if(m_currSceneUI != null)
		{
			return m_currSceneUI.ProcessFunction(eUIFunction, go1, go2);
		}
		return false;
	}
	
	public void Update()
	{
		if(m_currSceneUI != null)
		{
			m_currSceneUI.Update();
		}
	}
}
