/*
 * Shows a large two-sided player card built from a fixed tree of child widgets. Awake looks up and
 * caches every widget by its child path. The DisplayPlayerCard overloads fill the front from
 * either an owned PlayerCard or a bare BPlayerCardBaseInfo, and the DisplayPlayerCardBack
 * overloads fill the stats side. The front display stores m_PlayerCard and m_PlayerCard_BaseInfo,
 * and the back display and ToggleTrun read them back, so a front display has to run first.
 * SetCardType switches the layout for special-edition and month cards, SetKindFront and
 * SetKindBack choose frame art and effects by card kind, and small helpers turn numbers into
 * sprite names.
 */
using UnityEngine;
using System.IO;

public class PlayerCardDisplay : MonoBehaviour
{
	
	/// <summary>
	/// Set to this component's own gameObject in Awake. Every widget lookup and every show/hide of
	/// the whole card goes through it.
	/// </summary>
	public GameObject m_RootObj = null;
	
	/// <summary>
	/// Widgets in the "Common" child. They stay visible on both faces, because only the "Front" and
	/// "Back" groups are toggled.
	/// </summary>
	GameObject m_CardCommonGroup = null;
	GameObject m_Enchant         = null;
	GameObject m_Position        = null;
	GameObject m_TeamLogo        = null;
	UILabel    m_SeExplaion      = null;
	UISprite   m_Overoll1        = null;
	UISprite   m_Overoll2        = null;
	
	/// <summary>
	/// Widgets under the "Front" child. They are shown only while m_bFront is true.
	/// </summary>
	GameObject m_CardFrontGroup = null;
	UISprite   m_KindColor      = null;
	UITexture  m_Photo          = null;
	/// <summary>
	/// F_Name is looked up under the root, not under Front or Common. Its visibility is set
	/// directly by SetCardType and SetKindBack, not by the face toggle.
	/// </summary>
	GameObject m_PlayerName     = null; 
	GameObject m_Player_SE_NameGroup = null;
	UILabel    m_Player_SE_Year = null;
	UILabel    m_Player_SE_FirstName    = null;
	UILabel    m_Player_SE_LastName = null;
	UISprite   m_MonthCardType      = null;
	UILabel    m_MonthCardYear      = null;

	/// <summary>
	/// Master markers on the front. m_MasterP is used for master LEGEND cards and m_Master for
	/// every other master card. Both start hidden in AttachUI.
	/// </summary>
	GameObject m_Master         = null;
	GameObject m_MasterP        = null;

	// BasicInfo
	UISprite   m_DefHand        = null;
	UISprite   m_AttackHand     = null;
	
	GameObject m_DefHandGroup = null;
	
	UISprite   m_MonthStatAVG  = null;
	
	/// <summary>
	/// Widgets under the "Back" child, shown only while m_bFront is false.
	/// </summary>
	GameObject m_CardBackGroup  = null;
	GameObject m_BackKindColor  = null;
	UISprite m_BackMaster       = null;
	
	GameObject m_BatterPosG     = null;
	GameObject m_PitcherPosG    = null;
	GameObject m_PitcherValueG  = null;
	GameObject m_PitcherPitchG  = null;
	UISprite   m_SpecialImage   = null;
	GameObject m_EffectPlatinum = null;
	GameObject m_EffectSigniture= null;
	GameObject m_EffectSePlatinum = null;
	GameObject m_EffectSeSigniture= null;
	/// <summary>
	/// Optional widget. AttachUI leaves it null when F_motionicon is missing, so every use is
	/// guarded by a null check.
	/// </summary>
	GameObject m_motionicon = null;
	
	/// <summary>
	/// Five slots per array, matching the five ability rows on the back. The loops in AttachUI and
	/// in the back displays all run 0..4 over these arrays.
	/// </summary>
	GameObject[] m_Ability      = new GameObject[5];
	GameObject[] m_AbilityTitle = new GameObject[5];
	
	/// <summary>
	/// Eight batter defence slots and eight pitch slots, filled from children numbered 1..8.
	/// m_MonthStat has five entries, one per ability row.
	/// </summary>
	GameObject[] m_BatterPosition  = new GameObject[8];
	UISprite[]   m_MonthStat       = new UISprite[5];
	
	GameObject[] m_PitcherPosition = new GameObject[5];
	GameObject[] m_PitcherPitch    = new GameObject[8];
	UILabel[]    m_PitcherPitchName   = new UILabel[8];
	UISprite[]   m_PitcherPitchValue  = new UISprite[8];
	
	/// <summary>
	/// Which face is current. SetTurn and ToggleTrun write it, and SetActive reapplies it after the
	/// card is re-enabled.
	/// </summary>
	private bool m_bFront = true;
	/// <summary>
	/// While true, ToggleTrun returns at once, so clicks cannot flip the card. SetTurn and the
	/// display methods can still change the face.
	/// </summary>
	private bool m_bTurnLock = false;
	/// <summary>
	/// Decides what SetPitcher shows in the pitcher area of the back. POSITION shows position
	/// grades and any other value shows the pitch list. It is stored by
	/// DisplayPlayerCard(PlayerCard, ...).
	/// </summary>
	PLAYERCARD_L_BACKTYPE m_eType = PLAYERCARD_L_BACKTYPE.POSITION;
	/// <summary>
	/// The owned card last shown on the front. It is reset to null when a bare base info is
	/// displayed, which sends ToggleTrun down the base-info branch.
	/// </summary>
	public PlayerCard m_PlayerCard = null;
	/// <summary>
	/// Base data for the card on display. Awake creates it empty. DisplayPlayerCard(PlayerCard)
	/// re-initializes it from the card ID, and the BPlayerCardBaseInfo overload replaces it with
	/// the caller's object.
	/// </summary>
	public BPlayerCardBaseInfo m_PlayerCard_BaseInfo = null;
	
	/// <summary>
	/// Calls UnityEngine.Object.Destroy on cached parts. For m_KindColor and m_Photo only the
	/// sprite or texture component is removed. The other four references are whole GameObjects and
	/// are destroyed together with their children.
	/// </summary>
	public void Destroy()
	{
		Destroy(m_KindColor);
		Destroy(m_Enchant);
		Destroy(m_Photo);
		Destroy(m_PlayerName);
		Destroy(m_Position);
		Destroy(m_TeamLogo);
	}
	
	/// <summary>
	/// When set, a click runs this delegate instead of flipping the card.
	/// </summary>
	public ClickDelegate clickdelegate = null;
	
	// Use this for initialization
	public void Awake()
	{
		// Widgets are found relative to this object, so AttachUI must run after this assignment.
		// The card then starts face up.
		m_RootObj = gameObject;
		m_PlayerCard_BaseInfo = new BPlayerCardBaseInfo();
		
		AttachUI();
		
		SetTurn(true);
	}
	
