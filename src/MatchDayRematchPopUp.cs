/*
 * Runs the rematch popup, which offers four paid buff options. OnEnter fills the option texts and
 * star prices from rematch table entries 1 to 4, shows the gold price from entry 0, and resets
 * both TeamBuff and the toggles. The option handlers keep TeamBuff's bit flags in step with the
 * toggles and update the prices. OnOk rebuilds the cost from TeamBuff, checks gold and cash, and
 * requests the game start.
 */
using UnityEngine;

public class MatchDayRematchPopUp : MonoBehaviour
{
    private UILabel starLabel;
    private UILabel GoldLabel;

    private UIToggle[] OptionBtn = new UIToggle[4];
    private UILabel[] MoneyLabel = new UILabel[5];

    MatchDayRematchOkCancelPopUp okcancelpopup;
	
    public void Awake()
    {
        Transform parent = transform.Find("Frame");
        for (int ii = 0; ii < OptionBtn.Length; ++ii)
        {
            OptionBtn[ii] = parent.Find("OptionBtn" + (ii + 1)).GetComponent<UIToggle>();
            MoneyLabel[ii] = OptionBtn[ii].transform.Find("LabelMoney").GetComponent<UILabel>();
        }

        starLabel = parent.Find("starprice").GetComponent<UILabel>();
        GoldLabel = parent.Find("goldprice").GetComponent<UILabel>();


        // The confirmation popup is created under Anchor and hidden straight away.
        okcancelpopup = ICreate.Create<MatchDayRematchOkCancelPopUp>("Anchor", "UI/Matchday/MatchDayRematchOkCancelPopup");
        okcancelpopup.OnExit();
    }

    public void OnEnter()
    {
        this.gameObject.SetActive(true);

        MatchDay_RematchInfo Info = MatchDayRematchTBL.GetRematchInfo(1);
        OptionBtn[0].Text = string.Format(BCommonStringTBL.GetStringG(1170030), Info.EffectValue.ToString());
        MoneyLabel[0].text = Info.Star.ToString();

        Info = MatchDayRematchTBL.GetRematchInfo(2);
        OptionBtn[1].Text = string.Format(BCommonStringTBL.GetStringG(1170031), Info.EffectValue.ToString());
        MoneyLabel[1].text = Info.Star.ToString(); 

        Info = MatchDayRematchTBL.GetRematchInfo(3);
        OptionBtn[2].Text = string.Format(BCommonStringTBL.GetStringG(1170032), Info.EffectValue.ToString());
        MoneyLabel[2].text = Info.Star.ToString(); 

        Info = MatchDayRematchTBL.GetRematchInfo(4);
        OptionBtn[3].Text =string.Format( BCommonStringTBL.GetStringG(1170033), Info.EffectValue.ToString());
        MoneyLabel[3].text = Info.Star.ToString();

        Info = MatchDayRematchTBL.GetRematchInfo(0);
        // The gold price is (RematchCount - 1) times entry 0's Gold. For example, RematchCount 3
        // with Gold 100 gives 200, and RematchCount 1 gives 0.
        int Gold = (Singlton<MatchDayManager>.I.RematchCount - 1) * Info.Gold;
        GoldLabel.text = Gold.ToString();

        Singlton<MatchDayManager>.I.TeamBuff = (int)eRematchState.NONE;

        for (int ii = 0; ii < OptionBtn.Length; ++ii)
            OptionBtn[ii].value = false;
    }

    /// <summary>
    /// eType is the option's flag bit and idx is its toggle index. A checked toggle sets the bit
    /// with OR. An unchecked toggle clears it with XOR, but only when the bit is set, so a bit that
    /// is already clear is never flipped on.
    /// </summary>
    public void CheckOption(int eType, int idx)
    {
        int nCash = 0;

        if (OptionBtn[idx].value == true)
        {
            if ((eType & Singlton<MatchDayManager>.I.TeamBuff) != eType)
                Singlton<MatchDayManager>.I.TeamBuff |= eType;
        }
        else
        {
            if ((eType & Singlton<MatchDayManager>.I.TeamBuff) == eType)
                Singlton<MatchDayManager>.I.TeamBuff ^= eType;
        }

        // Cash is 5 for each checked option and is not taken from the table's Star values; for
        // example, two options cost 10. If any option is checked, the gold price drops to 0, so
        // gold applies only when no option is checked.
        for (int ii = 0; ii < OptionBtn.Length; ++ii)
        {
            if (OptionBtn[ii].value == true)
                nCash += 5;
        }

        starLabel.text = nCash.ToString();

        if (nCash == 0)
        {
            MatchDay_RematchInfo Info = MatchDayRematchTBL.GetRematchInfo(0);
            int Gold = (Singlton<MatchDayManager>.I.RematchCount - 1) * Info.Gold;
            GoldLabel.text = Gold.ToString();
        }
        else
        {
            GoldLabel.text = "0";
        }
    }

    public void OnExit()
    {
        this.gameObject.SetActive(false);

    }

    public void OnOption1()
    {
        CheckOption((int)eRematchState.EFFECT1,(int)eRematchNo.NO1);
    }

    public void OnOption2()
    {
        CheckOption((int)eRematchState.EFFECT2, (int)eRematchNo.NO2);
    }

    public void OnOption3()
    {
        CheckOption((int)eRematchState.EFFECT3, (int)eRematchNo.NO3);
    }

    public void OnOption4()
    {
        CheckOption((int)eRematchState.EFFECT4, (int)eRematchNo.NO4);
    }

    /// <summary>
    /// The cost is counted again from TeamBuff's bits at 5 each, not from the toggles. The popup is
    /// hidden before the gold and cash checks, so a failed check returns with it already closed and
    /// no start request sent. m_HandPlay is set only after the request.
    /// </summary>
    public void OnOk()
    {
        MatchDay_RematchInfo Info = MatchDayRematchTBL.GetRematchInfo(0);
        int nCash = 0;

        if (((int)eRematchState.EFFECT1 & Singlton<MatchDayManager>.I.TeamBuff) == (int)eRematchState.EFFECT1)
            nCash += 5;
        if (((int)eRematchState.EFFECT2 & Singlton<MatchDayManager>.I.TeamBuff) == (int)eRematchState.EFFECT2)
            nCash += 5;
        if (((int)eRematchState.EFFECT3 & Singlton<MatchDayManager>.I.TeamBuff) == (int)eRematchState.EFFECT3)
            nCash += 5;
        if (((int)eRematchState.EFFECT4 & Singlton<MatchDayManager>.I.TeamBuff) == (int)eRematchState.EFFECT4)
            nCash += 5;

        this.gameObject.SetActive(false);

        int Gold = 0;

        if (nCash == 0)
            Gold = (Singlton<MatchDayManager>.I.RematchCount - 1) * Info.Gold;

        if (!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.CheckGold(Gold, 1015104, 1170108))
            return;

        if (!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.CheckCash(nCash, 1015104, 1170107))
            return;
        MatchDaySceneManager pManager = (MatchDaySceneManager)GlobalData.GetGameManager();
        pManager.NOTIFY_GAMESTART((byte)Singlton<MatchDayManager>.I.TeamBuff, Gold, nCash);
        Singlton<MatchDayManager>.I.m_HandPlay = true;
    }
}
