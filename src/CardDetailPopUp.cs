/*
 * Runs a popup that shows details for one player card. Awake looks up the labels, slider and pitch
 * slots by object name, fills the fixed titles from the string table and then hides the popup.
 * OnEnter shows it, fills it through SetData and logs a mission record; the close button and
 * OnExit only hide it. SetData fills the card images, handedness, experience gauge and body info,
 * then hands off to SetPitcherRecord or SetBatterRecord. Those two methods write to the same nine
 * record slots and the same column title, so whichever ran last decides what they show.
 */
using UnityEngine;

internal class CardDetailPopUp : MonoBehaviour
{
    /// <summary>
    /// Only one of these two groups is active at a time: SetPitcherRecord turns on the pitch group
    /// and SetBatterRecord turns on the hit group.
    /// </summary>
    GameObject          m_BatterHitGroup;
    GameObject          m_PitcherPosGroup;
    
    PlayerCardDisplay   m_CardFront;
    PlayerCardDisplay   m_CardBack;
    UISlider            m_ExpGauge;
    /// <summary>
    /// Header above the base-record column. Awake gives it default text, but both record methods
    /// overwrite it on every SetData.
    /// </summary>
    UILabel             RecordTitle;
    
    /// <summary>
    /// Slot i is bound to the object named "Records_Value" + (i + 1). What each slot means depends
    /// on whether pitcher or batter mode filled it last.
    /// </summary>
    UILabel[] m_Record = new UILabel[9];
    UILabel[] m_RecordTitle = new UILabel[9];
    UILabel[] m_RecordSeason = new UILabel[9];
    UILabel[] m_RecordSeasonTitle = new UILabel[9];
    /// <summary>
    /// As SetData fills them: 0 is the back number, 1 and 2 are handedness letters, 3 is age, 4 is
    /// height, 5 is weight and 6 is country.
    /// </summary>
    UILabel[] m_PlayerInfo = new UILabel[7];
    
    /// <summary>
    /// Eight pitch slots. Each background object has child labels named "PitcherPosText" and
    /// "PitcherPosValue", found in Awake.
    /// </summary>
    GameObject[] PitcherPosBG   = new GameObject[8];
    UILabel[] PitcherPosText    = new UILabel[8];
    UILabel[] PitcherPosValue   = new UILabel[8];