	private void AttachUI()
	{
		// Each lookup dereferences its result straight away, so a renamed or missing child throws
		// NullReferenceException here. F_motionicon is the only optional child.
		m_CardFrontGroup = m_RootObj.transform.Find("Front").gameObject;
		m_CardCommonGroup = m_RootObj.transform.Find("Common").gameObject;
		m_Enchant = m_CardCommonGroup.transform.Find("F_CurrentEnchant").gameObject;
		m_Position = m_CardCommonGroup.transform.Find("F_MainPosition").gameObject;
		m_TeamLogo = m_CardCommonGroup.transform.Find("F_TeamLogo").gameObject;
		m_MonthStatAVG = m_CardCommonGroup.transform.Find("MonthStateAVG").GetComponent<UISprite>();
		
		m_PlayerName = m_RootObj.transform.Find("F_Name").gameObject;
		
		m_SeExplaion = m_CardCommonGroup.transform.Find("C_SeExplain").GetComponent<UILabel>();
		m_Overoll1 = m_CardCommonGroup.transform.Find("overoll1").GetComponent<UISprite>();
		m_Overoll2 = m_CardCommonGroup.transform.Find("overoll2").GetComponent<UISprite>();
		
		m_Photo = m_CardFrontGroup.transform.Find("F_Photo").GetComponent<UITexture>();		
		m_Master = m_CardFrontGroup.transform.Find("F_Master").gameObject;
		m_MasterP = m_CardFrontGroup.transform.Find("F_MasterP").gameObject;
		// F_motionicon is looked up first and cached only when present, so prefabs without that
		// icon still load.
		Transform trSeFind = m_CardFrontGroup.transform.Find("F_motionicon");	
		if(trSeFind != null)
		{
			m_motionicon = m_CardFrontGroup.transform.Find("F_motionicon").gameObject;
		}
		m_KindColor = m_CardFrontGroup.transform.Find("F_KindCover").GetComponent<UISprite>();
		
		// Each effect group is a parent holding a platinum and a signature variant. The variants
		// are cached individually so SetKindFront can switch them one by one.
		trSeFind = m_CardFrontGroup.transform.Find("Eff_PlayerCard_Normal_L");
		m_EffectPlatinum = trSeFind .Find ("Eff_PlayerCard_Normal_Platinum_L").gameObject;
		m_EffectSigniture= trSeFind .Find ("Eff_PlayerCard_Normal_Signature_L").gameObject;
		
		trSeFind = m_CardFrontGroup.transform.Find("Eff_PlayerCard_SE_POM_L");
		m_EffectSePlatinum = trSeFind .Find ("Eff_PlayerCard_SE_POM_Platinum_L").gameObject;
		m_EffectSeSigniture= trSeFind .Find ("Eff_PlayerCard_SE_POM_Signature_L").gameObject;
		
		m_DefHandGroup = m_CardFrontGroup.transform.Find("F_DefHandGroup").gameObject;
		m_DefHand = m_DefHandGroup.transform.Find("F_DefHand").GetComponent<UISprite>();
		m_AttackHand = m_DefHandGroup.transform.Find("F_AttackHand").GetComponent<UISprite>();

		m_Player_SE_NameGroup = m_CardFrontGroup.transform.Find("F_Se_Group").gameObject;
		m_Player_SE_Year = m_Player_SE_NameGroup.transform.Find("F_year").GetComponent<UILabel>();
		m_Player_SE_FirstName = m_Player_SE_NameGroup.transform.Find("F_FirstName").GetComponent<UILabel>();
		m_Player_SE_LastName = m_Player_SE_NameGroup.transform.Find("F_LastName").GetComponent<UILabel>();
		m_SpecialImage = m_Player_SE_NameGroup.transform.Find("specialedition").GetComponent<UISprite>();
		
		m_MonthCardType = m_CardFrontGroup.transform.Find("F_MonthCardType").GetComponent<UISprite>();
		m_MonthCardYear = m_MonthCardType.transform.Find("F_year").GetComponent<UILabel>();
		
		m_CardBackGroup = m_RootObj.transform.Find("Back").gameObject;
		m_BackKindColor = m_CardBackGroup.transform.Find("B_KindColor").gameObject;
		
		// Child names are 1-based: index 0 reads B_Ability_Value1 and B_Ability_Title1, up to
		// index 4.
		for(int i = 0; i < 5; ++i)
		{
			m_Ability[i] = m_CardBackGroup.transform.Find("B_Ability_Value"+(i+1).ToString()).gameObject;
			m_AbilityTitle[i] = m_CardBackGroup.transform.Find("B_Ability_Title"+(i+1).ToString()).gameObject;
		}
		
		m_BackMaster = m_CardBackGroup.transform.Find("B_Master").GetComponent<UISprite>();
		
		m_BatterPosG = m_CardBackGroup.transform.Find("B_BatterPos").gameObject;
		
		for(int i = 0; i < 8; i++)
		{
			m_BatterPosition[i] = m_BatterPosG.transform.FindChild("B_Pos"+(i+1).ToString()).gameObject;
		}
		
		m_PitcherValueG = m_CardBackGroup.transform.Find("B_PitchValue").gameObject;
		m_PitcherPosG = m_PitcherValueG.transform.Find("B_PitcherPos").gameObject;
		m_PitcherPitchG = m_PitcherValueG.transform.Find("B_PitcherPitch").gameObject;
		// Each of the eight pitch rows has its own Title label and Value sprite. All three arrays
		// share the same 0..7 index, so row i of one array goes with row i of the others.
		for(int i = 0; i < 8; i++)
		{
			m_PitcherPitch[i] = m_PitcherPitchG.transform.Find("Pitch" + (i + 1).ToString()).gameObject;
			m_PitcherPitchName[i] = m_PitcherPitch[i].transform.Find("Title").GetComponent<UILabel>();
			m_PitcherPitchValue[i] = m_PitcherPitch[i].transform.Find("Value").GetComponent<UISprite>();
		}
		
		for(int i = 0; i < 5; ++i)
		{
			m_PitcherPosition[i] = m_PitcherPosG.transform.Find("P_Pos"+(i+1).ToString()).gameObject;
		}
		
		for(int i = 0; i < m_MonthStat.Length; ++i)
		{
			m_MonthStat[i] = m_CardBackGroup.transform.Find("B_MonthState" + (i+1).ToString()).GetComponent<UISprite>();
		}
		
		// Effects, the pitch list and master markers start hidden. The display methods turn on
		// only what the current card needs.
		m_EffectPlatinum.SetActive(false);
		m_EffectSigniture.SetActive(false);
		m_EffectSePlatinum .SetActive(false);
		m_EffectSeSigniture.SetActive(false);
		m_PitcherPitchG.SetActive(false);
		m_Master.SetActive(false);
		m_MasterP.SetActive(false);
	}
	
	/// <summary>
	/// Sets the face directly and shows exactly one of the Front and Back groups. The display
	/// methods call it, so they set the face themselves.
	/// </summary>
	public void SetTurn(bool bFront)
	{
		m_bFront = bFront;
		m_CardFrontGroup.SetActive(m_bFront);
		m_CardBackGroup.SetActive(!m_bFront);
	}
	
