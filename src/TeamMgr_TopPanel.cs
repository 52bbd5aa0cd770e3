/*
 * Controls the top tab strip that switches between pitcher and batter lists and, for batters,
 * between DH and no-DH. Init stores four callbacks and routes each toggle's click to a handler.
 * The handler recolours the labels, white for the chosen tab and grey for the other, and calls the
 * stored callback if one is set. SetType decides whether the strip shows; the DH pair appears only
 * when the type is TYPE1 and the batter tab is clicked.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TeamMgr_TopPanel : MonoBehaviour
{
	public GameObject m_Top;

	public UIToggle m_PitcherBtn;

	public UIToggle m_BatterBtn;

	public UIToggle m_DH_Btn;

	public UIToggle m_DHOut_Btn;

	public ClickDelegate PitcherDelegate;

	public ClickDelegate BatterDelegate;

	public ClickDelegate DHDelegate;

	public ClickDelegate DHOutDelegate;

	/// <summary>
	/// Set by SetType; under TYPE1 the batter and pitcher handlers show and hide the DH pair.
	/// </summary>
	private TOP_PANEL m_Type;

	public TeamMgr_TopPanel()
	{
	}

	private void Start()
	{
	}

	public void Init(ClickDelegate batter, ClickDelegate pitcher, ClickDelegate dh, ClickDelegate dhout)
	{
		this.BatterDelegate = batter;
		this.PitcherDelegate = pitcher;
		this.DHDelegate = dh;
		this.DHOutDelegate = dhout;
		this.m_BatterBtn.GetComponent<UIButton>().ClickDelegate = new ClickDelegate(this.OnBatterBtn);
		this.m_PitcherBtn.GetComponent<UIButton>().ClickDelegate = new ClickDelegate(this.OnPitcherBtn);
		this.m_DH_Btn.GetComponent<UIButton>().ClickDelegate = new ClickDelegate(this.OnDHBtn);
		this.m_DHOut_Btn.GetComponent<UIButton>().ClickDelegate = new ClickDelegate(this.OnDHOutBtn);
		// The starting colours match a pitcher and DH selection.
		this.m_PitcherBtn.transform.Find("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
		this.m_BatterBtn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.7f);
		this.m_DH_Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
		this.m_DHOut_Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.7f);
		this.m_BatterBtn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1017002);
		this.m_PitcherBtn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1017001);
		this.m_DH_Btn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1015013);
		this.m_DHOut_Btn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(1015014);
	}

	public void SetType(TOP_PANEL eType)
	{
		this.m_Type = eType;
		TOP_PANEL type = this.m_Type;
		// TYPE1 and TYPE2 act the same here, selecting pitcher and hiding the DH pair; they differ
		// only in the click handlers. A type other than these and TYPE_NONE is stored without
		// changing visibility.
		if (type == TOP_PANEL.TYPE1)
		{
			this.m_Top.SetActive(true);
			this.m_PitcherBtn.value = true;
			this.SetDHGroup(false);
		}
		else
		{
			if (type != TOP_PANEL.TYPE2)
			{
				if (type == TOP_PANEL.TYPE_NONE)
				{
					this.m_Top.SetActive(false);
				}
				return;
			}
			this.m_Top.SetActive(true);
			this.m_PitcherBtn.value = true;
			this.SetDHGroup(false);
		}
	}

	public void SetDHGroup(bool bShow)
	{
		this.m_DH_Btn.gameObject.SetActive(bShow);
		this.m_DHOut_Btn.gameObject.SetActive(bShow);
		// Hiding leaves the DH label colours as they were; showing resets the pair to DH selected.
		if (bShow)
		{
			this.m_DH_Btn.value = true;
			this.m_DHOut_Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.7f);
			this.m_DH_Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
		}
	}

	public void OnBatterBtn()
	{
		if (this.m_Type == TOP_PANEL.TYPE1)
		{
			this.SetDHGroup(true);
		}
		this.m_PitcherBtn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.7f);
		this.m_BatterBtn.transform.Find("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
		if (this.BatterDelegate != null)
		{
			this.BatterDelegate();
		}
	}

	public void OnPitcherBtn()
	{
		if (this.m_Type == TOP_PANEL.TYPE1)
		{
			this.SetDHGroup(false);
		}
		this.m_PitcherBtn.transform.Find("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
		this.m_BatterBtn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.7f);
		if (this.PitcherDelegate != null)
		{
			this.PitcherDelegate();
		}
	}

	public void OnDHBtn()
	{
		// Unlike the batter and pitcher handlers, this runs its callback before recolouring.
		if (this.DHDelegate != null)
		{
			this.DHDelegate();
		}
		this.m_DHOut_Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.7f);
		this.m_DH_Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
	}

	public void OnDHOutBtn()
	{
		if (this.DHOutDelegate != null)
		{
			this.DHOutDelegate();
			// The DH-out mission record is added only when a callback is set.
			GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_DHBUTTON, 1, true);
		}
		this.m_DH_Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.7f, 0.7f, 0.7f);
		this.m_DHOut_Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
	}
}
