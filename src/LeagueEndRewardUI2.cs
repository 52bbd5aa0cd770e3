/*
 * Creates the season reward popup from its prefab, parenting it under Anchor with unit scale and
 * filling its texts from the common string table. Both close buttons call OnCloseButton, which
 * only deactivates the group, so the popup stays in the scene and can be reactivated.
 */
using UnityEngine;

public class LeagueEndRewardUI2 {

	private GameObject m_Group;
	

	void Start () {
		Initialize();
	}

    public void Initialize()
    {
        AttachUI();
    }
	
    private void AttachUI() {
		BCommonStringTBL m_StringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        m_Group = Object.Instantiate(Resources.Load("UI/CYVERA/SeasonRewardPopupType1")) as GameObject;
        m_Group.transform.parent = GameObject.Find("Anchor").transform;
        m_Group.transform.localScale = Vector3.one;
		
		m_Group.transform.FindChild("Title").GetComponent<UILabel>().text 		= m_StringTBL.GetString(1009118);
		m_Group.transform.FindChild("SubTitle").GetComponent<UILabel>().text	= m_StringTBL.GetString(1009119);
		m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text		= m_StringTBL.GetString(1009100);
		
		
        // Each Initialize call instantiates a new popup and rebinds m_Group to it, so the close
        // handler acts only on the newest one.
        UIImageButton button = m_Group.transform.FindChild("CloseButton").GetComponent<UIImageButton>();
        button.Text = m_StringTBL.GetString(220340);
        button.onClick = OnCloseButton;

        button = m_Group.transform.FindChild("CloseButton2").GetComponent<UIImageButton>();
        button.onClick = OnCloseButton;
		
	}
	
	private void OnCloseButton(GameObject go)
    {
        m_Group.SetActive(false);
    }
	
	void Update () {
	
	}
}