	/// <summary>
	/// Flips m_bFront, then redraws the new face with the matching display method, which also calls
	/// SetTurn. An owned card is preferred over bare base info. If both are null, only the flag
	/// changes until SetActive or SetTurn applies it.
	/// </summary>
	public void ToggleTrun()
	{
		if (m_bTurnLock)
			return;
		
		m_bFront = !m_bFront;
		
		if(m_PlayerCard != null)
		{
			// The front is redrawn with the stored m_eType, so the back keeps the same pitcher
			// view on later flips.
			if(m_bFront)
				DisplayPlayerCard(m_PlayerCard, m_eType);
			else
				DisplayPlayerCardBack(m_PlayerCard);
		}
		else if(m_PlayerCard_BaseInfo != null)
		{
			// Bare base info has no team to pass, so 0 is supplied.
			if(m_bFront)
				DisplayPlayerCard(m_PlayerCard_BaseInfo, 0);
			else
				DisplayPlayerCardBack(m_PlayerCard_BaseInfo);
		}
	}
	
	/// <summary>
	/// The click handler: a registered clickdelegate takes priority over the flip.
	/// </summary>
	public void OnClick()
	{
		if(clickdelegate != null)
			clickdelegate();
		else
			ToggleTrun();
	}
	
	/// <summary>
	/// Uses the legacy collider shortcut, so this object needs a Collider component. Disabling it
	/// stops clicks from reaching OnClick.
	/// </summary>
	public void SetCol(bool bCol)
	{
		collider.enabled = bCol;
	}
	
	public void SetTurnLock(bool bLock)
	{
		m_bTurnLock = bLock;
	}
	
	/// <summary>
	/// Reports only the root's own active flag, not whether a parent hides it.
	/// </summary>
	public bool IsActive()
	{
		return m_RootObj.activeSelf;
	}
	
	public void SetActive(bool bActive)
	{
		// When re-enabling, the Front and Back groups are set again from m_bFront, so the card
		// shows the face it last had.
		if(bActive)
		{
			m_RootObj.SetActive(true);
			m_CardFrontGroup.SetActive(m_bFront);
			m_CardBackGroup.SetActive(!m_bFront);
		}
		else
		{
			m_RootObj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Despite the parameter name, the world position is replaced outright, not offset.
	/// </summary>
	public void AdjustPos(Vector3 addPos)
	{
		m_RootObj.transform.position = addPos;
	}
	
	/// <summary>
	/// Needs DisplayPlayerCard(PlayerCard) to have run for the same card first. Kind, SE and month
	/// flags, stats and the master state are all read from m_PlayerCard_BaseInfo and m_PlayerCard.
	/// The argument itself supplies only the card ID and the current enchant.
	/// </summary>
	public void DisplayPlayerCardBack(PlayerCard cardinfo)
	{
		SetTurn(false);

		SetKindBack(m_PlayerCard_BaseInfo.GetKind(), m_PlayerCard_BaseInfo.IsSeCard(), m_PlayerCard_BaseInfo.IsMonthCard());
		
		int[] StatValue = null, AddValue = null;
        // A separate base info is built from the card ID just to pick the pitcher or batter
        // layout. SetPitcher and SetBatterDefPos then allocate both arrays and fill them.
        BPlayerCardBaseInfo tempBaseInfo = new BPlayerCardBaseInfo();
        tempBaseInfo.initialize(cardinfo.GetCardID());
        if(tempBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            SetPitcher(out StatValue, out AddValue);
        }
		else
		{
            SetBatterDefPos(out StatValue, out AddValue);
		}
		
		
		BGameCommonTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		int current = cardinfo.GetCurrentEnchant();
		int max = tbl.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind(),m_PlayerCard_BaseInfo.IsSeCard());	 
		// Only a master LEGEND card gets the "perfect" back badge. Every other card shows current
		// out of max.
		if(m_PlayerCard_BaseInfo.GetKind() == (uint)PLAYERCARD_KIND.LEGEND && m_PlayerCard.IsMasterCard())
		{
			SetEncantImage(current, max, true);
		}
		else
		{
			SetEncantImage(current, max, false);
		}
		
		// Shows base plus bonus, capped at 100: for example, a stat of 95 with a bonus of 8 shows
		// "100" and 60 with 5 shows "65".
		for(int i = 0; i < 5; ++i)
		{
			m_Ability[i].GetComponent<UILabel>().text = Mathf.Min(StatValue[i] + AddValue[i], 100).ToString();
		}
	}
	
	/// <summary>
	/// Fills the front from an owned card and stores it together with eType for later flips. If the
	/// base info cannot be initialized from the card ID, it returns before changing any widget, but
	/// m_PlayerCard and m_eType have already been replaced.
	/// </summary>
	public void DisplayPlayerCard(PlayerCard cardinfo, PLAYERCARD_L_BACKTYPE eType = PLAYERCARD_L_BACKTYPE.POSITION)
	{
		m_eType = eType;
		
		m_PlayerCard = cardinfo;
		
		// Base info must be loaded before SetCardType, because that method reads SpecialCardString
		// from it.
		if(!m_PlayerCard_BaseInfo.initialize(cardinfo.GetCardID()))
			return;
		BPlayerPartsTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts parts = null ; 
		// A missing parts entry is only logged. parts is then checked for null, so the motion icon
		// is hidden and the rest of the card still draws.
		if(!tbl.FindFromTBL(m_PlayerCard_BaseInfo.GetPartsID(),out parts))
		{
			Debug.LogError(" BPlayerPartsTBL, NO UID : "+m_PlayerCard_BaseInfo.GetPartsID());
		}
		// The motion icon is shown only when the parts entry names a motion file longer than one
		// character.
		if(parts != null && parts.m_MotionFileNmae.Length>1)
		{
			if(m_motionicon != null)
				m_motionicon.SetActive(true);
		}
		else
		{
			if(m_motionicon != null)	
				m_motionicon.SetActive(false);
		}
		
		SetTurn(true);
		
		SetCardType(m_PlayerCard_BaseInfo.IsSeCard(),m_PlayerCard_BaseInfo.IsMonthCard());
		// The name label reads a backtick, the last two digits of the year, two spaces and the
		// name: year 1234 with name X gives "`34  X". A year with fewer than two digits makes
		// Substring throw.
		m_PlayerName.GetComponent<UILabel>().text = "`" + m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2) + "  " + m_PlayerCard_BaseInfo.GetName();
		m_Player_SE_FirstName.text = m_PlayerCard_BaseInfo.GetFirstName().ToUpper();
		m_Player_SE_LastName.text = m_PlayerCard_BaseInfo.GetLastName().ToUpper();
		// LEGEND master cards use the alternate marker m_MasterP. Other master cards use m_Master,
		// and non-master cards hide both.
		if(m_PlayerCard.IsMasterCard())
		{
			if(m_PlayerCard.GetKind() == PLAYERCARD_KIND.LEGEND)
			{
				m_MasterP.SetActive(true);
				m_Master.SetActive(false);
			}
			else
			{
				m_Master.SetActive(true);
				m_MasterP.SetActive(false);				
			}
		}
		else
		{
			m_Master.SetActive(false);
			m_MasterP.SetActive(false);
		}
		SetKindFront(m_PlayerCard_BaseInfo.GetKind(),m_PlayerCard_BaseInfo.IsSeCard(),m_PlayerCard_BaseInfo.IsMonthCard());
		
		// The front enchant number is the current enchant plus the accrued enchant, for example 2
		// + 3 shows "5".
		int Encant= cardinfo.GetCurrentEnchant() +cardinfo.GetAccrueEnchant();
		m_Enchant.GetComponent<UILabel>().text = Encant.ToString() ;
		
		string strFileFullPath = string.Format("Texture/PlayerPhoto/{0}",m_PlayerCard_BaseInfo.GetPhotoFileName());
		bool isPooling = false;
		// Photos go through the player cache only when the game manager is an HDLSceneManager.
		// Otherwise they are loaded from the asset bundle each time. Both routes use the same key,
		// "AssetBundle_Texture_PlayerPhoto_" plus the photo file name.
		MonoBehaviourExtend gm = GlobalData.GetGameManager();
		if(gm != null)
		{
			if(gm.GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
			{
				HDLSceneManager trainingmgr = gm as HDLSceneManager;
				if(trainingmgr != null)
				{
					isPooling = true;
				}
			}
		}

		Texture2D tex2D = null;
		if(isPooling)
		{
			string poolingKey = "AssetBundle_Texture_PlayerPhoto_" + Path.GetFileName(strFileFullPath);
			tex2D = GlobalData.GetPlayerCacheManager().GetObj_Texture(poolingKey, strFileFullPath)as Texture2D;
		}
		else
		{
			tex2D = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_" + Path.GetFileName(strFileFullPath),strFileFullPath) as Texture2D;
		}
		// When the photo does not load, a generic picture is used: CARD_L2 for SE and month cards,
		// CARD_L for the rest, fetched the same way, cached or not. If that also fails, the
		// texture is set to null.
		if(tex2D == null)
		{
			Debug.LogWarning("Player Photo Not Exist : " + m_PlayerCard_BaseInfo.GetSmallPhotoFileName());
			
			if(m_PlayerCard_BaseInfo.IsSeCard() || m_PlayerCard_BaseInfo.IsMonthCard() )
			{
				if(isPooling)
				{
					tex2D = GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_Texture_PlayerPhoto_CARD_L2", "Texture/PlayerPhoto/CARD_L2") as Texture2D;
				}
				else
				{
					tex2D = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_CARD_L2","Texture/PlayerPhoto/CARD_L2") as Texture2D;
				}
			}
			else
			{
				if(isPooling)
				{
					tex2D = GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_Texture_PlayerPhoto_CARD_L", "Texture/PlayerPhoto/CARD_L") as Texture2D;
				}
				else
				{
					tex2D = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_CARD_L","Texture/PlayerPhoto/CARD_L") as Texture2D;
				}
			}
			
		}
		m_Photo.mainTexture = tex2D;

		// Pitchers show their sub position and everyone else shows their main position, each
		// turned into a short label by Utility.
		if(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			m_Position.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
		}
		else
		{
			m_Position.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());
		}
		
		// Attack-hand icon: S for the LTBH and RTBH values, L for RTLH and LTLH, and R for every
		// other value.
		if (m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTBH)
		{
			m_AttackHand.spriteName = "Bigcard_icon_F_handstat_S";
		}
		else if (m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTLH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTLH)
		{
			m_AttackHand.spriteName = "Bigcard_icon_F_handstat_L";
		}
		else
		{
			m_AttackHand.spriteName = "Bigcard_icon_F_handstat_R";
		}
		
		// Defence-hand icon: L for LTLH, LTRH and LTBH, and R for everything else.
		if (m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTLH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTRH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH)
		{
			m_DefHand.spriteName = "Bigcard_icon_F_handstat_L";
		}
		else
		{
			m_DefHand.spriteName = "Bigcard_icon_F_handstat_R";
		}
		
		m_TeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon((byte)m_PlayerCard_BaseInfo.GetTeamNo(), TEAM_ICON.SIZE_67x67);
		// The pitcher flag chooses which monthly average and which overall the base info returns:
		// false for pitchers, true for everyone else. A wound overrides the trend arrow.
		CheckMonthStateF(m_MonthStatAVG, m_PlayerCard_BaseInfo.GetMonthStatAVG(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true), m_PlayerCard_BaseInfo.IsWound());		
		
		SetOverall(m_PlayerCard_BaseInfo.GetOveroll(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true), m_PlayerCard_BaseInfo.IsSeCard(), m_PlayerCard_BaseInfo.IsMonthCard());
	}
	
