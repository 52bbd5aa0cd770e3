/*
 * Builds a result popup from a prefab placed under the Anchor object and fills its title,
 * description, column headers and button texts from the common string table by numeric ID. Both
 * close buttons share one handler, which only deactivates the popup, so the instance stays in the
 * scene.
 */
using UnityEngine;


public class LeagueResultPopupUI
{
        GameObject m_Group;

        public LeagueResultPopupUI()
        {
                
        }

        void Start()
        {
                Initialize();
        }

        public void Initialize()
        {
                AttachUI();
        }

        void AttachUI()
        {
                BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

                // A new instance is created on each AttachUI call, so initializing twice leaves
                // two popups, and m_Group tracks only the newer one.
                m_Group = (GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/SeasonEndresultPopup"));
                m_Group.transform.parent = GameObject.Find("Anchor").transform; 
                m_Group.transform.localScale = Vector3.one;

                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1009112);
                m_Group.transform.FindChild("SubTitle").GetComponent<UILabel>().text = commonStringTBL.GetString(1009113);

                m_Group.transform.FindChild("TeamRank").GetComponent<UILabel>().text = commonStringTBL.GetString(1009114);
                m_Group.transform.FindChild("TeamRecord").GetComponent<UILabel>().text = commonStringTBL.GetString(1009115);
                m_Group.transform.FindChild("TeamRecord_PCT").GetComponent<UILabel>().text = commonStringTBL.GetString(1009116);
                m_Group.transform.FindChild("TeamRecord_GB").GetComponent<UILabel>().text = commonStringTBL.GetString(1009117);

                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1009100);
                // RewardTitle carries a button rather than a label, so its text is set through
                // UIImageButton.Text.
                m_Group.transform.FindChild("RewardTitle").GetComponent<UIImageButton>().Text = commonStringTBL.GetString(1009007);

                UIImageButton closeBtn = m_Group.transform.FindChild("CloseButton").GetComponent<UIImageButton>();
                closeBtn.Text = commonStringTBL.GetString(220340);
                closeBtn.onClick = OnCloseButton;
                // The second close button gets the same handler, so either button hides the popup
                // the same way.
                m_Group.transform.FindChild("CloseButton2").GetComponent<UIImageButton>().onClick = OnCloseButton;
        }

        void OnCloseButton(GameObject go)
        {
                m_Group.SetActive(false);
        }
        
        void Update()
        {

        }
}
