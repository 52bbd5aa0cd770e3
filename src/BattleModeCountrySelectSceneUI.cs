/*
 * Holds references to the widgets of a continent and country selection screen and switches what
 * that screen shows. Initialize must run first: it looks up each widget by its scene object name,
 * writes the fixed title and description texts, and stores the references in the public fields
 * that the other methods dereference. SetActivePage then shows one of three pages and adjusts the
 * footer text and right button to match. SetContinentName fills the heading label, and
 * SettingCountryPanel shows one continent's panel and fills its button names. All text shown by
 * this code comes from BCommonStringTBL.GetStringG by numeric ID.
 */
using UnityEngine;

/// <summary>
/// Has no base class, so an instance is made with new and wired up through Initialize; the public
/// fields hold whatever AttachUI last found, replacing anything assigned to them before.
/// </summary>
public class BattleModeCountrySelectSceneUI
{
	/// <summary>
	/// One toggle per continent, looked up in AttachUI under the same name as the field and left
	/// public so other code can read their state.
	/// </summary>
	public UIToggle Btn_ASIA;
	public UIToggle Btn_EU;
	public UIToggle Btn_AF;
	public UIToggle Btn_NA;
	public UIToggle Btn_SA;
	public UIToggle Btn_AUS;
	/// <summary>
	/// Heading label: cleared by AttachUI, then written by SetContinentName.
	/// </summary>
	public UILabel CountryName;
	/// <summary>
	/// Footer label whose text SetActivePage replaces on each valid page switch: empty on page 0, a
	/// table string on pages 1 and 2.
	/// </summary>
	public UILabel BottomDesc;
	/// <summary>
	/// The three page roots; for the values 0 to 2 SetActivePage leaves exactly one of them active.
	/// </summary>
	public GameObject Page0;
	public GameObject Page1;
	public GameObject Page2;
	/// <summary>
	/// Per-continent scroll panels; SettingCountryPanel activates one and deactivates the other
	/// five. The scene names for the Africa and Oceania panels do not match their field names, so
	/// renaming a scene object means changing the string in AttachUI, not the field.
	/// </summary>
	public GameObject NA_Panel;
	public GameObject SA_Panel;
	public GameObject ASIA_Panel;
	public GameObject AFREECA_Panel;
	public GameObject EUROPE_Panel;
	public GameObject OCEANIA_Panel;
	/// <summary>
	/// Enabled only while page 0 is shown; SetActivePage sets isEnabled on each valid page switch.
	/// </summary>
	public UIImageButton RightBtn;
	public UIImageButton HomeBtn;

	private void Start()
	{
	}

	/// <summary>
	/// Setup entry point; it must be called before any other method here, since those dereference
	/// fields that stay null until AttachUI fills them.
	/// </summary>
	public void Initialize()
	{
		this.AttachUI();
	}

