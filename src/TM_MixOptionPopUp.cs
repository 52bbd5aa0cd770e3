/*
 * Runs a popup where the player picks an optional league (none, AL or NL) and, once a league is
 * picked, an optional division (none, East, Central or West), and shows the extra cash those picks
 * cost. Awake caches the labels and toggles and hides the popup. OnEnter takes the callback and a
 * point amount, fills in the prices and shows the popup. The toggle handlers change league or
 * region and call UpdateMoney, which rebuilds cashcost from BGameCommonTBL prices. OnOk hands
 * cashcost to the callback. Picks stay set between openings until InitData clears them.
 */
using UnityEngine;

public class TM_MixOptionPopUp : MonoBehaviour
{
	/// <summary>
	/// League choice: 0 none, 1 AL, 2 NL; also used as the index into LeagleToggle, so it must stay
	/// within 0–2.
	/// </summary>
	public int league;

	/// <summary>
	/// Division choice: 0 none, 1 East, 2 Central, 3 West; used as the index into DivisonToggle, so
	/// it must stay within 0–3.
	/// </summary>
	public int region;

	/// <summary>
	/// Total cash for the current picks, rebuilt from zero by every UpdateMoney call and passed to
	/// the callback by OnOk.
	/// </summary>
	public int cashcost;

	public int pointcost;

	/// <summary>
	/// Callback stored by OnEnter and called by OnOk with cashcost.
	/// </summary>
	private MixOptionOkDelegate del;

	private UILabel LeagueTitle;

	private UILabel LeagueMoney;

	private UILabel RegionTitle;

	private UILabel RegionMoney;

	private UILabel TotalMoney;

	private UILabel TotalCash;

	private UILabel BasicMoney;

	private UILabel LeaguePrice;

	private UILabel RegionPrice;

	/// <summary>
	/// Indexed by region; the order matches the values the division handlers assign.
	/// </summary>
	private UIToggle[] DivisonToggle = new UIToggle[4];

	/// <summary>
	/// Indexed by league; the order matches the values the league handlers assign.
	/// </summary>
	private UIToggle[] LeagleToggle = new UIToggle[3];

	public void Awake()
	{
		// Hidden at startup; only OnEnter makes it visible.
		base.gameObject.SetActive(false);
		Transform transform = base.transform.Find("ResultGroup");
		this.LeagueTitle = transform.Find("LeagueText").GetComponent<UILabel>();
		this.LeagueMoney = transform.Find("LeagueMoney").GetComponent<UILabel>();
		this.RegionTitle = transform.Find("RegionText").GetComponent<UILabel>();
		this.RegionMoney = transform.Find("RegionMoney").GetComponent<UILabel>();
		this.TotalMoney = transform.Find("TotalMoney").GetComponent<UILabel>();
		this.BasicMoney = transform.Find("BasicMoney").GetComponent<UILabel>();
		this.TotalCash = transform.Find("TotalCash").GetComponent<UILabel>();
		transform = base.transform.Find("LeagueGroup");
		this.LeaguePrice = transform.Find("Price").GetComponent<UILabel>();
		this.LeagleToggle[0] = transform.Find("LeagueNoneBtn").GetComponent<UIToggle>();
		this.LeagleToggle[1] = transform.Find("ALBtn").GetComponent<UIToggle>();
		this.LeagleToggle[2] = transform.Find("NLBtn").GetComponent<UIToggle>();
		transform = base.transform.Find("DivisionGroup");
		this.RegionPrice = transform.Find("Price").GetComponent<UILabel>();
		this.DivisonToggle[0] = transform.Find("DivisionNoneBtn").GetComponent<UIToggle>();
		this.DivisonToggle[1] = transform.Find("EastBtn").GetComponent<UIToggle>();
		this.DivisonToggle[2] = transform.Find("CentralBtn").GetComponent<UIToggle>();
		this.DivisonToggle[3] = transform.Find("WestBtn").GetComponent<UIToggle>();
	}

	/// <summary>
	/// Clears picks and costs only; labels and toggles catch up on the next OnEnter.
	/// </summary>
	public void InitData()
	{
		this.cashcost = 0;
		this.league = 0;
		this.region = 0;
		this.pointcost = 0;
	}

