using UnityEngine;

public class HDLOptionPopUp : MonoBehaviour {
	private UIToggle m_Push;
	private UIToggle m_Vibration;   
	private UIToggle m_BGM;
	private UIToggle m_EffectSound;
	// Use this for initialization
	private void Awake () 
	{
		m_Push = GameObject.Find("PushButton").GetComponent<UIToggle>();
		m_Vibration = GameObject.Find("VibrationButton").GetComponent<UIToggle>();
		m_BGM = GameObject.Find("BGMButton").GetComponent<UIToggle>();
		m_EffectSound = GameObject.Find("SoundEffectButton").GetComponent<UIToggle>();  
		
		GameObject.Find("BGMButton").GetComponent<UIButton>().ClickDelegate =  OnBGM;
		GameObject.Find("SoundEffectButton").GetComponent<UIButton>().ClickDelegate =  OnEffect;
		GameObject.Find("VibrationButton").GetComponent<UIButton>().ClickDelegate =  OnVibe;
		GameObject.Find("PushButton").GetComponent<UIButton>().ClickDelegate =  OnPush;
		
		GameObject temp = GameObject.Find("OptionCloseButton");
		temp.GetComponent<UIImageButton>().onClick = OnClose;
		temp.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
	}
	
	public void OnEnter()
	{
		this.gameObject.SetActive(true);	
		SetGameConfig();
	}
	
	public void OnExit()
	{
		this.gameObject.SetActive(false);		
	}
	
	public void SetGameConfig()
	{
		m_BGM.value = !GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_BGMMute;
		m_EffectSound.value = !GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effectSoundMute;
		m_Vibration.value = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_vibe;
		m_Push.value = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_push;
		
		m_Vibration.isEnabled = IsVibrate();
		if(!m_Vibration.isEnabled)
			m_Vibration.transform.Find("Checkmark").gameObject.SetActive(false);
	
		SetBtnState(m_BGM);
		SetBtnState(m_EffectSound);
		SetBtnState(m_Vibration);
		SetBtnState(m_Push);
	}

	public void OnClose(GameObject go){	
		GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_vibe = m_Vibration.value;
		GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_push = m_Push.value;
		UnityToApp.setUserAcceptC2dm(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_push);
		GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
		HDLSceneManager temp = (HDLSceneManager)GlobalData.GetGameManager();
		temp.m_MainUI.ShowPopUp(HDL_POPUP.MAIN);
		OnExit();
	}
	
	public void SetBtnState(UIToggle Btn)
	{
		if(!Btn.isEnabled)
		{
			Btn.transform.Find("State").GetComponent<UILabel>().text = "DISABLE";
			Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.3f, 0.3f, 0.3f);
			Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.3f, 0.3f, 0.3f);
		}
		else if(Btn.value)
		{
			Btn.transform.Find("State").GetComponent<UILabel>().text = "ON";
			Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.5f, 0.68f, 1f);
		}
		else
		{
			Btn.transform.Find("State").GetComponent<UILabel>().text = "OFF";
			Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.6f, 0.6f, 0.6f);
		}
	}
	
	public bool IsVibrate()
	{
		return true;
	}
	
	public void OnVibe()
	{
		SetBtnState(m_Vibration);
		if(m_Vibration.value)
#if UNITY_EDITOR||UNITY_IPHONE||UNITY_IOS
		IOSToUnityAppBridge_Vibrator.Vibrate();

#else
			UnityToApp.Viration(1000);
#endif
	}

	public void OnPush()
	{	
		SetBtnState(m_Push);
	}
	
	public void OnBGM()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_BGMMute = !m_BGM.value;
		GlobalData.GetIngameSoundMgr().SetMute();
		BGMManager.SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_BGMMute);
		SetBtnState(m_BGM);
	}
	
	public void OnEffect()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effectSoundMute = !m_EffectSound.value;
		SetBtnState(m_EffectSound);
		CommonSoundManager.SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_effectSoundMute);
		GlobalData.GetIngameSoundMgr().SetMuteEffect();
	}
}
