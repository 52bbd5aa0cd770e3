/*
 * Builds a popup that shows one player card with the player's team name, player name, position and
 * point total, plus a reward panel for cards on the user's own team. Initialize instantiates the
 * prefab under the Anchor object and caches its labels and placeholder objects, so it must run
 * before any other method. SetPlayerInfo moves the shared info board, the reward group and the
 * card into either the own-team or the other-team layout, filling them from several lookup tables.
 * SetMonthPlayer queues a second card. The first close press then refills the popup with that card
 * instead of hiding it, and the next press hides it.
 */
using UnityEngine;

public class LeaguePlayerPopupUI
{
                /// <summary>
                /// Root of the instantiated popup. IsShowUI reports its active flag, and ShowUI
                /// toggles it together with the card.
                /// </summary>
                GameObject m_Group;
                UILabel m_TitleText;
                UILabel m_SubTitleText;

                /// <summary>
                /// In the own-team layout, the three Pos objects are anchors whose world positions
                /// SetPlayerInfo copies onto the info board, the reward group and the card.
                /// </summary>
                GameObject m_MyTeamGroup;
                GameObject m_MyTeamPlayerInfoPos;
                GameObject m_MyTeamRewardInfoPos;
                GameObject m_MyTeamCardPos;

                /// <summary>
                /// The other-team layout has no reward anchor because SetPlayerInfo hides the
                /// reward group for cards outside the user's team.
                /// </summary>
                GameObject m_OtherTeamGroup;
                GameObject m_OtherTeamPlayerInfoPos;
                GameObject m_OtherTeamCardPos;

                /// <summary>
                /// Both layouts share this one info board, which SetPlayerInfo moves between their
                /// anchors.
                /// </summary>
                GameObject m_PlayerInfo;
                UILabel m_PlayerInfo_TeamName;
                UILabel m_PlayerInfo_Name;
                UILabel m_PlayerInfo_Position;
                UILabel m_PlayerInfo_Point;

                /// <summary>
                /// Instantiated apart from the popup with no parent. SetPlayerInfo later reparents
                /// it under whichever card anchor suits the player.
                /// </summary>
                PlayerCardDisplay m_PlayerCard;

                GameObject m_RewardGroup;
                UITexture m_RewardItemIcon;
                UILabel m_RewardItemName;
                UILabel m_RewardPoint;

                BCommonStringTBL m_CommonStringTBL;

                /// <summary>
                /// Card shown on the first close press. While it is null, closing hides the popup.
                /// It is cleared once shown, so it appears only once.
                /// </summary>
                PlayerCard m_MonthPlayer = null;
        
                public LeaguePlayerPopupUI()
                {

                }

                public void Initialize()
                {
                                AttachUI();
                }

                void AttachUI()
                {
                                m_Group = (GameObject)GameObject.Instantiate(Resources.Load("UI/MLB/MVPPlayerPopup"));
                                // Assigning parent keeps the world scale and can leave an odd
                                // local scale, so resetting it to one makes the popup follow
                                // Anchor's scale.
                                m_Group.transform.parent = GameObject.Find("Anchor").transform; 
                                m_Group.transform.localScale = Vector3.one;

                                // The two title labels are found under the popup's own hierarchy.
                                // The groups below use scene-wide GameObject.Find, which returns
                                // only active objects and a single match when names repeat.
                                Transform group = m_Group.transform.FindChild("MVPPlayerPopup_G");

                                m_TitleText = group.FindChild("Title").GetComponent<UILabel>();
                                m_SubTitleText = group.FindChild("SubTitle").GetComponent<UILabel>();


                                // MyTeam
                                m_MyTeamGroup = GameObject.Find("MyTeam");
                                m_MyTeamPlayerInfoPos = m_MyTeamGroup.transform.FindChild("MyTeam_PlayerInfoPos").gameObject;
                                m_MyTeamRewardInfoPos = m_MyTeamGroup.transform.FindChild("MyTeam_RewardInfoPos").gameObject;
                                m_MyTeamCardPos = m_MyTeamGroup.transform.FindChild("MyTeam_CardPos").gameObject;

                                // Cached because OnCloseButton and SetPlayerInfo both read their
                                // texts from this table by numeric ID.
                                m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;


                                // OtherTeam
                                m_OtherTeamGroup = GameObject.Find("OtherTeam");
                                m_OtherTeamPlayerInfoPos = m_OtherTeamGroup.transform.FindChild("OtherTeam_PlayerInfoPos").gameObject;
                                m_OtherTeamCardPos = m_OtherTeamGroup.transform.FindChild("OtherTeam_CardPos").gameObject;



                                // PlayerInfo
                                m_PlayerInfo = GameObject.Find("PlayerInfoBoard");
                                m_PlayerInfo_TeamName = m_PlayerInfo.transform.FindChild("TeamName").GetComponent<UILabel>();
                                m_PlayerInfo_Name = m_PlayerInfo.transform.FindChild("PlayerName").GetComponent<UILabel>();
                                m_PlayerInfo_Position = m_PlayerInfo.transform.FindChild("Position").GetComponent<UILabel>();
                                m_PlayerInfo_Point = m_PlayerInfo.transform.FindChild("Point").GetComponent<UILabel>();

                                // RewardWinPoint
                                m_RewardGroup = GameObject.Find("RewardInfo");
                                m_RewardPoint = m_RewardGroup.transform.FindChild("Point").GetComponent<UILabel>();
                                m_RewardItemIcon = m_RewardGroup.transform.FindChild("MYTeam_RewardItemIcon").GetComponent<UITexture>();
                                m_RewardItemName = m_RewardGroup.transform.FindChild("MYTeam_RewardItemName").GetComponent<UILabel>();
        

                                // PlayerCard
                                m_PlayerCard = ((GameObject)GameObject.Instantiate( Resources.Load("UI/MLB/TeamManagement/PlayerCard_L") ) ).GetComponent<PlayerCardDisplay>();
                                m_PlayerCard.SetActive(false);

                                //CloseButton
                                var closebutton = GameObject.Find("CloseButton2").gameObject;
                                UIImageButton closeBtn = closebutton.GetComponent<UIImageButton>();
                                closeBtn.onClick = OnCloseButton;
                }

