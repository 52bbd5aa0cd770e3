/*
 * Fills a prefab popup with title and description texts chosen by series type and by whether the
 * division is one of four AL cases. Initialize passes both values to AttachUI, which instantiates
 * the prefab under Anchor, sets the texts by string ID and wires the close button. Closing only
 * deactivates the popup.
 */
using UnityEngine;

public class PostSeasonEndPopupUI
{	
                GameObject m_Group;
	
                public PostSeasonEndPopupUI()
                {
	
                }

                void Start()
                {
                }

                public void Initialize(SERIES_TYPE type, LEAGUE_DIVISION division)
                {
                                AttachUI(type, division);
                }

                void AttachUI(SERIES_TYPE type, LEAGUE_DIVISION division)
                {
                                BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

                                m_Group = (GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/PostSeasonEnterPopup_Fail"));
                                m_Group.transform.parent = GameObject.Find("Anchor").transform; 
                                m_Group.transform.localScale = Vector3.one;

                                // Only the four AL divisions listed set this flag. Every other
                                // division leaves it false and gets the alternate texts.
                                bool alleaguevalue = false;
                                switch(division)
                                {
                                                case LEAGUE_DIVISION.eLD_AL_WEST:
                                                case LEAGUE_DIVISION.eLD_AL_CENTRAL:
                                                case LEAGUE_DIVISION.eLD_AL_EAST:
                                                case LEAGUE_DIVISION.eLD_AL_WC:
                                                                alleaguevalue = true;
                                                                break;
                                }

                                // A series type with no case leaves the prefab's own Title and
                                // Desc text untouched.
                                switch(type)
                                {
                                                // Pennant race and wildcard build identical texts.
                                                // The description joins its first two strings with
                                                // one line break and puts a blank line before the
                                                // last.
                                                case SERIES_TYPE.eST_PENNANT_RACE:
                                                                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1009130);
                                                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1009131) + "\n" + commonStringTBL.GetString(1009132) + "\n\n" + commonStringTBL.GetString(1009133);      
                                                                break;

                                                                
                                                case SERIES_TYPE.eST_WILDCARD:
                                                                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1009130);
                                                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1009131) + "\n" + commonStringTBL.GetString(1009132) + "\n\n" + commonStringTBL.GetString(1009133); 
                                                                break;

                                                                
                                                // The first description piece depends on the flag
                                                // and is joined to the next string with no
                                                // separator, so any spacing between them must come
                                                // from the table strings.
                                                case SERIES_TYPE.eST_DIVISION_SERIES:

                                                                if( alleaguevalue == true )
                                                                {
                                                                                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1011020);
                                                                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1011004) + commonStringTBL.GetString(1011024) + "\n" + commonStringTBL.GetString(1011025) + "\n\n" + commonStringTBL.GetString(1009133);               
                                                                }
                                                                else
                                                                {
                                                                                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1011021);
                                                                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1011003) + commonStringTBL.GetString(1011024) + "\n" + commonStringTBL.GetString(1011025) + "\n\n" + commonStringTBL.GetString(1009133); 
                                                                }

                                                                break;
                                                // In this case only the title differs by the flag;
                                                // both branches build the same description.
                                                case SERIES_TYPE.eST_CHAMPION_SHIP:

                                                                if( alleaguevalue == true )
                                                                {
                                                                                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1011022);
                                                                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1011005) + commonStringTBL.GetString(1011024) + "\n" + commonStringTBL.GetString(1011025) + "\n\n" + commonStringTBL.GetString(1009133);         

                                                                }
                                                                else
                                                                {
                                                                                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1011023);
                                                                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1011005) + commonStringTBL.GetString(1011024) + "\n" + commonStringTBL.GetString(1011025) + "\n\n" + commonStringTBL.GetString(1009133);         
                                                                }


                                                                break;
                                                // World series ignores the flag and uses one title
                                                // and description for every division.
                                                case SERIES_TYPE.eST_WORLD_SERIES:
                                                                m_Group.transform.FindChild("Title").GetComponent<UILabel>().text = commonStringTBL.GetString(1011026);
                                                                m_Group.transform.FindChild("Desc").GetComponent<UILabel>().text = commonStringTBL.GetString(1011027) + "\n" + commonStringTBL.GetString(1011025) + "\n\n" + commonStringTBL.GetString(1009133);         

                                                                break;

                                }
                                // The close button's text and handler are set after the switch, so
                                // every series type gets them.
                                UIImageButton closeBtn = m_Group.transform.FindChild("CloseButton").GetComponent<UIImageButton>();
                                closeBtn.Text = commonStringTBL.GetString(220340);
                                closeBtn.onClick = OnCloseButton;

                }

                /// <summary>
                /// Deactivates rather than destroys, so the instance stays under Anchor.
                /// </summary>
                void OnCloseButton(GameObject go)
                {
                                m_Group.SetActive(false);
                }

                void Update()
                {
                
                }
}
