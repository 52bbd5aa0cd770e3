/*
 * Shows one team's match-day lineup in a popup, either the player's team or the opponent's, with a
 * pitcher tab and a batter tab. Awake looks up the scene objects by name and builds a pool of 11
 * pitcher and 15 batter card views from a single prefab, all of them hidden. OnEnter fills the
 * header and logo and then opens the pitcher tab. OnBatter, OnDH and OnWithOutDH switch the batter
 * layout, and each refresh reads its card list again from a source chosen by IsMyTeam. CreateCard
 * fills two preallocated PlayerCard arrays by slot type, and the display methods here never read
 * those arrays.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchDayLineUp : MonoBehaviour
{
    private GameObject  m_PitcherGroup;
    private GameObject  m_BatterGroup;
    /// <summary>
    /// Index n holds the object named with n + 1, so BattercardPos1 is at index 0 and
    /// BattercardPos15 is at index 14; the pitcher array follows the same rule.
    /// </summary>
    private GameObject[] m_PitcherPos = new GameObject[11];
    private GameObject[] m_BatterPos = new GameObject[15];
    private List<PlayerCardDisPlay_s> m_PitcherListCard = new List<PlayerCardDisPlay_s>();
    private List<PlayerCardDisPlay_s> m_BatterListCard = new List<PlayerCardDisPlay_s>();
    private PlayerCard[] m_EquipBatterCardList;
    private PlayerCard[] m_EquipPitcherCardList;

   
    private UIToggle Pitcher_Btn;
    private UIToggle DH_Btn;
    private UIToggle DHOut_Btn;
    private UILabel LineupTeamName;
    private UILabel LineupRank;
    private UILabel LineupPoint;

    private UITexture Logo;

    /// <summary>
    /// Chooses where SetLineupPopupPitcher and SetLineupPopupBatter read their cards from. OnEnter
    /// sets it, so those methods depend on OnEnter having run first.
    /// </summary>
    public bool IsMyTeam;

    // Use this for initialization
    public void Awake()
    {
        m_PitcherGroup = GameObject.Find("PitcherGroup");
        m_BatterGroup = GameObject.Find("BatterGroup");



        Pitcher_Btn = GameObject.Find("Pitcher_Btn").GetComponent<UIToggle>();
        DHOut_Btn = GameObject.Find("DHOUT_Btn").GetComponent<UIToggle>();
        DH_Btn = GameObject.Find("DH_Btn").GetComponent<UIToggle>();
        LineupTeamName = GameObject.Find("LineupTeamName").GetComponent<UILabel>();
        LineupRank = GameObject.Find("LineupRank").GetComponent<UILabel>();
        LineupPoint = GameObject.Find("LineupPoint").GetComponent<UILabel>();


        Logo = GameObject.Find("LineupLogo").GetComponent<UITexture>();

        for (int n = 0; n < 11; ++n)
        {
            m_PitcherPos[n] = GameObject.Find("PitchercardPos" + (n + 1).ToString());
        }

        for (int n = 0; n < 15; ++n)
        {
            m_BatterPos[n] = GameObject.Find("BattercardPos" + (n + 1).ToString());
        }

        // The batter pool below is built from this same PlayerCard_s prefab.
        var objPitcher = Resources.Load("UI/MLB/TeamManagement/PlayerCard_s") as GameObject;
        for (int i = 0; i < 11; i++)
        {
            GameObject tempPitcherCardObj = Instantiate(objPitcher) as GameObject;
            tempPitcherCardObj.GetComponent<PlayerCardDisPlay_s>().Initialize();
            m_PitcherListCard.Add(tempPitcherCardObj.GetComponent<PlayerCardDisPlay_s>());
        }

        for (int i = 0; i < m_PitcherListCard.Count; i++)
        {
            m_PitcherListCard[i].transform.gameObject.SetActive(false);
        }

        for (int i = 0; i < 15; i++)
        {
            GameObject tempPitcherCardObj = Instantiate(objPitcher) as GameObject;
            tempPitcherCardObj.GetComponent<PlayerCardDisPlay_s>().Initialize();
            m_BatterListCard.Add(tempPitcherCardObj.GetComponent<PlayerCardDisPlay_s>());
        }

        for (int i = 0; i < m_BatterListCard.Count; i++)
        {
            m_BatterListCard[i].transform.gameObject.SetActive(false);
        }


        // Every slot is filled with an empty PlayerCard so that CreateCard can call Init in place.
        // Valid slot indexes are 0 to 14 for batters and 0 to 10 for pitchers.
        int nMaxCount = 15;
        m_EquipBatterCardList = new PlayerCard[nMaxCount];

        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
            m_EquipBatterCardList[i] = new PlayerCard();

        nMaxCount = 11;
        m_EquipPitcherCardList = new PlayerCard[nMaxCount];

        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
            m_EquipPitcherCardList[i] = new PlayerCard();

    }

    public void OnExit()
    {
        this.gameObject.SetActive(false);
    }

    public void OnEnter(bool Myteam, string name,int rank,int point,byte teamindex)
    {
        this.gameObject.SetActive(true);

        // Selects the pitcher toggle so the tab control matches the OnPitcher call at the end of
        // this method.
        Pitcher_Btn.value = true;

        IsMyTeam = Myteam;

        LineupTeamName.text = name;
        LineupRank.text = rank.ToString();
        LineupPoint.text = point.ToString();


        // The asset bundle name and the asset path are both built from the team's 256x256 icon
        // name.
        string SpriteName = TeamIDTBL.GetIcon( teamindex , TEAM_ICON.SIZE_256x256);
        Texture texture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + SpriteName, "MLB_UITexture/" + SpriteName, false) as Texture;
        Logo.mainTexture = texture;
        
        OnPitcher();
    }

    public void OnPitcher()
    {
        m_PitcherGroup.SetActive(true);
        m_BatterGroup.SetActive(false);
        DHOut_Btn.gameObject.SetActive(false);
        DH_Btn.gameObject.SetActive(false);
        SetLineupPopupPitcher();
    }

    public void OnBatter()
    {
        m_PitcherGroup.SetActive(false);
        m_BatterGroup.SetActive(true);
        DHOut_Btn.gameObject.SetActive(true);
        DH_Btn.gameObject.SetActive(true);
        // Turns the DH toggle on and calls OnDH, so the batter tab always opens in DH mode.
        DH_Btn.value = true;

        OnDH();
    }

    public void OnDH()
    {
        SetLineupPopupBatter(BATTER_TYPE.DH);
    }


    public void OnWithOutDH()
    {
        SetLineupPopupBatter(BATTER_TYPE.NONEDH);
    }

    /// <summary>
    /// Pool card n goes to PitchercardPos(n+1) and shows entry n of the list. The list may hold at
    /// most 11 entries, the size of both the pool and the position array. A null list leaves the
    /// previous display unchanged.
    /// </summary>
    public void SetLineupPopupPitcher()
    {
        PlayerCard[] eqiPitcherCardList = null;

        if (IsMyTeam)
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out eqiPitcherCardList);
        else
            Singlton<MatchDayManager>.I.m_OtherTeamLineUp.GetEquipPitcherCardList(out eqiPitcherCardList);

        if (eqiPitcherCardList != null)
        {
            for (int nIndex = 0; nIndex < eqiPitcherCardList.Length; ++nIndex)
            {
                m_PitcherPos[nIndex].GetComponent<LineUpPlayerBtn>().Set(m_PitcherListCard[nIndex], -1);
                m_PitcherListCard[nIndex].DisplayPlayerCard(eqiPitcherCardList[nIndex], true);
            }
        }
    }

    public void SetLineupPopupBatter(BATTER_TYPE eType)
    {
        PlayerCard[] eqiBatterCardList = null;

        if (IsMyTeam)
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out eqiBatterCardList, eType);
        else
            Singlton<MatchDayManager>.I.m_OtherTeamLineUp.GetEquipBatterCardList(out eqiBatterCardList, eType);

        // Compares the enum's underlying value. When it is 0, the first batter slot is shown and
        // the last is hidden; any other value does the reverse.
        if ((int)eType == 0)
        {
            m_BatterPos[0].SetActive(true);
            m_BatterPos[m_BatterPos.Length - 1].SetActive(false);
        }
        else
        {
            m_BatterPos[0].SetActive(false);
            m_BatterPos[m_BatterPos.Length - 1].SetActive(true);
        }

        // Hides all 15 batter cards before refilling, so cards left over from the other DH mode do
        // not stay visible.
        for (int n = 0; n < m_BatterListCard.Count; ++n)
            m_BatterListCard[n].transform.gameObject.SetActive(false);

        if (eqiBatterCardList != null)
        {
            // The first nine entries are placed by defense position, and the pool card keeps the
            // list index. Position 1 is skipped. Position p above 1 goes to slot p-1, and position
            // 0 goes to slot 0. For example, entry 3 with position 6 shows pool card 3 on
            // BattercardPos6, which is index 5. The list must hold at least nine entries.
            for (int nIndex = 0; nIndex < 9; ++nIndex)
            {
                int pos = eqiBatterCardList[nIndex].GetDefensePosition();

                if (pos == 1) continue;

                if (pos != 0)
                {
                    m_BatterListCard[nIndex].DisplayPlayerCard(eqiBatterCardList[nIndex], true);

                    m_BatterPos[pos - 1].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[nIndex], -1);
                }
                else
                {
                    m_BatterListCard[nIndex].DisplayPlayerCard(eqiBatterCardList[nIndex], true);
                    m_BatterPos[pos].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[nIndex], -1);
                }
            }

            // Entries from index 9 onward map one to one onto the slots. NONEDH fills indexes 9 to
            // 14 and DH fills 9 to 13, so the list needs 15 or 14 entries respectively.
            int Maxcount;

            if (eType == BATTER_TYPE.NONEDH)
                Maxcount = 15;
            else
                Maxcount = 14;


            for (int nIndex = 9; nIndex < Maxcount; ++nIndex)
            {
                m_BatterListCard[nIndex].DisplayPlayerCard(eqiBatterCardList[nIndex], true);
                m_BatterPos[nIndex].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[nIndex], -1);
            }         
        }
    }

 
    /// <summary>
    /// Calls Clear on every preallocated card in both arrays. The slots stay allocated, so
    /// CreateCard can reuse them.
    /// </summary>
    private void ClearLineUp()
    {
        if (m_EquipBatterCardList != null)
        {
            for (int nIndex = 0; nIndex < m_EquipBatterCardList.Length; ++nIndex)
                m_EquipBatterCardList[nIndex].Clear();
        }

        if (m_EquipPitcherCardList != null)
        {
            for (int nIndex = 0; nIndex < m_EquipPitcherCardList.Length; ++nIndex)
                m_EquipPitcherCardList[nIndex].Clear();
        }
    }

    /// <summary>
    /// Looks up base info by the player card UID. Depending on btCardType, it initializes the
    /// preallocated card at btSlotIndex in the batter or pitcher array, applies exp, enchant,
    /// stamina and extra stats, and returns that same object. Any other card type returns null and
    /// leaves both arrays untouched.
    /// </summary>
    public PlayerCard CreateCard(byte btCardType, int nCardUID, int nPlayerCardUID, int btSlotIndex,
                byte btPosition, byte btCondition, byte btAccrueEnchant, byte btEnchant, float fExp, byte btStamina,
                uint uiPlayerUID, byte uiMyTeamID, int[] arrAddStatus ,byte btSlotIndex2)
    {
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        baseInfo.initialize((uint)nPlayerCardUID);

        switch ((PLAYERCARD_SLOT_TYPE)btCardType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    m_EquipBatterCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType,
                                            btSlotIndex, btSlotIndex2 ,btPosition, btCondition, baseInfo.GetCommonStrength(), baseInfo.GetMaxExp(), baseInfo.GetDuplicateID());

                    m_EquipBatterCardList[btSlotIndex].SetCurrentExp(fExp);
                    m_EquipBatterCardList[btSlotIndex].SetCurrentEnchant(btEnchant);
                    m_EquipBatterCardList[btSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_EquipBatterCardList[btSlotIndex].SetLeagueStamina(btStamina);
                    // Element i of arrAddStatus becomes stat (PLAYERCARD_ADD_STAT)i, so the
                    // array's order must follow the enum's order.
                    for (int ii = 0; ii < arrAddStatus.Length; ++ii)
                        m_EquipBatterCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)ii, (int)arrAddStatus[ii]);
                    return m_EquipBatterCardList[btSlotIndex];
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    m_EquipPitcherCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType,
                            btSlotIndex, btSlotIndex2, btPosition, btCondition, baseInfo.GetCommonStrength(), baseInfo.GetMaxExp(), baseInfo.GetDuplicateID());

                    m_EquipPitcherCardList[btSlotIndex].SetCurrentExp(fExp);
                    m_EquipPitcherCardList[btSlotIndex].SetCurrentEnchant(btEnchant);
                    m_EquipPitcherCardList[btSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_EquipPitcherCardList[btSlotIndex].SetLeagueStamina(btStamina);
                    for (int ii = 0; ii < arrAddStatus.Length; ++ii)
                        m_EquipPitcherCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)ii, (int)arrAddStatus[ii]);

                    // When the second slot index is 8, batter slot 14 is replaced with a reference
                    // to this pitcher card. Both arrays then share one object, so later changes
                    // through either array show in both, and the batter slot's own PlayerCard is
                    // no longer held there.
                    if (btSlotIndex2 == 8)
                        m_EquipBatterCardList[14] = m_EquipPitcherCardList[btSlotIndex];

                    return m_EquipPitcherCardList[btSlotIndex];
                }
            default:
                {
                    baseInfo = null;
                    return null;
                }
        }
    }
}