	/// <summary>
	/// Resolves each widget with GameObject.Find, which returns only active objects and returns
	/// null when nothing matches; where GetComponent is chained onto the result, a missing or
	/// inactive object throws here rather than later. Because of that, calling this again after
	/// SetActivePage or SettingCountryPanel has hidden pages or panels would store null for the
	/// hidden ones.
	/// </summary>
	private void AttachUI()
	{
		// The title and the two description labels are written once here and are not kept in
		// fields, so no later call refreshes their text.
		GameObject.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060003u);
		this.Btn_ASIA = GameObject.Find("Btn_ASIA").GetComponent<UIToggle>();
		this.Btn_EU = GameObject.Find("Btn_EU").GetComponent<UIToggle>();
		this.Btn_AF = GameObject.Find("Btn_AF").GetComponent<UIToggle>();
		this.Btn_NA = GameObject.Find("Btn_NA").GetComponent<UIToggle>();
		this.Btn_SA = GameObject.Find("Btn_SA").GetComponent<UIToggle>();
		this.Btn_AUS = GameObject.Find("Btn_AUS").GetComponent<UIToggle>();
		this.CountryName = GameObject.Find("CountryName").GetComponent<UILabel>();
		// Cleared so the heading starts empty until SetContinentName supplies a name.
		this.CountryName.text = string.Empty;
		this.BottomDesc = GameObject.Find("BottomDesc").GetComponent<UILabel>();
		GameObject.Find("Description1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060001u);
		GameObject.Find("Description2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060002u);
		// Pages are stored without a component lookup, so a missing one becomes null here and
		// fails only when SetActivePage calls SetActive on it.
		this.Page0 = GameObject.Find("Page0");
		this.Page1 = GameObject.Find("Page1");
		this.Page2 = GameObject.Find("Page2");
		// The continent panels behave the same way: a null stored here surfaces as an exception
		// inside SettingCountryPanel, not during setup.
		this.NA_Panel = GameObject.Find("NA_DragablePanel");
		this.SA_Panel = GameObject.Find("SA_DragablePanel");
		this.ASIA_Panel = GameObject.Find("ASIA_DragablePanel");
		this.AFREECA_Panel = GameObject.Find("AF_DragablePanel");
		this.EUROPE_Panel = GameObject.Find("EUROPE_DragablePanel");
		this.OCEANIA_Panel = GameObject.Find("OCE_DragablePanel");
		// Image buttons are needed for isEnabled; RightBtn's enabled state is afterwards driven by
		// SetActivePage.
		this.RightBtn = GameObject.Find("RightBtn").GetComponent<UIImageButton>();
		this.HomeBtn = GameObject.Find("HomeBtn").GetComponent<UIImageButton>();
	}

	/// <summary>
	/// Shows the numbered page and hides the other two, then sets the footer text and right button
	/// to match. Example: page 1 activates Page1, deactivates Page0 and Page2, sets BottomDesc to
	/// string 1060004 and disables RightBtn. Values outside 0 to 2 match no case and leave pages,
	/// footer and button as they were.
	/// </summary>
	public void SetActivePage(int page)
	{
		switch (page)
		{
		// Page 0 is the only state with the right button enabled and an empty footer.
		case 0:
			this.Page0.SetActive(true);
			this.Page1.SetActive(false);
			this.Page2.SetActive(false);
			this.BottomDesc.text = string.Empty;
			this.RightBtn.isEnabled = true;
			break;
		case 1:
			this.Page0.SetActive(false);
			this.Page1.SetActive(true);
			this.Page2.SetActive(false);
			this.BottomDesc.text = BCommonStringTBL.GetStringG(1060004u);
			this.RightBtn.isEnabled = false;
			break;
		// Page 2 differs from page 1 only in which page is active and which footer string is
		// shown; the right button stays disabled.
		case 2:
			this.Page0.SetActive(false);
			this.Page1.SetActive(false);
			this.Page2.SetActive(true);
			this.BottomDesc.text = BCommonStringTBL.GetStringG(1060005u);
			this.RightBtn.isEnabled = false;
			break;
		}
	}

	/// <summary>
	/// Writes Name to the heading label unchanged, with no lookup or formatting; it needs AttachUI
	/// to have set CountryName first.
	/// </summary>
	public void SetContinentName(string Name)
	{
		this.CountryName.text = Name;
	}

	/// <summary>
	/// Shows the panel for one continent, hides the other five, and fills each button's Name label
	/// in that panel from the string table. Labels are reached by the path grid/ItemN/Btn_K/Name,
	/// with buttons grouped eight per Item node and numbered on across groups; for example Btn_9
	/// sits under Item2 and Btn_17 under Item3. A code not listed here leaves every panel and label
	/// as it was. The labels are rewritten on each call, so calling again for the same continent
	/// repeats all lookups and writes the same texts.
	/// </summary>
	public void SettingCountryPanel(E_COUNTRY_CODE code)
	{
		switch (code)
		{
		// North America: eight buttons, all under Item1. String IDs are not consecutive within a
		// panel, so each line names its own ID rather than following a range.
		case E_COUNTRY_CODE.eCC_NORTH_AMERICA:
			this.NA_Panel.SetActive(true);
			this.SA_Panel.SetActive(false);
			this.ASIA_Panel.SetActive(false);
			this.AFREECA_Panel.SetActive(false);
			this.EUROPE_Panel.SetActive(false);
			this.OCEANIA_Panel.SetActive(false);
			// Each FindChild returns null when the child is missing, and the next call in the
			// chain then throws, so the scene hierarchy must match these names exactly.
			this.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060012u);
			this.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060013u);
			this.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060014u);
			this.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060015u);
			this.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060016u);
			this.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060027u);
			this.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060028u);
			this.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060029u);
			break;
		// South America: eleven buttons, Btn_1 to Btn_8 under Item1 and Btn_9 to Btn_11 under
		// Item2.
		case E_COUNTRY_CODE.eCC_SOUTH_AMERICA:
			this.NA_Panel.SetActive(false);
			this.SA_Panel.SetActive(true);
			this.ASIA_Panel.SetActive(false);
			this.AFREECA_Panel.SetActive(false);
			this.EUROPE_Panel.SetActive(false);
			this.OCEANIA_Panel.SetActive(false);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060017u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060018u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060019u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060020u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060021u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060022u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060023u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060024u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_9").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060025u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_10").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060026u);
			this.SA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_11").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060030u);
			break;
		// Asia: seventeen buttons across three groups, the last group holding only Btn_17.
		case E_COUNTRY_CODE.eCC_ASIA:
			this.NA_Panel.SetActive(false);
			this.SA_Panel.SetActive(false);
			this.ASIA_Panel.SetActive(true);
			this.AFREECA_Panel.SetActive(false);
			this.EUROPE_Panel.SetActive(false);
			this.OCEANIA_Panel.SetActive(false);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060032u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060033u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060034u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060035u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060036u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060037u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060038u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060039u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_9").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060042u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_10").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060043u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_11").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060044u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_12").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060045u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_13").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060046u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_14").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060047u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_15").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060048u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_16").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060049u);
			this.ASIA_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_17").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060050u);
			break;
		// Europe: twenty-one buttons, the most of any panel, with Btn_17 to Btn_21 under Item3.
		case E_COUNTRY_CODE.eCC_EUROPE:
			this.NA_Panel.SetActive(false);
			this.SA_Panel.SetActive(false);
			this.ASIA_Panel.SetActive(false);
			this.AFREECA_Panel.SetActive(false);
			this.EUROPE_Panel.SetActive(true);
			this.OCEANIA_Panel.SetActive(false);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060031u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060051u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060052u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060053u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060054u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060055u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060056u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060057u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_9").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060058u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_10").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060059u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_11").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060060u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_12").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060061u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_13").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060062u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_14").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060063u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_15").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060064u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_16").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060065u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_17").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060066u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_18").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060067u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_19").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060068u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_20").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060069u);
			this.EUROPE_Panel.transform.FindChild("grid").FindChild("Item3").FindChild("Btn_21").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060070u);
			break;
		// Oceania: only two buttons, both under Item1.
		case E_COUNTRY_CODE.eCC_OCEANIA:
			this.NA_Panel.SetActive(false);
			this.SA_Panel.SetActive(false);
			this.ASIA_Panel.SetActive(false);
			this.AFREECA_Panel.SetActive(false);
			this.EUROPE_Panel.SetActive(false);
			this.OCEANIA_Panel.SetActive(true);
			this.OCEANIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060040u);
			this.OCEANIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060041u);
			break;
		// Africa: fifteen buttons, eight under Item1 and seven under Item2. Case order in the
		// switch does not matter, because each case sets all six panels' active state itself.
		case E_COUNTRY_CODE.eCC_AFREECA:
			this.NA_Panel.SetActive(false);
			this.SA_Panel.SetActive(false);
			this.ASIA_Panel.SetActive(false);
			this.AFREECA_Panel.SetActive(true);
			this.EUROPE_Panel.SetActive(false);
			this.OCEANIA_Panel.SetActive(false);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_1").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060071u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_2").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060072u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_3").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060073u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_4").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060074u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_5").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060075u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_6").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060076u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_7").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060077u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_8").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060078u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_9").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060079u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_10").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060080u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_11").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060081u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_12").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060082u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_13").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060083u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_14").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060084u);
			this.AFREECA_Panel.transform.FindChild("grid").FindChild("Item2").FindChild("Btn_15").FindChild("Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1060085u);
			break;
		}
	}
}
