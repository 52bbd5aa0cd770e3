/*
 * Shows server notice text in a single popup, created on first use from the UI/ServerNoticeGroup
 * resource, parented under the object named Anchor and kept across scene loads. SetNoticeMessage
 * shows or hides it and stores the last message, type and show time. CheckSceneChange re-shows
 * that message if it was shown less than five seconds ago.
 */
using UnityEngine;

internal class ServerNoticePopupUI
{
	private static float m_fDurationCheckTime = 5.0f;
	static GameObject	m_ServerNoticePopup = null;
	static UILabel		m_ServerNoticeMessage = null;
	static string		m_strMessage = null;
	static byte			m_btType = 0;
	static float		m_fEnabledTime = 0.0f;
	
	private	static bool	SetInstance()
	{
		if( m_ServerNoticePopup == null )
		{
			m_ServerNoticePopup = Object.Instantiate( Resources.Load("UI/ServerNoticeGroup") ) as GameObject;
			if( m_ServerNoticePopup == null )
			{
				Debug.LogError("ERROR : ServerNoticePopupUI::Initialize()");
				return false;
			}

			m_ServerNoticeMessage = m_ServerNoticePopup.transform.FindChild("ServiceNoticeMessage").gameObject.GetComponent<UILabel>();
			if( m_ServerNoticeMessage == null )
			{
				Debug.LogError("ERROR : ServerNoticePopupUI::Initialize()");
				return false;
			}

			GameObject anchor = GameObject.Find("Anchor");
			if( anchor == null )
			{
				Debug.LogError("ERROR : ServerNoticePopupUI::Initialize()");
				Object.Destroy( m_ServerNoticePopup );
				m_ServerNoticePopup = null;
				return false;
			}
			
			m_ServerNoticePopup.transform.parent = anchor.transform;
			m_ServerNoticePopup.transform.localScale = Vector3.one;
			
			Object.DontDestroyOnLoad( m_ServerNoticePopup );

			m_ServerNoticePopup.SetActive(false);
		}

		return true;
	}

	/// <summary>
	/// A rejected enable request returns before SetActive, so the popup keeps its current
	/// visibility. Disabling only hides the popup and keeps the stored message.
	/// </summary>
	public	static	void	SetNoticeMessage( bool bEnable, string strMessage = "", byte btType = 0)
	{
		if( !SetInstance() )
		{
			Debug.LogError("ERROR : ServerNoticePopupUI::SetNoticeMessage()");
			return;
		}

		if (bEnable)
		{
			if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.None ||
				GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene)
				return;

			if (btType == 1)
			{
				if (GlobalData.GetGameManager().GetClassType() == (int)CLASS_TYPE.CT_HDLSceneManager ||
	                GlobalData.GetGameManager().GetClassType() == (int)CLASS_TYPE.CT_HITLOCALSCENE)
					return;
			}

			m_btType = btType;
			// Each ^& marker in the server text becomes a line break.
			m_strMessage = strMessage.Replace("^&", System.Environment.NewLine);
			m_fEnabledTime = Time.time;
			m_ServerNoticeMessage.text = m_strMessage;
			m_ServerNoticePopup.GetComponent<TweenAlpha>().ResetPlay();
		}

		m_ServerNoticePopup.SetActive(bEnable);
	}

	public	static	void	CheckSceneChange()
	{
		// Re-showing resets m_fEnabledTime, so a message shown at 10 s and rechecked at 13 s stays
		// eligible until 18 s.
		if( m_strMessage != null && Time.time - m_fEnabledTime < m_fDurationCheckTime )
			SetNoticeMessage( true, m_strMessage, m_btType );
	}
}