	/// <summary>
	/// Fills the front from bare base info without an owned card. It adopts baseInfo as shared
	/// state and clears m_PlayerCard, so later flips use
	/// DisplayPlayerCardBack(BPlayerCardBaseInfo). The enchant shows "0" and both master markers
	/// end up hidden.
	/// </summary>
	public void DisplayPlayerCard(BPlayerCardBaseInfo baseInfo, byte teamID)
	{
		m_PlayerCard = null;
		m_PlayerCard_BaseInfo = baseInfo;
		
		BPlayerPartsTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
		BPlayerParts parts = null ; 
		if(!tbl.FindFromTBL(m_PlayerCard_BaseInfo.GetPartsID(),out parts))
		{
			Debug.LogError(" BPlayerPartsTBL, NO UID : "+m_PlayerCard_BaseInfo.GetPartsID());
		}
		if(parts != null && parts.m_MotionFileNmae.Length>1)
		{
			if(m_motionicon != null)
				m_motionicon.SetActive(true);
		}
		else
		{
			if(m_motionicon != null)	
				m_motionicon.SetActive(false);
		}
		// Same front-filling order as the PlayerCard overload, minus the master state and with no
		// enchant total to add.
		SetTurn(true);
		
		SetCardType(m_PlayerCard_BaseInfo.IsSeCard(),m_PlayerCard_BaseInfo.IsMonthCard());
		m_PlayerName.GetComponent<UILabel>().text = "`"+ m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2) + "  " + m_PlayerCard_BaseInfo.GetName();
		m_Player_SE_FirstName.text = m_PlayerCard_BaseInfo.GetFirstName().ToUpper();
		m_Player_SE_LastName.text = m_PlayerCard_BaseInfo.GetLastName().ToUpper();
		SetKindFront(m_PlayerCard_BaseInfo.GetKind(), m_PlayerCard_BaseInfo.IsSeCard(), m_PlayerCard_BaseInfo.IsMonthCard());
		m_Enchant.GetComponent<UILabel>().text = "0";
		
		if (m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTBH)
		{
			m_AttackHand.spriteName = "Bigcard_icon_F_handstat_S";
		}
		else if (m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTLH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTLH)
		{
			m_AttackHand.spriteName = "Bigcard_icon_F_handstat_L";
		}
		else
		{
			m_AttackHand.spriteName = "Bigcard_icon_F_handstat_R";
		}
		
