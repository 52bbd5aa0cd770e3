/*
 * Shows a team summary made of a header (logo, division, nickname, team name, rate and series
 * icon) and four record rows. TeamResultRecord wraps one row's title, result and record labels,
 * found through the row object's name. LeagueTeamResultUI.AttachUI instantiates the prefab and
 * binds every row and header label, so it must precede all setters. The per-row setters write a
 * colored title and pass the scores to SetTeamResult. SetTeamResult chooses between a win-loss
 * score with a WIN or LOSE tag and a fallback table text.
 */
using UnityEngine;

public class TeamResultRecord
{
                public UILabel m_Title;
                public UILabel m_Result;
                public UILabel m_Record;
                public TeamResultRecord(){}
                /// <summary>
                /// Uses scene-wide GameObject.Find, so the row object must be active and its name
                /// unique. The three labels are then read from its children.
                /// </summary>
                public void AttachUI(string name)
                {
                                GameObject m_TeamResultGroup = GameObject.Find(name);
                                m_Title = m_TeamResultGroup.transform.FindChild("Title").GetComponent<UILabel>();
                                m_Result = m_TeamResultGroup.transform.FindChild("Result").GetComponent<UILabel>();
                                m_Record = m_TeamResultGroup.transform.FindChild("Record").GetComponent<UILabel>();
                }
}

public class LeagueTeamResultUI
{
                /// <summary>
                /// One record per named row in the prefab, created up front so AttachUI only has to
                /// bind labels into them.
                /// </summary>
                TeamResultRecord m_RS = new TeamResultRecord();
                TeamResultRecord m_DS = new TeamResultRecord();
                TeamResultRecord m_CS = new TeamResultRecord();
                TeamResultRecord m_WS = new TeamResultRecord();

                BCommonStringTBL m_CommonStringTBL;

                GameObject m_TeamResultGroup;
        
                UILabel m_Title;
        
                UILabel m_DivisionName;
                UILabel m_NickName;
                UILabel m_TeamName;
                UILabel m_TeamRate;

                UISprite m_LeagueSeriesIcon;
                UISprite m_TeamLogo;

                public LeagueTeamResultUI()
                {

                }

                public void AttachUI()
                {
                                m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

                                // The prefab must exist before the rows are bound because
                                // TeamResultRecord.AttachUI looks them up by scene-wide name.
                                m_TeamResultGroup = (GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/TeamResultGroup"));
                                m_TeamResultGroup.transform.parent = GameObject.Find("Anchor").transform; 
                                m_TeamResultGroup.transform.localScale = Vector3.one;

                                m_RS.AttachUI("RS");
                                m_DS.AttachUI("DS");
                                m_CS.AttachUI("CS");
                                m_WS.AttachUI("WS");
                                m_Title = m_TeamResultGroup.transform.FindChild("Title").GetComponent<UILabel>();
                                m_LeagueSeriesIcon = m_TeamResultGroup.transform.FindChild("SeriesIcon").GetComponent<UISprite>();

                                // The header labels and logo sit under DefaultInfo, while the
                                // title and series icon are direct children of the root.
                                var defaultInfoGroup = m_TeamResultGroup.transform.FindChild("DefaultInfo").gameObject;
                                m_TeamLogo = defaultInfoGroup.transform.FindChild("TeamLogo").GetComponent<UISprite>();
                                m_DivisionName = defaultInfoGroup.transform.FindChild("DivisionName").GetComponent<UILabel>();
                                m_NickName = defaultInfoGroup.transform.FindChild("NickName").GetComponent<UILabel>();
                                m_TeamName = defaultInfoGroup.transform.FindChild("TeamName").GetComponent<UILabel>();
                                m_TeamRate = defaultInfoGroup.transform.FindChild("TeamRate").GetComponent<UILabel>();
                }

                /// <summary>
                /// Showing the group also looks up the user's team in the team table and logs an
                /// error if the stored team UID has no row.
                /// </summary>
                public void SetShowGroup(bool show)
                {
                                m_TeamResultGroup.SetActive(show);

                                if (show)
                                {
                                                uint teamuid = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
                                                BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
                                                BTeam stTeam = null;
                                                if (!teamTBL.FindFromTBL(teamuid, out stTeam))
                                                {
                                                                Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamuid);
                                                                return;
                                                }

                                }
                
                }