	public void OnEnter(MixOptionOkDelegate d, int point)
	{
		this.BasicMoney.text = point.ToString();
		this.del = d;
		// Prices are shown negated, so a division price of 500 appears as -500.
		this.RegionPrice.text = (-BGameCommonTBL.MixDivision()).ToString();
		this.LeaguePrice.text = (-BGameCommonTBL.MixLeague()).ToString();
		this.UpdateMoney();
		base.gameObject.SetActive(true);
		// Divisions can only be picked once a league is picked; locking also forces region back to
		// 0 before the toggles are set below.
		if (this.league == 0)
		{
			this.DeivisonLock(true);
		}
		else
		{
			this.DeivisonLock(false);
		}
		// Toggles are set from the stored picks so a reopened popup shows the previous choice.
		this.DivisonToggle[this.region].value = true;
		this.LeagleToggle[this.league].value = true;
	}

	public void OnExit()
	{
		base.gameObject.SetActive(false);
	}

	public void OnOk()
	{
		// The popup closes even when no callback was given.
		if (this.del != null)
		{
			this.del(this.cashcost);
		}
		this.OnExit();
	}

	public void OnLeagueNone()
	{
		this.league = 0;
		// Dropping the league also clears any division through DeivisonLock.
		this.DeivisonLock(true);
		this.UpdateMoney();
	}

	public void OnAL()
	{
		this.league = 1;
		this.DeivisonLock(false);
		this.UpdateMoney();
	}

	public void OnNL()
	{
		this.league = 2;
		this.DeivisonLock(false);
		this.UpdateMoney();
	}

	/// <summary>
	/// When locking, checks the None toggle and clears region through OnDivisionNone, which also
	/// refreshes the cost; then enables or disables all four division toggles. Unlocking leaves
	/// region as it is.
	/// </summary>
	private void DeivisonLock(bool bLock)
	{
		if (bLock)
		{
			this.DivisonToggle[0].value = true;
			this.OnDivisionNone();
		}
		for (int i = 0; i < 4; i++)
		{
			this.DivisonToggle[i].isEnabled = !bLock;
		}
	}

	public void OnDivisionNone()
	{
		this.region = 0;
		this.UpdateMoney();
	}

	public void OnEast()
	{
		this.region = 1;
		this.UpdateMoney();
	}

	public void OnCentral()
	{
		this.region = 2;
		this.UpdateMoney();
	}

	public void OnWest()
	{
		this.region = 3;
		this.UpdateMoney();
	}

	/// <summary>
	/// Rebuilds cashcost as the league price (if any league) plus the division price (if any
	/// division). Example: league 1 and region 2, with MixLeague 300 and MixDivision 200, gives
	/// cashcost 500 and TotalCash "500"; with no picks TotalCash is blank.
	/// </summary>
	private void UpdateMoney()
	{
		this.cashcost = 0;
		if (this.league == 0)
		{
			this.LeagueTitle.text = string.Empty;
			this.LeagueMoney.text = string.Empty;
		}
		else if (this.league == 1)
		{
			this.cashcost = BGameCommonTBL.MixLeague();
			this.LeagueTitle.text = "AL";
			this.LeagueMoney.text = this.cashcost.ToString();
		}
		else
		{
			this.cashcost = BGameCommonTBL.MixLeague();
			this.LeagueTitle.text = "NL";
			this.LeagueMoney.text = this.cashcost.ToString();
		}
		int num = BGameCommonTBL.MixDivision();
		if (this.region == 0)
		{
			this.RegionTitle.text = string.Empty;
			this.RegionMoney.text = string.Empty;
		}
		else if (this.region == 1)
		{
			this.RegionTitle.text = BCommonStringTBL.GetStringG(1019341U);
			this.RegionMoney.text = num.ToString();
			this.cashcost += num;
		}
		else if (this.region == 2)
		{
			this.RegionTitle.text = BCommonStringTBL.GetStringG(1019342U);
			this.RegionMoney.text = num.ToString();
			this.cashcost += num;
		}
		else
		{
			this.RegionTitle.text = BCommonStringTBL.GetStringG(1019343U);
			this.RegionMoney.text = num.ToString();
			this.cashcost += num;
		}
		// The total shown in points is always the base amount from OnEnter; the options add only
		// cash.
		this.TotalMoney.text = this.BasicMoney.text;
		if (this.cashcost == 0)
		{
			this.TotalCash.text = string.Empty;
		}
		else
		{
			this.TotalCash.text = this.cashcost.ToString();
		}
	}
}