		if (m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTLH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTRH || m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH)
		{
			m_DefHand.spriteName = "Bigcard_icon_F_handstat_L";
		}
		else
		{
			m_DefHand.spriteName = "Bigcard_icon_F_handstat_R";
		}
		
		
		bool isPooling = false;
		MonoBehaviourExtend gm = GlobalData.GetGameManager();
		if(gm != null)
		{
			if(gm.GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
			{
				HDLSceneManager trainingmgr = gm as HDLSceneManager;
				if(trainingmgr != null)
				{
					isPooling = true;
				}
			}
		}
		
		string strFileFullPath = string.Format("Texture/PlayerPhoto/{0}",m_PlayerCard_BaseInfo.GetPhotoFileName());
		Texture2D tex2D = null;
		if(isPooling)
		{
			string poolingKey = "AssetBundle_Texture_PlayerPhoto_" + Path.GetFileName(strFileFullPath);
			tex2D = GlobalData.GetPlayerCacheManager().GetObj_Texture(poolingKey, strFileFullPath)as Texture2D;
		}
		else
		{
			tex2D = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_" + Path.GetFileName(strFileFullPath),strFileFullPath) as Texture2D;
		}
		if(tex2D == null)
		{
			Debug.LogWarning("Player Photo Not Exist : " + m_PlayerCard_BaseInfo.GetSmallPhotoFileName());
			
			if(m_PlayerCard_BaseInfo.IsSeCard() || m_PlayerCard_BaseInfo.IsMonthCard() )
			{
				if(isPooling)
				{
					tex2D = GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_Texture_PlayerPhoto_CARD_L2", "Texture/PlayerPhoto/CARD_L2") as Texture2D;
				}
				else
				{
					tex2D = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_CARD_L2","Texture/PlayerPhoto/CARD_L2") as Texture2D;
				}
			}
			else
			{
				if(isPooling)
				{
					tex2D = GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_Texture_PlayerPhoto_CARD_L", "Texture/PlayerPhoto/CARD_L") as Texture2D;
				}
				else
				{
					tex2D = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_CARD_L","Texture/PlayerPhoto/CARD_L") as Texture2D;
				}
			}
			
		}
		m_Photo.mainTexture = tex2D;
		if(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			m_Position.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
		}
		else
		{
			m_Position.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());
		}
		
		m_TeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon((byte)m_PlayerCard_BaseInfo.GetTeamNo(), TEAM_ICON.SIZE_67x67);
		CheckMonthStateF(m_MonthStatAVG, m_PlayerCard_BaseInfo.GetMonthStatAVG(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true), m_PlayerCard_BaseInfo.IsWound());		
		
		SetOverall(m_PlayerCard_BaseInfo.GetOveroll(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true), m_PlayerCard_BaseInfo.IsSeCard(), m_PlayerCard_BaseInfo.IsMonthCard());
		