                public void SetTitle(string text)
                {
                                m_Title.text = text;
                }

                /// <summary>
                /// Writes the five header values as given. The series icon is not a parameter; it
                /// comes from the league data's final series type.
                /// </summary>
                public void SetTeamInfo(string tesmLogo, string DivisionName, string NickName, string TeamName, string TeamRate)
                {
                                m_TeamLogo.spriteName = tesmLogo;
                                m_DivisionName.text = DivisionName;
                                m_NickName.text = NickName;
                                m_TeamName.text = TeamName;
                                m_TeamRate.text = TeamRate;

                                m_LeagueSeriesIcon.spriteName = Utility.GetPSSeriesIconForSeries(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetFinalSeriesType());

                }


                /// <summary>
                /// The bracketed hex prefix is NGUI inline color markup on the title. This row
                /// always hides its result tag and shows only the raw score, so Win 95 and Lose 67
                /// give 95-67.
                /// </summary>
                public void SetRegularSeasonRecord(int Win, int Lose)
                {
                                m_RS.m_Title.text = string.Format ("[969696]{0}", m_CommonStringTBL.GetString(1012016));
                                m_RS.m_Result.gameObject.SetActive(false);

                                m_RS.m_Record.text = string.Format("{0}-{1}", Win, Lose);
                }

                /// <summary>
                /// fail and advance pass through unchanged, and SetTeamResult decides how they
                /// combine.
                /// </summary>
                public void SetDivisionSeriesRecord(int Win, int Lose, bool fail, bool advance )
                {
                                m_DS.m_Title.text = string.Format ("[969696]{0}", m_CommonStringTBL.GetString(1012017));
                                SetTeamResult(m_DS, Win, Lose, fail, advance);
                }

                public void SetChampionshipSeriesRecord(int Win, int Lose, bool fail, bool advance)
                {
                                m_CS.m_Title.text = string.Format ("[969696]{0}", m_CommonStringTBL.GetString(1012018));                              
                                SetTeamResult(m_CS, Win, Lose, fail, advance);
                }

                public void SetWorldSeriesRecord(int Win, int Lose, bool fail, bool advance)
                {
                                m_WS.m_Title.text = string.Format ("[969696]{0}", m_CommonStringTBL.GetString(1012019));
                                SetTeamResult(m_WS, Win, Lose, fail, advance);
                }

                /// <summary>
                /// advance decides the row's form. When true, the row shows the Win-Lose score and
                /// a colored tag, with fail choosing LOSE over WIN. When false, the tag is hidden
                /// and a table string replaces the score, ignoring Win, Lose and fail. For example,
                /// Win 4, Lose 2, advance true and fail false give 4-2 with WIN.
                /// </summary>
                void SetTeamResult(TeamResultRecord record,  int Win, int Lose, bool fail, bool advance )
                {
                                // The tag's visibility is set from advance on every call, so a row
                                // that showed a tag earlier is hidden again when advance is false.
                                record.m_Result.gameObject.SetActive(advance);
                                if(advance == true )
                                {       
                                                record.m_Record.text = string.Format("{0}-{1}", Win, Lose);
                                                if(fail == true)
                                                {
                                                                record.m_Result.text = "[7D8FC5]LOSE";
                                                }
                                                else
                                                {
                                                                record.m_Result.text = "[C90101]WIN";
                                                }
                                }
                                else
                                {
                                                record.m_Record.text = m_CommonStringTBL.GetString(1012015);
                                }
                }
        
}
