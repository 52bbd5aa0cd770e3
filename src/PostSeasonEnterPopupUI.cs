/*
 * Shows a prefab popup whose texts and series mark depend on the stored postseason info. A
 * wildcard series gets its own title, description and mark. Other series share one title and mark
 * and pick a description from the stored m_myPosition. Initialize records a break-day flag before
 * AttachUI builds the popup. At close time, that flag decides between pushing the postseason tree
 * scene and simply hiding.
 */
using UnityEngine;

public class PostSeasonEnterPopupUI
{
        GameObject m_Group;
        bool m_bBreakDay;

        public PostSeasonEnterPopupUI()
        {
                
        }

        void Start()
        {
                // Uses the non-break-day path, where closing only hides the popup.
                Initialize(false);
                
        }

        public void Initialize(bool bBreak)
        {
                // Stored before AttachUI runs because only OnCloseButton reads it later.
                m_bBreakDay = bBreak;
                AttachUI();
        }

        void AttachUI()
        {
                BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

                m_Group = (GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/PostSeasonEnterPopup_Success"));
                m_Group.transform.parent = GameObject.Find("Anchor").transform; 
                m_Group.transform.localScale = Vector3.one;

                // Only the wildcard series type takes this branch. Every other series type,
                // whatever its value, uses the shared title and the ePSM_NONE mark.
                if(GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_seriesType == SERIES_TYPE.eST_WILDCARD )
                {
                                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1009134);
                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1009135) + "\n" + commonStringTBL.GetString(1009136);
                                m_Group.transform.FindChild("PostSeasonMark").GetComponent<UISprite>().spriteName = Utility.GetPSSeriesIcon(POST_SEASON_MATCH.ePSM_AL_WC);
                }
                else
                {
                                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1009125);  
                                m_Group.transform.FindChild("PostSeasonMark").GetComponent<UISprite>().spriteName = Utility.GetPSSeriesIcon(POST_SEASON_MATCH.ePSM_NONE);

                                // Only the two AL and two NL positions listed set Desc. Any other
                                // position leaves the prefab's description text.
                                switch(GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_myPosition)
                                {
                                                case POST_SEASON_MATCH.ePSM_AL_DS1:
                                                case POST_SEASON_MATCH.ePSM_AL_DS2:
                                                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1009126) + "\n" + commonStringTBL.GetString(1009127) + "\n" + commonStringTBL.GetString(1009129);
                                                                break;
                                                case POST_SEASON_MATCH.ePSM_NL_DS1:
                                                case POST_SEASON_MATCH.ePSM_NL_DS2:
                                                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1009126) + "\n" + commonStringTBL.GetString(1009128) + "\n" + commonStringTBL.GetString(1009129);
                                                                break;

                                }
                }


                UIImageButton closeBtn = m_Group.transform.FindChild("CloseButton").GetComponent<UIImageButton>();
                closeBtn.Text = commonStringTBL.GetString(220340);
                closeBtn.onClick = OnCloseButton;
        }

        void OnCloseButton(GameObject go)
        {
                // On a break day the scene is pushed and the popup is left active. Otherwise the
                // popup is just deactivated.
                if( m_bBreakDay )
                {
                                GlobalData.GetLevelManager().PushScene(GameScene.PostSeasonTreeScene, false);
                }
                else
                {
                                m_Group.SetActive(false);
                }
        }

        
        void Update()
        {
                
        }
}