		// Master markers are hidden last, because base info alone carries no master flag.
		m_Master.SetActive(false);
		m_MasterP.SetActive(false);
	}
	
	/// <summary>
	/// Back face for bare base info. There are no bonuses, so AddValue stays all zeros and each
	/// ability shows its base value capped at 100. ToggleTrun passes m_PlayerCard_BaseInfo itself,
	/// so baseInfo and the field are the same object there.
	/// </summary>
	public void DisplayPlayerCardBack(BPlayerCardBaseInfo baseInfo)
	{
		SetTurn(false);
		
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		int[] StatValue = new int[5];
		int[] AddValue = new int[5];
		
		SetKindBack(baseInfo.GetKind(), m_PlayerCard_BaseInfo.IsSeCard(),m_PlayerCard_BaseInfo.IsMonthCard());
		
		// The pitcher branch always shows position grades, never the pitch list, because there is
		// no owned card to give pitch values.
		if(baseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			m_BatterPosG.SetActive(false);
			m_PitcherValueG.SetActive(true);
			m_PitcherPosG.SetActive(true);
			m_PitcherPitchG.SetActive(false);
			
			// Ability titles come from five consecutive string IDs: 220008..220012 for pitchers
			// here, 220003..220007 for batters below.
			for(uint i = 0; i < 5; ++i)
			{
				m_AbilityTitle[i].GetComponent<UILabel>().text = tbl.GetString(220008 + i);
			}
			
			StatValue[0] = (int)m_PlayerCard_BaseInfo.GetPitcherControl();
			StatValue[1] = (int)m_PlayerCard_BaseInfo.GetPitcherSpeed();
			StatValue[2] = m_PlayerCard_BaseInfo.GetCommonStrength();
			StatValue[3] = m_PlayerCard_BaseInfo.GetCommonRecovery();
			StatValue[4] = m_PlayerCard_BaseInfo.GetCommonSpirits();
			
			CheckMonthState(m_MonthStat[0], m_PlayerCard_BaseInfo.GetPitcherControlMonth());
			CheckMonthState(m_MonthStat[1], m_PlayerCard_BaseInfo.GetPitcherSpeedMonth());
			CheckMonthState(m_MonthStat[2], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_STRENGTH));
			CheckMonthState(m_MonthStat[3], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_RECOVERY));
			CheckMonthState(m_MonthStat[4], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_SPRITS));
			
			// Position grades are read for BPLAYER_SUB_POSITION values 10 through 14, one per
			// m_PitcherPosition slot.
			for(int i = 0; i < 5; ++i)
			{
				m_PitcherPosition[i].GetComponent<UISprite>().spriteName
					= IconConverter.GetPitcherPositionValue((int)m_PlayerCard_BaseInfo.GetPitcherPositionStat((BPLAYER_SUB_POSITION)(10+i)));
			}
		}
		else
		{
			m_BatterPosG.SetActive(true);
			m_PitcherValueG.SetActive(false);
			
			for(uint i = 0; i < 5; ++i)
			{
				m_AbilityTitle[i].GetComponent<UILabel>().text = tbl.GetString(220003 + i);
			}
			
			StatValue[0] = m_PlayerCard_BaseInfo.GetBatterContactL();
			StatValue[1] = m_PlayerCard_BaseInfo.GetBatterContactR();
			StatValue[2] = m_PlayerCard_BaseInfo.GetBatterPower();
			StatValue[3] = m_PlayerCard_BaseInfo.GetCommonSpeed();
			StatValue[4] = m_PlayerCard_BaseInfo.GetCommonThrow();
			
			
			CheckMonthState(m_MonthStat[0], m_PlayerCard_BaseInfo.GetBatterMonth(BPLAYER_STATBATTER.eBPSB_VSL_CONTACT));
			CheckMonthState(m_MonthStat[1], m_PlayerCard_BaseInfo.GetBatterMonth(BPLAYER_STATBATTER.eBPSB_VSR_CONTACT));
			CheckMonthState(m_MonthStat[2], m_PlayerCard_BaseInfo.GetBatterMonth(BPLAYER_STATBATTER.eBPSB_BATTER_POWER));
			CheckMonthState(m_MonthStat[3], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_SPEED));
			CheckMonthState(m_MonthStat[4], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_THROW));
			
			// Each of the eight defence slots shows defence scaled by that position's percentage.
			// With fStat 73.5 and a position value of 50, 73.5*50/100 = 36.75, shown as "36".
			// Results of 0 or less leave the label blank.
			for(int i = 0; i < 8; ++i)
			{
				// The same defence figure is recomputed on every pass, because its inputs do not
				// depend on i.
				float fStat = GameRule.CalcStat(m_PlayerCard_BaseInfo.GetCommonDefence(), 0, 0, 2);
				int v = (int)(fStat * m_PlayerCard_BaseInfo.GetBatterPosValue(i) / 100);
				if(v <= 0)
				{
					m_BatterPosition[i].GetComponent<UILabel>().text = string.Empty;
				}
				else
				{
					m_BatterPosition[i].GetComponent<UILabel>().text = v.ToString();
				}
			}
		}
		
		BGameCommonTBL tbl1 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		int max = tbl1.GetMaxInchant(m_PlayerCard_BaseInfo.GetKind(),m_PlayerCard_BaseInfo.IsSeCard());
		// current 0 makes SetEncantImage hide the back badge.
		SetEncantImage(0, max, false);
		
		for(int i = 0; i < 5; ++i)
		{
			m_Ability[i].GetComponent<UILabel>().text = Mathf.Min(StatValue[i] + AddValue[i], 100).ToString();
		}
	}
	
	/// <summary>
	/// Switches the back to the pitcher layout, fills the base stats and the bonuses from
	/// m_PlayerCard (which must be set), and sets the five monthly arrows. It then fills either the
	/// position grades or the pitch list, depending on m_eType. Both arrays are created here and
	/// returned through the out parameters.
	/// </summary>
	private void SetPitcher(out int[] StatValue, out int[] AddValue)
	{
		StatValue = new int[5];
		AddValue = new int[5];
		
		m_BatterPosG.SetActive(false);
		m_PitcherValueG.SetActive(true);

		for(uint i = 0; i < 5; ++i)
		{
			m_AbilityTitle[i].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220008+i);
		}
		
		StatValue[0] = (int)m_PlayerCard_BaseInfo.GetPitcherControl();
		StatValue[1] = (int)m_PlayerCard_BaseInfo.GetPitcherSpeed();
		StatValue[2] = m_PlayerCard_BaseInfo.GetCommonStrength();
		StatValue[3] = m_PlayerCard_BaseInfo.GetCommonRecovery();
		StatValue[4] = m_PlayerCard_BaseInfo.GetCommonSpirits();
		
		// Bonuses are read in the same order as StatValue, so each index pairs a stat with its own
		// bonus.
		AddValue[0] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
		AddValue[1] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
		AddValue[2] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
		AddValue[3] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
		AddValue[4] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS);
		
		CheckMonthState(m_MonthStat[0], m_PlayerCard_BaseInfo.GetPitcherControlMonth());
		CheckMonthState(m_MonthStat[1], m_PlayerCard_BaseInfo.GetPitcherSpeedMonth());
		CheckMonthState(m_MonthStat[2], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_STRENGTH));
		CheckMonthState(m_MonthStat[3], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_RECOVERY));
		CheckMonthState(m_MonthStat[4], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_SPRITS));
		
		if(m_eType == PLAYERCARD_L_BACKTYPE.POSITION)
		{
			m_PitcherPosG.SetActive(true);
			m_PitcherPitchG.SetActive(false);
			
			for(int i = 0; i < 5; ++i)
			{
				m_PitcherPosition[i].GetComponent<UISprite>().spriteName 
					= IconConverter.GetPitcherPositionValue((int)m_PlayerCard_BaseInfo.GetPitcherPositionStat((BPLAYER_SUB_POSITION)(10+i)));
			}
		}
		else
		{
			m_PitcherPosG.SetActive(false);
			m_PitcherPitchG.SetActive(true);
			
			// The loop walks the BPLAYER_PITCH values and stops when the int value reaches 8. That
			// int value is also the index into the eight-slot pitch arrays.
			for(BPLAYER_PITCH i = BPLAYER_PITCH.eBP_PITCH1; (int)i < 8; ++i)
			{
				int val = m_PlayerCard.GetPitcherPitchValue(i);
				// Only pitches valued 40 or more are listed. For example, 55 shows its name and a
				// grade sprite, while 39 hides that row.
				if(val >= 40)
				{
					m_PitcherPitch[(int)i].SetActive(true);
					m_PitcherPitchName[(int)i].text = m_PlayerCard_BaseInfo.GetPitcherPitchName(i);
					m_PitcherPitchValue[(int)i].spriteName = IconConverter.GetPitchValue(val);
				}
				else
				{
					m_PitcherPitch[(int)i].SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Batter counterpart of SetPitcher. It shows the defence position group, fills stats and
	/// bonuses from base info and m_PlayerCard, and fills the eight position values. The percentage
	/// here comes from the owned card, whereas the base-info back reads it from base info.
	/// </summary>
	private void SetBatterDefPos(out int[] StatValue, out int[] AddValue)
	{
		StatValue = new int[5];
		AddValue = new int[5];
		
		m_BatterPosG.SetActive(true);
		m_PitcherValueG.SetActive(false);
		
		for(uint i = 0; i < 5; ++i)
		{
			m_AbilityTitle[i].GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220003+i);
		}
		
		StatValue[0] = m_PlayerCard_BaseInfo.GetBatterContactL();
		StatValue[1] = m_PlayerCard_BaseInfo.GetBatterContactR();
		StatValue[2] = m_PlayerCard_BaseInfo.GetBatterPower();
		StatValue[3] = m_PlayerCard_BaseInfo.GetCommonSpeed();
		StatValue[4] = m_PlayerCard_BaseInfo.GetCommonThrow();
		
		AddValue[0] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
		AddValue[1] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
		AddValue[2] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
		AddValue[3] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
		AddValue[4] = m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_THROW);
		
		
		CheckMonthState(m_MonthStat[0], m_PlayerCard_BaseInfo.GetBatterMonth(BPLAYER_STATBATTER.eBPSB_VSL_CONTACT));
		CheckMonthState(m_MonthStat[1], m_PlayerCard_BaseInfo.GetBatterMonth(BPLAYER_STATBATTER.eBPSB_VSR_CONTACT));
		CheckMonthState(m_MonthStat[2], m_PlayerCard_BaseInfo.GetBatterMonth(BPLAYER_STATBATTER.eBPSB_BATTER_POWER));
		CheckMonthState(m_MonthStat[3], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_SPEED));
		CheckMonthState(m_MonthStat[4], m_PlayerCard_BaseInfo.GetCommonMonth(BPLAYER_STATCOMMON.eBPS_THROW));
		
		for(int i = 0; i < 8; ++i)
		{
			float fStat = GameRule.CalcStat(m_PlayerCard_BaseInfo.GetCommonDefence(), 0, 0, 2);
			int v = (int)(fStat * m_PlayerCard.GetBatterPosValue(i) / 100);
			if(v <= 0)
			{
				m_BatterPosition[i].GetComponent<UILabel>().text = string.Empty;
			}
			else
			{
				m_BatterPosition[i].GetComponent<UILabel>().text = v.ToString();
			}
		}
	}
	
	/// <summary>
	/// Chooses the back frame from the card kind, with an SE variant for SE and month cards. BASIC
	/// uses the bronze frame whatever the flags. Kind values not listed leave the sprite unchanged.
	/// </summary>
	private void SetKindBack(uint value, bool bSE, bool bMonth)
	{
		// For SE and month cards on the back, the name label is shown and the team logo goes back
		// to the smaller normal layout. SetCardType moves them again on the next front display.
		if(bSE || bMonth)
		{
			m_PlayerName.SetActive(true);
			m_TeamLogo.transform.localScale = new Vector3(0.7f, 0.7f, 1);
			m_TeamLogo.transform.localPosition = new Vector3(-63, -65, 1);
		}
		
		switch((PLAYERCARD_KIND)value)
		{
		case PLAYERCARD_KIND.BASIC:
		case PLAYERCARD_KIND.TEST_BASIC:
			m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_normal_B_bronze";
			break;
		case PLAYERCARD_KIND.REGULAR:
		case PLAYERCARD_KIND.TEST_REGULAR:
			if(bSE || bMonth)
			{
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_se_B_silver";
			}
			else
			{
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_normal_B_silver";
			}
			break;
		case PLAYERCARD_KIND.STAR:
		case PLAYERCARD_KIND.TEST_STAR:
			if(bSE || bMonth)
			{						
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_se_B_gold";
			}
			else
			{
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_normal_B_gold";
			}
			break;
		case PLAYERCARD_KIND.GOLDEN:
		case PLAYERCARD_KIND.TEST_GOLDEN:
			if(bSE || bMonth)
			{
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_se_B_platinum";
			}
			else
			{
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_normal_B_platinum";
			}
			break;
		case PLAYERCARD_KIND.LEGEND:
		case PLAYERCARD_KIND.TEST_LEGEND:
			if(bSE || bMonth)
			{
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_se_B_signature";
			}
			else
			{
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_normal_B_signature";
			}
			break;
		// CAREERHIGH reuses the signature frames.
		case PLAYERCARD_KIND.CAREERHIGH:
		case PLAYERCARD_KIND.TEST_CAREERHIGH:
			if(bSE || bMonth)
			{
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_se_B_signature";
			}
			else
			{
				m_BackKindColor.GetComponent<UISprite>().spriteName = "Bigcard_normal_B_signature";
			}
			break;
		}
	}
	
	/// <summary>
	/// Chooses the back badge. The master flag wins, then a current of 0 hides the badge, and
	/// otherwise the sprite name is built from the counts: current 2 of max 5 gives
	/// "LevelUp_5level_2of5".
	/// </summary>
	private void SetEncantImage(int current, int max, bool bSignitureMaster)
	{
		if(bSignitureMaster)
		{
			m_BackMaster.spriteName = "LevelUp_5level_perfect";
			m_BackMaster.gameObject.SetActive(true);
		}
		else if(current == 0)
		{
			m_BackMaster.spriteName = string.Empty;
			m_BackMaster.gameObject.SetActive(false);
		}
		else
		{
			m_BackMaster.spriteName = "LevelUp_" + max.ToString() + "level_" + current.ToString() + "of" + max.ToString();
			m_BackMaster.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Switches the front between the SE/month layout and the normal one by moving, rescaling and
	/// showing or hiding widgets. Every widget it touches is set in both branches, so switching
	/// kinds of card does not leave stale layout.
	/// </summary>
	private void SetCardType(bool bSE, bool bMonth)
	{
		if(bSE || bMonth)
		{
			// Draw order swaps: SE and month cards draw the kind cover (10) under the photo (12),
			// while normal cards draw the photo (10) under the cover (11).
			m_KindColor.depth = 10;
			m_Photo.depth = 12;
			
			m_MonthStatAVG.gameObject.SetActive(false);
			
			m_Enchant.transform.localPosition = new Vector3(74, 74, 0);
			m_Position.transform.localPosition = new Vector3(74, 53, 0);
			
			m_DefHandGroup.transform.localPosition = new Vector3(12, -102, 0);
			
			m_TeamLogo.transform.localScale = new Vector3(1, 1, 1);
			
			m_TeamLogo.transform.localPosition = new Vector3(-53, -46, 1);
			m_PlayerName.SetActive(false);
			m_Player_SE_NameGroup.SetActive(true);
			
			m_Master.transform.localPosition = new Vector3(56.6f, -38.4f, 0);
			m_MasterP.transform.localPosition = new Vector3(56.6f, -38.4f, 0);
			
			m_SeExplaion.gameObject.SetActive(true);
			// Reads the special text from m_PlayerCard_BaseInfo, so this method must run only
			// after the base info has been loaded.
			m_SeExplaion.text = m_PlayerCard_BaseInfo.SpecialCardString();
			
			if (m_motionicon != null)
			{
				m_motionicon.transform.localPosition = new Vector3(-58, -96, 1);
			}
			
			// Monthly arrows are hidden for SE and month cards and shown for normal ones.
			for(int i =0 ; i<m_MonthStat.Length ;i++ )
			{
				m_MonthStat[i].gameObject.SetActive(false);
			}
			
			if(bMonth)
			{
				m_MonthCardType.gameObject.SetActive(true);
				m_Player_SE_Year.gameObject.SetActive(false);
				// The month card year reads month, backtick and two-digit year: month 7 with year
				// 1234 gives "7`34".
				m_MonthCardYear.text =m_PlayerCard_BaseInfo.GetMonth()+"`"+m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2);
			
				// Month card type 1 and type 2 each get their own badge and tint. Any other value
				// falls through to the third badge, and the explanation text takes the same
				// colour.
				if(m_PlayerCard_BaseInfo.GetMonthCardType() ==1)
				{	m_MonthCardType.spriteName = "Bigcard_se_POM_player";
					m_MonthCardYear.color = new Color(0.53f,0.95f,0.57f);
					m_SeExplaion.color = new Color(0.53f,0.95f,0.57f);
				}
				else if(m_PlayerCard_BaseInfo.GetMonthCardType() ==2)
				{
					m_MonthCardType.spriteName = "Bigcard_se_POM_batter";
					m_MonthCardYear.color = new Color(0.84f,0.36f,0.30f);
					m_SeExplaion.color = new Color(0.84f,0.36f,0.30f);
				}
				else
				{
					m_MonthCardType.spriteName = "Bigcard_se_POM_pitcher";
					m_MonthCardYear.color = new Color(0.39f,0.69f,0.87f);
					m_SeExplaion.color = new Color(0.39f,0.69f,0.87f);
				}
			}
			else
			{
				// Plain SE cards show only the two-digit year, with white explanation text and no
				// month badge.
				m_Player_SE_Year.text = "`" + m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2);
				m_SeExplaion.color = Color.white;
				
				m_MonthCardType.gameObject.SetActive(false);
				m_Player_SE_Year.gameObject.SetActive(true);
			}
		}
		else
		{
			for(int i =0 ; i<m_MonthStat.Length ;i++ )
			{
				m_MonthStat[i].gameObject.SetActive(true);
			}
			m_KindColor.depth = 11;
			m_Photo.depth = 10;
			
			m_MonthStatAVG.gameObject.SetActive(true);
			
			m_Enchant.transform.localPosition = new Vector3(73.3f, -41.9f, 0);
			m_Position.transform.localPosition = new Vector3(72.82f, -62.1f, 0);
			
			m_DefHandGroup.transform.localPosition = new Vector3(12, -79, 0);
			
			m_Master.transform.localPosition = new Vector3(57,-53, 0);
			m_MasterP.transform.localPosition = new Vector3(57,-53, 0);
			
			m_TeamLogo.transform.localPosition = new Vector3(-63, -65, 1);
			m_TeamLogo.transform.localScale = new Vector3(0.7f, 0.7f, 1);
			if (m_motionicon != null)
			{
				m_motionicon.transform.localPosition = new Vector3(57, -54, 1);
			}
			
			m_PlayerName.SetActive(true);
			m_Player_SE_NameGroup.SetActive(false);
			
			m_SeExplaion.gameObject.SetActive(false);
			m_MonthCardType.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Sets the front frame, the SE icon and the glow effect from the card kind. All four effects
	/// are switched off first, so at most one stays on after switching cards. BASIC and CAREERHIGH
	/// do not assign m_SpecialImage, so it keeps its last sprite, and they turn on no effect.
	/// </summary>
	private void SetKindFront(uint value, bool bSE, bool bMonth)
	{	
		m_EffectPlatinum.SetActive(false);
		m_EffectSigniture.SetActive(false);
		m_EffectSePlatinum .SetActive(false);
		m_EffectSeSigniture.SetActive(false);
		
		if(bSE || bMonth)
		{
			// SE and month photos sit slightly lower: y is -4.7 instead of -4.04.
			m_Photo.transform.localPosition = new Vector3(-5.42f, -4.7f, 0);
		}
		else
		{
			m_Photo.transform.localPosition = new Vector3(-5.42f, -4.04f, 0);
		}

		
		switch((PLAYERCARD_KIND)value)
		{
		case PLAYERCARD_KIND.BASIC:
		case PLAYERCARD_KIND.TEST_BASIC:
			m_KindColor.spriteName = "Bigcard_normal_F_bronze";
			break;
		case PLAYERCARD_KIND.REGULAR:
		case PLAYERCARD_KIND.TEST_REGULAR:
			if(bSE || bMonth)
			{
				m_KindColor.spriteName = "Bigcard_se_F_silver";
				m_SpecialImage.spriteName = "SE_icon_big_silver";
			}
			else
			{
				m_KindColor.spriteName = "Bigcard_normal_F_silver";
			}
			break;
		case PLAYERCARD_KIND.STAR:
		case PLAYERCARD_KIND.TEST_STAR:
			if(bSE || bMonth)
			{						
				m_KindColor.spriteName = "Bigcard_se_F_gold";
				m_SpecialImage.spriteName = "SE_icon_big_gold";
			}
			else
			{
				m_KindColor.spriteName = "Bigcard_normal_F_gold";
			}
			break;
		// GOLDEN cards get the platinum glow and LEGEND cards the signature glow, each in an SE or
		// normal variant.
		case PLAYERCARD_KIND.GOLDEN:
		case PLAYERCARD_KIND.TEST_GOLDEN:
			if(bSE || bMonth)
			{
				m_KindColor.spriteName = "Bigcard_se_F_platinum";
				m_SpecialImage.spriteName = "SE_icon_big_platinum";
				m_EffectSePlatinum.SetActive(true);
			}
			else
			{
				m_KindColor.spriteName = "Bigcard_normal_F_platinum";
				m_EffectPlatinum.SetActive(true);
			}
			
			break;
		case PLAYERCARD_KIND.LEGEND:
		case PLAYERCARD_KIND.TEST_LEGEND:
			if(bSE || bMonth)
			{
				m_KindColor.spriteName = "Bigcard_se_F_signature";
				m_SpecialImage.spriteName = "SE_icon_big_signature";
				m_EffectSeSigniture.SetActive(true);
			}
			else
			{
				m_KindColor.spriteName = "Bigcard_normal_F_signature";
				m_EffectSigniture.SetActive(true);
			}
			break;
		case PLAYERCARD_KIND.CAREERHIGH:
		case PLAYERCARD_KIND.TEST_CAREERHIGH:
			if(bSE || bMonth)
			{
				m_KindColor.spriteName = "Bigcard_se_F_signature";

			}
			else
			{
				m_KindColor.spriteName = "Bigcard_normal_F_signature";
			}
			break;
		
		}
	}
	
	/// <summary>
	/// Back-side monthly trend arrow from the sign of Value: positive is up, negative is down, zero
	/// is even.
	/// </summary>
	private void CheckMonthState(UISprite sprite, int Value)
	{
		if(Value > 0)
		{
			sprite.spriteName = "Bigcard_B_stat_up";
		}
		else if(Value < 0)
		{
			sprite.spriteName = "Bigcard_B_stat_down";
		}
		else
		{
			sprite.spriteName = "Bigcard_B_stat_even";
		}
	}
	
	/// <summary>
	/// Front-side trend icon. A wounded player shows the red cross whatever the value, and
	/// otherwise the sign of Value chooses up, down or even.
	/// </summary>
	private void CheckMonthStateF(UISprite sprite, int Value, bool wound)
	{
		if(wound)
		{
			sprite.spriteName = "Bigcard_normal_F_stat revamp_red cross";
		}
		else if(Value > 0)
		{
			sprite.spriteName = "Bigcard_normal_F_stat revamp_up";
		}
		else if(Value < 0)
		{
			sprite.spriteName = "Bigcard_normal_F_stat revamp_down";
		}
		else
		{
			sprite.spriteName = "Bigcard_normal_F_stat revamp_even";
		}
	}
	
	/// <summary>
	/// Draws the overall number as two digit sprites, each positioned for the SE or normal layout.
	/// </summary>
	private void SetOverall(int value, bool bSE, bool bMonth)
	{
		if(bSE || bMonth)
		{
			m_Overoll1.transform.localPosition = new Vector3(50.9f, 98.8f, 0);
			m_Overoll2.transform.localPosition = new Vector3(27.9f, 98.8f, 0);
		}
		else
		{
			m_Overoll1.transform.localPosition = new Vector3(72, 98.8f, 0);
			m_Overoll2.transform.localPosition = new Vector3(50, 98.8f, 0);
		}
		
		// m_Overoll1 gets the ones digit and m_Overoll2 the tens: 87 gives a = 7 and b = 8, so the
		// sprites are "Level_orange_7" and "Level_orange_8". 100 gives b = 10, and single-digit
		// values give b = 0.
		int a = value % 10;
		int b = value / 10;
		
		// Colour bands: 90 and above red, 80-89 orange, 70-79 yellow, below 70 white.
		if(value >= 90)
		{
			m_Overoll1.spriteName = "Level_Red_" + a.ToString();
			m_Overoll2.spriteName = "Level_Red_" + b.ToString();
		}
		else if(value >= 80)
		{
			m_Overoll1.spriteName = "Level_orange_" + a.ToString();
			m_Overoll2.spriteName = "Level_orange_" + b.ToString();
		}
		else if(value >= 70)
		{
			m_Overoll1.spriteName = "Level_yellow_" + a.ToString();
			m_Overoll2.spriteName = "Level_yellow_" + b.ToString();
		}
		else
		{
			m_Overoll1.spriteName = "Level_white_" + a.ToString();
			m_Overoll2.spriteName = "Level_white_" + b.ToString();
		}
	}
}