    /// <summary>
    /// GameObject.Find returns null for missing or inactive objects, and calling GetComponent on
    /// that null throws. So every named object must exist and be active when this runs.
    /// </summary>
    public void Awake()
    {
        for (int i = 0; i < 9; ++i)
        {
            m_Record[i] = GameObject.Find("Records_Value" + (i + 1)).GetComponent<UILabel>();
            m_RecordTitle[i] = GameObject.Find("Records_Title" + (i + 1)).GetComponent<UILabel>();
            m_RecordSeason[i] = GameObject.Find("SRecords_Value" + (i + 1)).GetComponent<UILabel>();
            m_RecordSeasonTitle[i] = GameObject.Find("SRecords_Title" + (i + 1)).GetComponent<UILabel>();
        }
        for (int i = 0; i < 7; ++i)
            m_PlayerInfo[i] = GameObject.Find("PlayerInfo_Value" + (i + 1)).GetComponent<UILabel>();

        for (int i = 0; i < 8; ++i)
        {
            PitcherPosBG[i] = GameObject.Find("PitcherPosbg" + (i + 1));
            PitcherPosText[i] = PitcherPosBG[i].transform.Find("PitcherPosText").GetComponent<UILabel>();
            PitcherPosValue[i] = PitcherPosBG[i].transform.Find("PitcherPosValue").GetComponent<UILabel>();
        }

        // Both displays are built from the same prefab path; SetData later sets only the second
        // one to show the card's back.
        m_CardFront = ICreate.Create<PlayerCardDisplay>("Detail_PlayerCard_Front", "UI/MLB/TeamManagement/PlayerCard_L");
        m_CardBack = ICreate.Create<PlayerCardDisplay>("Detail_PlayerCard_Back", "UI/MLB/TeamManagement/PlayerCard_L");
        m_BatterHitGroup = GameObject.Find("BatterHitGroup");
        m_PitcherPosGroup = GameObject.Find("PitcherPosGroup");
        m_ExpGauge = GameObject.Find("ExpGauge").GetComponent<UISlider>();
        transform.FindChild("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015016);
        transform.FindChild("Infogroup/PlayerInfo_Title1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015017);
        transform.FindChild("Infogroup/PlayerInfo_Title2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015018);
        transform.FindChild("Infogroup/PlayerInfo_Title3").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015019);
        transform.FindChild("Infogroup/PlayerInfo_Title4").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015020);
        transform.FindChild("Infogroup/PlayerInfo_Title5").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015021);
        transform.FindChild("Infogroup/PlayerInfo_Title6").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015022);
        transform.FindChild("Infogroup/PlayerInfo_Title7").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015023);
        RecordTitle = transform.FindChild("Records/Records2013/Records_Title").GetComponent<UILabel>();
        RecordTitle.text = BCommonStringTBL.GetStringG(1015024);
        transform.FindChild("Records/RecordsSeason/SRecords_Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015025);
        GameObject.Find("Exp_Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015044);
        GameObject.Find("CloseBtn").GetComponent<UIImageButton>().onClick = OnCloseBtn;
        // Hiding must come last, because GameObject.Find does not see inactive objects and the
        // lookups above would fail after it.
        gameObject.SetActive(false);
    }
    public void OnExit()
    {
        gameObject.SetActive(false);
    }

    public void OnEnter(PlayerCardDisPlay_s card, bool bPitcher)
    {
        gameObject.SetActive(true);
        SetData(card.m_PlayerCard, card.m_PlayerCard_BaseInfo, bPitcher);
        
        // Adds one mission record each time the popup opens, after the data is already shown.
        GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.LOOK_PLAYERCARD_DETAIL, 1, true);
    }

    public void OnCloseBtn(GameObject go)
    {
        OnExit();
    }

    public void SetData(PlayerCard cardinfo, BPlayerCardBaseInfo m_PlayerCard_BaseInfo, bool bPitcher)
    {
        // Both displays get the same card with the POSITION back type and are turn-locked. Only
        // m_CardBack also gets DisplayPlayerCardBack.
        m_CardFront.SetTurnLock(true);
        m_CardFront.DisplayPlayerCard(cardinfo, PLAYERCARD_L_BACKTYPE.POSITION);
        m_CardBack.DisplayPlayerCard(cardinfo, PLAYERCARD_L_BACKTYPE.POSITION);
        m_CardBack.DisplayPlayerCardBack(cardinfo);
        m_CardBack.SetTurnLock(true);

        m_PlayerInfo[0].text = m_PlayerCard_BaseInfo.GetBackNo().ToString();
        // Index 1 shows "L" only for eBPH_RTLH and eBPH_LTLH. Every other hand value, including
        // ones not listed here, shows "R".
        if (m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTLH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTLH)
            m_PlayerInfo[1].text = "L";
        else
            m_PlayerInfo[1].text = "R";

        // Index 2 shows "L" for eBPH_LTRH, eBPH_LTLH and eBPH_LTBH, and "R" for every other value.
        if (m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTRH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTLH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH)
            m_PlayerInfo[2].text = "L";
        else
            m_PlayerInfo[2].text = "R";

        // The rate goes straight into the NGUI slider, whose value runs from 0 to 1.
        m_ExpGauge.value = cardinfo.GetCurrentExpRate();

        if (bPitcher)
        {
            SetPitcherRecord(cardinfo, m_PlayerCard_BaseInfo);
        }
        else
        {
            SetBatterRecord(cardinfo, m_PlayerCard_BaseInfo);
        }

        m_PlayerInfo[3].text = m_PlayerCard_BaseInfo.GetAge();
        // The height is cut down to an int and split by 12 into a quotient and a remainder. For
        // example, 74 gives 74 / 12 = 6 and 74 % 12 = 2, shown as 6`2".
        int height = (int)m_PlayerCard_BaseInfo.GetHeight();
        int heightCal = height / 12;
        int heightRight = height % 12;
        m_PlayerInfo[4].text = heightCal.ToString() + "`" + heightRight.ToString() + "\"";
        m_PlayerInfo[5].text = m_PlayerCard_BaseInfo.GetWeight().ToString();
        m_PlayerInfo[6].text = m_PlayerCard_BaseInfo.GetCountry();
        
    }

    /// <summary>
    /// Values below 40 return early, so the slot stays hidden; this includes the -1 that means no
    /// pitch. This works because SetPitcherRecord hides all slots before it calls this. Otherwise
    /// the method shows the slot with the name and the string IconConverter makes from the value.
    /// </summary>
    public void SetPitcherPos(int idx, string name, int value)
    {
        if (value < 40)
            return;
        PitcherPosBG[idx].SetActive(true);
        PitcherPosText[idx].text = name;
        string convValue = IconConverter.GetPitchValueString(value);
        
        PitcherPosValue[idx].text = convValue;
    }

    public void SetPitcherRecord(PlayerCard cardinfo, BPlayerCardBaseInfo m_PlayerCard_BaseInfo)
    {
        m_PitcherPosGroup.SetActive(true);
        m_BatterHitGroup.SetActive(false);
        // The reset is needed because SetPitcherPos can only turn slots on. Without it, slots from
        // a previously shown pitcher would stay visible.
        for (int i = 0; i < 8; ++i)
            PitcherPosBG[i].SetActive(false);

        // Walks the pitch enum from eBP_PITCH1 until its integer value reaches 8. That integer
        // value is also the index of the slot each pitch lands in.
        for (BPLAYER_PITCH e = BPLAYER_PITCH.eBP_PITCH1; (int)e < 8; ++e)
        {
            // The name is looked up only for pitches that exist; a -1 value keeps it empty and is
            // skipped by the threshold anyway.
            string name = string.Empty;
            int value = cardinfo.GetPitcherPitchValue(e);
            if (value != -1)
            {
                name = m_PlayerCard_BaseInfo.GetPitcherPitchName(e);
            }
            SetPitcherPos((int)e, name, value);
        }
     
        // Title choice: a month SE card uses format 1060299 with year and month, and any other SE
        // card uses 1060298 with the year only. A non-SE card gets the Awake default again, which
        // is needed because the popup is reused between cards.
        if( m_PlayerCard_BaseInfo.IsSeCard() )
        {
            if( m_PlayerCard_BaseInfo.IsMonthCard() )
            {
                RecordTitle.text = string.Format( BCommonStringTBL.GetStringG(1060299), m_PlayerCard_BaseInfo.GetYear(), m_PlayerCard_BaseInfo.GetMonth() );
            }
            else
            {
                RecordTitle.text = string.Format( BCommonStringTBL.GetStringG(1060298), m_PlayerCard_BaseInfo.GetYear() );
            }
        }
        else
        {
            RecordTitle.text = BCommonStringTBL.GetStringG(1015024);
        }
        
        // Base record column. ERA and WHIP are shown with two decimals, and every other stat uses
        // the default format.
        m_Record[0].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.INN));
        m_Record[1].text = string.Format("{0:F2}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.ERA));
        m_Record[2].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.WIN));
        m_Record[3].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.LOSE));
        m_Record[4].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.SAVE));
        // Holds are cast to int before formatting, so any fraction is dropped.
        m_Record[5].text = string.Format("{0}", ((int)m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.HLD)).ToString());
        m_Record[6].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.OUT));
        m_Record[7].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.QS));
        m_Record[8].text = string.Format("{0:F2}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.WHIP));

        // Titles are rewritten on every call because batter mode puts different string keys on
        // these same labels.
        m_RecordTitle[0].text = BCommonStringTBL.GetStringG(1015035);
        m_RecordTitle[1].text = BCommonStringTBL.GetStringG(1015036);
        m_RecordTitle[2].text = BCommonStringTBL.GetStringG(1015037);
        m_RecordTitle[3].text = BCommonStringTBL.GetStringG(1015038);
        m_RecordTitle[4].text = BCommonStringTBL.GetStringG(1015039);
        m_RecordTitle[5].text = BCommonStringTBL.GetStringG(1015040);
        m_RecordTitle[6].text = BCommonStringTBL.GetStringG(1015041);
        m_RecordTitle[7].text = BCommonStringTBL.GetStringG(1015042);
        m_RecordTitle[8].text = BCommonStringTBL.GetStringG(1015043);

        // The season column reads the card's own totals. Slot 0 shows innings as total outs
        // divided by 3, and ERA and WHIP come from GetTotalRecord.
        m_RecordSeason[0].text = string.Format("{0}", (cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS)) / 3);
        m_RecordSeason[1].text = string.Format("{0:F2}", cardinfo.GetTotalRecord().GetERA());
        m_RecordSeason[2].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.WIN));
        m_RecordSeason[3].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE));
        m_RecordSeason[4].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE));
        m_RecordSeason[5].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).ToString());
        // In the season column, slot 6 uses P_STRIKEOUTS, while the base column's slot 6 uses OUT.
        m_RecordSeason[6].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS));
        m_RecordSeason[7].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.QS));
        m_RecordSeason[8].text = string.Format("{0:F2}", cardinfo.GetTotalRecord().GetWHIP());
        
        m_RecordSeasonTitle[0].text = BCommonStringTBL.GetStringG(1015035);
        m_RecordSeasonTitle[1].text = BCommonStringTBL.GetStringG(1015036);
        m_RecordSeasonTitle[2].text = BCommonStringTBL.GetStringG(1015037);
        m_RecordSeasonTitle[3].text = BCommonStringTBL.GetStringG(1015038);
        m_RecordSeasonTitle[4].text = BCommonStringTBL.GetStringG(1015039);
        m_RecordSeasonTitle[5].text = BCommonStringTBL.GetStringG(1015040);
        m_RecordSeasonTitle[6].text = BCommonStringTBL.GetStringG(1015041);
        m_RecordSeasonTitle[7].text = BCommonStringTBL.GetStringG(1015042);
        m_RecordSeasonTitle[8].text = BCommonStringTBL.GetStringG(1015043);
    }

    /// <summary>
    /// Does not touch the pitch slots, because their whole group is hidden here.
    /// </summary>
    public void SetBatterRecord( PlayerCard cardinfo, BPlayerCardBaseInfo m_PlayerCard_BaseInfo )
    {
        m_PitcherPosGroup.SetActive(false);
        m_BatterHitGroup.SetActive(true);

        if( m_PlayerCard_BaseInfo.IsSeCard() )
        {
            if( m_PlayerCard_BaseInfo.IsMonthCard() )
            {
                RecordTitle.text = string.Format( BCommonStringTBL.GetStringG(1060299), m_PlayerCard_BaseInfo.GetYear(), m_PlayerCard_BaseInfo.GetMonth() );
            }
            else
            {
                RecordTitle.text = string.Format( BCommonStringTBL.GetStringG(1060298), m_PlayerCard_BaseInfo.GetYear() );
            }
        }
        else
        {
            RecordTitle.text = BCommonStringTBL.GetStringG(1015024);
        }
        
        m_Record[0].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.G));
        m_Record[1].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.AB));
        // Batting average goes through Utility.ConvertRecordValue instead of string.Format, while
        // OPS is shown with three decimals.
        m_Record[2].text = Utility.ConvertRecordValue(m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.AVG));
        m_Record[3].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.RBI));
        m_Record[4].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.R));
        m_Record[5].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.HOMERUN));
        m_Record[6].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.HIT));
        m_Record[7].text = string.Format("{0}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.SB));
        m_Record[8].text = string.Format("{0:F3}", m_PlayerCard_BaseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.OPS));

        m_RecordTitle[0].text = BCommonStringTBL.GetStringG(1015026);
        m_RecordTitle[1].text = BCommonStringTBL.GetStringG(1015027);
        m_RecordTitle[2].text = BCommonStringTBL.GetStringG(1015028);
        m_RecordTitle[3].text = BCommonStringTBL.GetStringG(1015029);
        m_RecordTitle[4].text = BCommonStringTBL.GetStringG(1015030);
        m_RecordTitle[5].text = BCommonStringTBL.GetStringG(1015031);
        m_RecordTitle[6].text = BCommonStringTBL.GetStringG(1015032);
        m_RecordTitle[7].text = BCommonStringTBL.GetStringG(1015033);
        m_RecordTitle[8].text = BCommonStringTBL.GetStringG(1015034);
        
        // Season values come from the card's totals. Average, hits and OPS are read through
        // GetTotalRecord, and the rest come from GetTotalRecordValue.
        m_RecordSeason[0].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES));
        m_RecordSeason[1].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.BATS));
        m_RecordSeason[2].text = Utility.ConvertRecordValue(cardinfo.GetTotalRecord().GetAVG());
        m_RecordSeason[3].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.RBI));
        m_RecordSeason[4].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS));
        m_RecordSeason[5].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
        m_RecordSeason[6].text = string.Format("{0}", cardinfo.GetTotalRecord().GetHits());
        m_RecordSeason[7].text = string.Format("{0}", cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS));
        m_RecordSeason[8].text = string.Format("{0:F3}", cardinfo.GetTotalRecord().GetOPS());

        m_RecordSeasonTitle[0].text = BCommonStringTBL.GetStringG(1015026);
        m_RecordSeasonTitle[1].text = BCommonStringTBL.GetStringG(1015027);
        m_RecordSeasonTitle[2].text = BCommonStringTBL.GetStringG(1015028);
        m_RecordSeasonTitle[3].text = BCommonStringTBL.GetStringG(1015029);
        m_RecordSeasonTitle[4].text = BCommonStringTBL.GetStringG(1015030);
        m_RecordSeasonTitle[5].text = BCommonStringTBL.GetStringG(1015031);
        m_RecordSeasonTitle[6].text = BCommonStringTBL.GetStringG(1015032);
        m_RecordSeasonTitle[7].text = BCommonStringTBL.GetStringG(1015033);
        m_RecordSeasonTitle[8].text = BCommonStringTBL.GetStringG(1015034);

    }
}
