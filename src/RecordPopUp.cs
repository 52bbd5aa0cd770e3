/*
 * Popup linking to the mission, achievement and hall of fame screens, each with a new badge. Awake
 * sets up the labels and badges and then hides the popup, so it appears only through OnEnter. Each
 * button handler closes the popup before pushing its scene on the level manager.
 */
using UnityEngine;

public class RecordPopUp : MonoBehaviour
{
    public UILabel m_HallOfFameButton;
    public UILabel m_MissionButton;
    public UILabel m_AchievementButton;

    public GameObject m_MissionNew;
    public GameObject m_AchievementNew;
    public GameObject m_HallOfFameNew;

    public UILabel m_StaticPopupTitle;
    

	// Use this for initialization
	void Awake ()
    {
        Init();
	}

    void Start()
    {
      
    }

    // 초기화
    void Init()
    {

        // Buttons are found by name across the whole scene. The title is reached through the name
        // RecordPopUp(Clone), which Unity gives an instantiated copy, so this lookup relies on the
        // popup being created with Instantiate.
        m_MissionNew = GameObject.Find("MissionButton").transform.FindChild("new").gameObject;
        m_AchievementNew = GameObject.Find("AchievementButton").transform.FindChild("new").gameObject;
        m_HallOfFameNew = GameObject.Find("HallOfFameButton").transform.FindChild("new").gameObject;


        //////////////////////////
        //  strings
        GameObject.Find("HallOfFameButton").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1001023);
        GameObject.Find("MissionButton").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1001021);
        GameObject.Find("AchievementButton").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1001022);
        GameObject.Find("RecordPopUp(Clone)").transform.FindChild("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1001031);


        GameObject closeBtn = gameObject.transform.FindChild("CloseBtn").gameObject;
		closeBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
        
        //new icon
        m_HallOfFameNew.SetActive(GlobalData.GetLevelManager().m_LeagueManager.ISLEAGUEEND);
        // The badges read these flags once, during Awake; OnEnter does not read them again.
        m_AchievementNew.SetActive( GlobalData.GetLevelManager().m_MissionManager.AchievementNew );
        m_MissionNew.SetActive( GlobalData.GetLevelManager().m_MissionManager.missionNew );

        gameObject.SetActive(false);
    }

    // 외부에서 켜질 때 호출 
    public void OnEnter()
    {
        gameObject.SetActive(true);
    }

    // 외부에서 꺼질 때 호출 
    public void OnExit()
    {
        gameObject.SetActive(false);
    }


	// 이벤트
	public void OnCloseBtn(GameObject go)
    {
        OnExit();
    }

    void OnMissionButton(GameObject go)
    {
        OnExit();

        // The jump menu is reset to 0 before the mission scene is pushed.
        GlobalData.GetLevelManager().MISSION_JUMP_MENU = 0;
        GlobalData.GetLevelManager().PushScene(GameScene.MissionScene, false);
       
    }

    void OnAchievementButton(GameObject go)
    {
        OnExit();
        GlobalData.GetLevelManager().PushScene(GameScene.AchievementScene, false);
        
    }

    void OnHallOfFameButton(GameObject go)
    {
        OnExit();
        GlobalData.GetLevelManager().PushScene(GameScene.LeagueHallOfFameScene, false);

    }
}
