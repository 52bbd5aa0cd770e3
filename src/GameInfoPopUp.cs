/*
 * Shows a game information popup. Awake caches the language groups and the support code label, and
 * fills an info label with the app version. OnEnter shows the group matching the configured
 * language, writes the device UUID as the CS code and activates the popup. Button handlers copy
 * that code to the clipboard, open the privacy page, or open a help page chosen by language.
 */
using UnityEngine;

/*===========================================================================
	GameInfoPopUp	게임 정보 팝업 
===========================================================================*/
class GameInfoPopUp : MonoBehaviour
{
	GameObject KorGroup;
	GameObject CHGroup;
	GameObject JPGroup;
    GameObject GlobalGroup;
    UILabel CsCode;
    UILabel Info;

	//객체 Awake
	void Awake()
	{
		Transform BG_Tr = this.transform.Find("BG");
		
		KorGroup = BG_Tr.Find("Kor").gameObject;
		JPGroup = BG_Tr.Find("JP").gameObject;
		CHGroup = BG_Tr.Find("CHI").gameObject;
        GlobalGroup = BG_Tr.Find("Global").gameObject;
        CsCode = BG_Tr.Find("CsCode").GetComponent<UILabel>();
        Info = BG_Tr.Find("Label2").GetComponent<UILabel>();

        Info.text = string.Format(BCommonStringTBL.GetStringG(1019135), UnityToApp.getVersionName());
	}
	//시작
	public void OnEnter()
	{
		// Language 1 shows Kor, 2 shows CHI and 3 shows JP; any other value falls back to Global,
		// so exactly one group is visible.
		switch( GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang ) 
		{	
			case 1:
				KorGroup.SetActive( true );
				JPGroup.SetActive( false );
				CHGroup.SetActive( false );
				GlobalGroup.SetActive( false );
				break;
			case 3:
				KorGroup.SetActive( false );
				JPGroup.SetActive( true );
				CHGroup.SetActive( false );
                GlobalGroup.SetActive(false);
				break;
			case 2:
				JPGroup.SetActive( false );
				KorGroup.SetActive( false );
				CHGroup.SetActive( true );
                GlobalGroup.SetActive(false);
				break;
			default : 
				JPGroup.SetActive( false );
				KorGroup.SetActive( false );
				CHGroup.SetActive( false );
                GlobalGroup.SetActive(true);
				break;
		}

        // The UUID is fetched again on every OnEnter rather than cached in Awake.
        string uuid = UnityToApp.getUUID();
        CsCode.text = "CS CODE : " + uuid;

		this.gameObject.SetActive(true);
	}

	//끄기
	void OnExit()
	{
		this.gameObject.SetActive(false);
	}
	void OnClose() 
	{
		OnExit();
	}
    /*===========================================================================
     * 함수명 : OnCsCodeCopy
     * 함수설명 : CS Code 복사
      ===========================================================================*/
    void OnCsCodeCopy()
    {
        // Copies through the native bridge, then confirms with a title-less OK popup.
        UnityToApp.SetClipboardUUID();

        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(1019159), false, null, null));
    }
    void OnPrivacyPolicy() 
    {
        Application.OpenURL("http://m.publisher.example/login/terms.php?mode=privacy");
    }
    void OnGameQuestion() 
    {
		int lang = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang;
		// Only language 1 gets the first help page; every other language, including 2 and 3, goes
		// to the global one.
		switch(lang){
		case 1: // kr
			Application.OpenURL("https://www.publisher.example/care/m/faq.php?r=0&p=");
			break;
		default :	// global
			Application.OpenURL("http://support.publisher-global.example");
			break;
		}
    }
   
}
