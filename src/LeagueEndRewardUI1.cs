/*
 * Builds the season reward popup: Initialize instantiates the prefab under Anchor and sets its
 * title, subtitle and description from the common string table. It labels the first close button
 * and wires both close buttons to hide the popup. Hiding only deactivates the group; the object
 * stays in the scene.
 */
using UnityEngine;

public class LeagueEndRewardUI1 {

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
		
		m_Group.transform.FindChild("Title").GetComponent<UILabel>().text 	= m_StringTBL.GetString(1009118);
		m_Group.transform.FindChild("SubTitle").GetComponent<UILabel>().text	= m_StringTBL.GetString(1009119);
		m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text		= m_StringTBL.GetString(1009100);
		
        UIImageButton button = m_Group.transform.FindChild("CloseButton").GetComponent<UIImageButton>();
        // Only the first close button gets text; the second shares the handler without a label.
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