                public void OnCloseButton(GameObject go)
                {
                                // With a queued card, the popup is retitled and refilled for that
                                // card instead of closing. Its subtitle depends on whether the
                                // card's team ID matches the user's team UID.
                                if(m_MonthPlayer != null)
                                {
                                                SetTitle(m_CommonStringTBL.GetString(1009081));
                                                if(m_MonthPlayer.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                                                {
                                                                SetSubTitle(m_CommonStringTBL.GetString(1009082));
                                                }
                                                else
                                                {
                                                                SetSubTitle(m_CommonStringTBL.GetString(1009083));
                                                }

                                                // Passes bToday as false, so the month reward type
                                                // is used and the point label shows the default
                                                // point of 0. Clearing the field afterwards sends
                                                // the next press to the hiding branch.
                                                SetPlayerInfo(m_MonthPlayer, false);
                                                m_MonthPlayer = null;
                                }
                                else
                                {
                                                ShowUI(false);
                                }
                }

                /// <summary>
                /// Reads the root's own active flag only, not whether its parents are active.
                /// </summary>
                public bool IsShowUI()
                {
                                return m_Group.activeSelf;
                }
        
                /// <summary>
                /// The card is toggled as well because, until SetPlayerInfo reparents it, it sits
                /// outside the popup hierarchy and would not follow m_Group.
                /// </summary>
                public void ShowUI(bool show)
                {
                                m_Group.SetActive(show);
                                m_PlayerCard.SetActive(show);
                }

                public void SetTitle(string text)
                {
                                m_TitleText.text = text;
                }

                public void SetSubTitle(string text)
                {
                                m_SubTitleText.text = text;
                }

                /// <summary>
                /// Only stores the card. Nothing is displayed until the close button is pressed.
                /// </summary>
                public void SetMonthPlayer(PlayerCard card)
                {
                                m_MonthPlayer = card;
                }

                /// <summary>
                /// Fills the popup for one card. Comparing the card's team ID with the user's
                /// stored team UID chooses the layout. bToday picks the reward type and decides
                /// whether the point label reads the card's own today record or the point argument.
                /// point is used only when bToday is false.
                /// </summary>
                public void SetPlayerInfo(PlayerCard card, bool bToday, int point = 0)
                {
                                m_PlayerCard.SetActive(true);
                                m_PlayerCard.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);

                                if(card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                                {
                                                // MyTeam
                                                m_MyTeamGroup.SetActive(true);
                                                m_RewardGroup.SetActive(true);
                                                m_OtherTeamGroup.SetActive(false);
                                                // Snaps the info board and reward group to the
                                                // anchors' world positions. It then parents the card
                                                // under its anchor and zeroes its local position so
                                                // the card sits exactly on the anchor.
                                                m_PlayerInfo.transform.position = m_MyTeamPlayerInfoPos.transform.position;
                                                m_RewardGroup.transform.position = m_MyTeamRewardInfoPos.transform.position;
                                                m_PlayerCard.transform.parent = m_MyTeamCardPos.transform;
                                                m_PlayerCard.transform.localScale = Vector3.one;
                                                m_PlayerCard.transform.localPosition = Vector3.zero;
                                                
                                                // Reward
                                                BLeagueReward reward = null;
                                                BLeagueRewardTBL rewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_REWARD_TBL) as BLeagueRewardTBL;

                                                eLEAGUE_REWARD_TYPE type = bToday == true ? eLEAGUE_REWARD_TYPE.eLET_TODAY_MVP : eLEAGUE_REWARD_TYPE.eLET_MONTH_MVP;
                                                // If the reward row or the item row is missing, the
                                                // method logs and returns. The team, name, position
                                                // and point labels then keep whatever an earlier
                                                // call wrote.
                                                if (!rewardTBL.FindFromTBL(type, out reward))
                                                {
                                                                Debug.LogError("SetPlayerInfo BLeagueRewardTBL failed type = " + type.ToString());
                                                                return;
                                                }

                
                                                // ItemTBL
                                                BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
                                                ItemInfo stItem = null;
                                                if (!itemTBL.FindFromTBL(reward.m_RewardItemUID, out stItem))
                                                {
                                                                Debug.LogError("SetPlayerInfo BItemTBL ID not Exist!! ID : " + reward.m_RewardItemUID);
                                                                return;
                                                }

                                                m_RewardItemIcon.mainTexture = BItemTBL.GetItemIconTexture(stItem);
                                                m_RewardItemName.text = m_CommonStringTBL.GetString(stItem.ItemNameIndex);
                                                // The count gets an x prefix, so a reward count of 3
                                                // displays as x3.
                                                m_RewardPoint.text = "x" + reward.m_RewardItemCount.ToString();
                                }
                                else
                                {
                                                // OtherTeam            
                                                m_OtherTeamGroup.SetActive(true);
                                                m_MyTeamGroup.SetActive(false);
                                                m_RewardGroup.SetActive(false);
                                                m_PlayerInfo.transform.position = m_OtherTeamPlayerInfoPos.transform.position;
                                                // Sets the card's world position first and then
                                                // reparents it. Because assigning parent keeps the
                                                // world position, the card stays on the anchor
                                                // without a local position reset.
                                                m_PlayerCard.transform.position = m_OtherTeamCardPos.transform.position;
                                                m_PlayerCard.transform.parent = m_OtherTeamCardPos.transform;
                                                m_PlayerCard.transform.localScale = Vector3.one;
                                }                               


                                // Player teamname, name, position, point
                                TeamIDTBL TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
                                TeamID stTeam = null;
                                // Base info is loaded by card ID to supply the year, name and
                                // positions. The team name comes from the team table keyed by the
                                // card's team ID.
                                BPlayerCardBaseInfo player = new BPlayerCardBaseInfo();
                                player.initialize(card.GetCardID());


                                // A failed lookup returns before any of the four info labels
                                // change.
                                if (!TeamTBL.FindFromTBL(card.GetTeamID(), out stTeam))
                                {
                                                Debug.LogError("TeamIDTBL ID not Exist!! ID : " + card.GetTeamID());
                                                return;
                                }

                                m_PlayerInfo_TeamName.GetComponent<UILabel>().text = stTeam.m_FullName;
                                // Substring(2) drops the first two characters of the year text, so
                                // a four-digit year keeps its last two digits before the
                                // apostrophe and name. A year text shorter than two characters
                                // would throw.
                                m_PlayerInfo_Name.GetComponent<UILabel>().text = string.Format("{0}\' {1}", player.GetYear().ToString().Substring(2), player.GetName());
                                // Pitchers show a string built from their sub-position. Every
                                // other player shows their main defensive position.
                                if (player.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
                                {
                                                m_PlayerInfo_Position.GetComponent<UILabel>().text = Utility.GetPitcherPositionString(player.GetSubPosition());
                                }
                                else
                                {
                                                m_PlayerInfo_Position.GetComponent<UILabel>().text = Utility.GetDefPositionString(player.GetMainPosition());
                                }

                                // The today view reads the card's own GONG_POINT record. Otherwise
                                // the caller's point argument follows the same prefix text.
                                if( bToday == true )
                                {
                                                m_PlayerInfo_Point.GetComponent<UILabel>().text = string.Format ("{0} {1}", m_CommonStringTBL.GetString(1009099), card.GetTodayRecordValue(PLAYERCARD_RECORD.GONG_POINT));
                                }
                                else
                                {
                                                m_PlayerInfo_Point.GetComponent<UILabel>().text = string.Format ("{0} {1}", m_CommonStringTBL.GetString(1009099), point);
                                }

                }
        
                void Update()
                {

                }
}
