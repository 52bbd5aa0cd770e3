/*
 * Fills in a small player card widget, either from an owned card or from bare base card data.
 * Initialize must run first: it finds the named children and grade effects, creates a fresh
 * base-info object and leaves the widget inactive. DisplayPlayerCard loads the photo, position,
 * name, grade background and overall digits, plus enchant, stamina and condition for owned cards.
 * RefreshCardInfo later redraws the changeable parts of the last owned card. SetImage drives the
 * selection highlight with sounds, and GetConditionPer formats a condition's stat change as
 * colored percent text.
 */
using UnityEngine;
using System.IO;

public class PlayerCardDisPlay_s : MonoBehaviour {
	public GameObject m_RootObj				= null;

	// 카드 디자인
	public GameObject m_Bg					= null;
	public GameObject m_Photo				= null;
	public GameObject m_Position			= null;
	public GameObject m_PlayerName			= null;
	public GameObject m_SelectBg			= null;
	public GameObject m_Enchant				= null;

	public GameObject m_master              = null;
	public GameObject m_masterP              = null;

	

	public GameObject m_warning				= null;

	public UISprite   m_TeamLogo            = null;

	public GameObject m_ConditionGroup      = null;
	public UISprite   m_Condition			= null;
	public UISlider   m_Stamina				= null;

	private GameObject m_EffectPlatinum	= null;
	private GameObject m_EffectSigniture= null;
	private GameObject m_EffectSePlatinum	= null;
	private GameObject m_EffectSeSigniture= null;
	/// <summary>
	/// Owned card last shown by DisplayPlayerCard(PlayerCard); RefreshCardInfo and
	/// CheckGamePosition read it.
	/// </summary>
	public PlayerCard m_PlayerCard				= null;

	/// <summary>
	/// Static card data: Initialize creates it, DisplayPlayerCard(BPlayerCardBaseInfo) replaces it
	/// with the caller's object, and the PlayerCard paths re-initialize it by card ID.
	/// </summary>
	public BPlayerCardBaseInfo	m_PlayerCard_BaseInfo = null;

	/// <summary>
	/// m_Overoll1 shows the ones digit of the overall rating and m_Overoll2 the tens digit.
	/// </summary>
	private UISprite m_Overoll1				= null;
	private UISprite m_Overoll2				= null;
	private GameObject m_blurImage			= null;

	/// <summary>
	/// Highlight sprite names chosen by SetImage(CardBtn_State); Lock and Fix default to the same
	/// sprite. SetImage(string) matches literal names for its click sound, so renaming these
	/// changes which states play it.
	/// </summary>
	public string m_NormalImage 			= "card_small_select_1";
	public string m_SelectImage 			= "card_small_select_2";
	public string m_LockImage   			= "card_small_select_3";
	public string m_FixImage    			= "card_small_select_3";

	public void Destroy()
	{
		Object.Destroy(m_Photo);
		Object.Destroy(m_PlayerName);
		Object.Destroy(m_Position);
		Object.Destroy(m_Enchant);
	}

	/// <summary>
	/// Must run before any display call, since the other methods read the references found here.
	/// Transform.Find returns null for a missing child, so a renamed child in the prefab throws
	/// here.
	/// </summary>
	public void Initialize()
	{
		m_RootObj = gameObject;

		m_warning			= transform.Find("Warning").gameObject;
		m_Overoll1			= transform.Find("overoll1").GetComponent<UISprite>();
		m_Overoll2			= transform.Find("overoll2").GetComponent<UISprite>();
		m_blurImage			= transform.Find("blur").gameObject;

		Transform	effTrans	= null;
		effTrans = transform.Find("Eff_PlayerCard_Normal_S");
		m_EffectPlatinum	= effTrans.Find("Eff_PlayerCard_Normal_S_Platinum").gameObject;
		m_EffectSigniture	= effTrans.Find("Eff_PlayerCard_Normal_S_Signature").gameObject;

		effTrans = transform.Find("Eff_PlayerCard_SE_POM_S");
		m_EffectSePlatinum	= effTrans.Find("Eff_PlayerCard_SE_POM_Platinum_S").gameObject;
		m_EffectSeSigniture	= effTrans.Find("Eff_PlayerCard_SE_POM_Signature_S").gameObject;

		m_PlayerCard_BaseInfo	= new BPlayerCardBaseInfo();

		ShowConditionGauge( true );

		if( m_SelectBg )
		{
			m_SelectBg.SetActive( false );
		}

		m_warning.SetActive( false );

		m_RootObj.SetActive( false );
	}


	public void ShowConditionGauge( bool bShow )
	{
		m_ConditionGroup.SetActive( bShow );
	}


	/// <summary>
	/// Sounds play only when the highlight is already visible: hiding plays the cancel sound, and
	/// showing select_2 or select_3 plays the click sound. Going from hidden to shown is silent,
	/// because activeSelf is read before SetActive.
	/// </summary>
	public void SetImage(string str, bool bShow)
	{
		if (m_SelectBg.activeSelf)
		{
			if (bShow == false)
			{
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL);
			}
			else
			{
				if ("card_small_select_2" == str )
				{
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
				}
				else if ("card_small_select_3" == str)
				{
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
				}	
			}
		}

		m_SelectBg.GetComponent<UISprite>().spriteName = str;
		m_SelectBg.SetActive( bShow );
	}

	/// <summary>
	/// Maps a slot state to a highlight sprite. NORMAL always hides it, and the bShow argument is
	/// not used here.
	/// </summary>
	public void SetImage(CardBtn_State state, bool bShow)
	{
		if (state == CardBtn_State.NORMAL) {
			SetImage(m_NormalImage, false);
		}
		if (state == CardBtn_State.Lock) {
			SetImage(m_SelectImage, true);
		}
		if (state == CardBtn_State.SELECT) {
			SetImage(m_LockImage, true);
		}
		if (state == CardBtn_State.Fix) {
			SetImage(m_FixImage, true);
		}

	}

	/// <summary>
	/// The gauge visibility is set before the null check, so a null card still updates it and
	/// leaves everything else as it was. If base info cannot be initialized from the card ID, the
	/// method returns after the warning update and keeps the previous photo, name and grade.
	/// </summary>
	public void DisplayPlayerCard( PlayerCard cardinfo, bool bCondition = true )
	{
	    ShowConditionGauge( bCondition );

		if( cardinfo == null )
			return;

		m_PlayerCard = cardinfo;

		// Cleared before CheckGamePosition, which can only turn the warning on.
		m_warning.SetActive( false );

		if( bCondition )
		{
			CheckGamePosition();
		}

        if (!m_PlayerCard_BaseInfo.initialize(cardinfo.GetCardID()))
            return;

		bool bDirectLoad = false;

		// bDirectLoad is true only in the HDLSceneManager scene, where photos come from the player
		// cache manager; elsewhere they load through AssetBundleManager.
		MonoBehaviourExtend CurrGameManager = GlobalData.GetGameManager();

		if (CurrGameManager != null)
		{
			if (CurrGameManager.GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
			{
				HDLSceneManager pHDLSceneManager = CurrGameManager as HDLSceneManager;
				if (pHDLSceneManager != null)
				{
					bDirectLoad = true;
				}
			}
		}

		//m_Photo
		string KeyName = string.Format("Texture/PlayerPhoto/{0}", m_PlayerCard_BaseInfo.GetSmallPhotoFileName());

		// The bundle name appends the file-name part of the key: photo file P gives key
		// Texture/PlayerPhoto/P and bundle AssetBundle_Texture_PlayerPhoto_P.
		Texture2D resTex;
		if ( bDirectLoad )
		{
			resTex = GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_Texture_PlayerPhoto_"+Path.GetFileName(KeyName), KeyName) as Texture2D;
		}
		else
		{
            resTex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_" + Path.GetFileName(KeyName), KeyName, false) as Texture2D;
		}

		// A missing photo falls back to the CARD_S default from the same source; if that also
		// returns null, null is assigned.
		if (resTex == null) 
		{
			// 선수 카드 사진이 없을 경우 기본 사진을 대체로 출력한다.
			Debug.LogWarning("Player Photo Not Exist : " + m_PlayerCard_BaseInfo.GetSmallPhotoFileName());

			if (bDirectLoad)
			{
				resTex = GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_Texture_PlayerPhoto_CARD_S", "Texture/PlayerPhoto/CARD_S") as Texture2D;
			}
			else
			{
				resTex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_CARD_S", "Texture/PlayerPhoto/CARD_S", false) as Texture2D;
				
			}
		}

		m_Photo.GetComponent<UITexture>().mainTexture_noUpdate = resTex;

		//m_Postion
		if (m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			m_Position.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
		else
			m_Position.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());

		m_PlayerName.GetComponent<UILabel>().text = m_PlayerCard_BaseInfo.GetLastName();
		
		SetKindBg(m_PlayerCard_BaseInfo.GetKind(), m_PlayerCard_BaseInfo.IsSeCard(), m_PlayerCard_BaseInfo.IsMonthCard());

		// Master cards show m_masterP for the LEGEND kind and m_master otherwise; other cards hide
		// both.
		if( m_PlayerCard.IsMasterCard() ) 
		{
			if( m_PlayerCard.GetKind() == PLAYERCARD_KIND.LEGEND)
			{
				m_masterP.SetActive( true );
				m_master.SetActive( false );
			}
			else
			{
				m_master.SetActive( true );
				m_masterP.SetActive( false );
			}
		}
		else
		{
			m_master.SetActive(false);
			m_masterP.SetActive( false );
		}
	
		// Current plus accrued enchant with a plus sign, e.g. 3 current and 2 accrued give +5.
		int iEnchat = m_PlayerCard.GetCurrentEnchant() + m_PlayerCard.GetAccrueEnchant();
		m_Enchant.GetComponent<UILabel>().text = "+"+iEnchat.ToString();

		// Branch order matters: network battle in the HDLSceneManager scene uses the current
		// stamina rate, the same scene outside network battle uses the league rate, and other
		// scenes use the current rate.
		if (GlobalData.g_bNetworkBattleMode == true && GlobalData.GetGameManager().GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
		{ // 네트워크 대전 모드는 카드 최대값으로 계산
			m_Stamina.value = m_PlayerCard.GetCurrentStaminaRate();
		}
		else if (GlobalData.GetGameManager() != null && GlobalData.GetGameManager().GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
		{
			m_Stamina.value = m_PlayerCard.GetLeagueStaminaRate();
		}
		else
		{
			m_Stamina.value = m_PlayerCard.GetCurrentStaminaRate();
		}


		// Condition values start at 0 while sprites start at 1, so condition 0 selects
		// condition_1. League mode in the HDLSceneManager scene reads the in-game condition
		// instead.
		if( GlobalData.g_eGameMode == GAME_MODE.LEAGUE
			&& GlobalData.GetGameManager() != null
			&& GlobalData.GetGameManager().GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
		{
			m_Condition.spriteName = "condition_" + ((m_PlayerCard.GetGameCondition()+1)).ToString();
		}
		else
		{
			m_Condition.spriteName = "condition_" + ((m_PlayerCard.GetCondition()+1)).ToString();
		}

		m_TeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon( (byte)m_PlayerCard_BaseInfo.GetTeamNo(), TEAM_ICON.SIZE_26x26 );

		// GetOveroll gets false for pitchers and true for everyone else, matching the position
		// label above, which shows a pitcher's sub position and others' main position.
		SetOverall(m_PlayerCard_BaseInfo.GetOveroll(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true), m_PlayerCard_BaseInfo.IsSeCard(), m_PlayerCard_BaseInfo.IsMonthCard() );

	}

	/// <summary>
	/// Shows card data with no owned instance. The caller's object becomes m_PlayerCard_BaseInfo,
	/// while m_PlayerCard, the warning, stamina and condition are not updated here.
	/// </summary>
	public void DisplayPlayerCard( BPlayerCardBaseInfo cardinfo, bool bCondition = true )
	{
		ShowConditionGauge( bCondition );

		m_PlayerCard_BaseInfo = cardinfo;

		bool bDirectLoad = false;

		MonoBehaviourExtend CurrGameManager = GlobalData.GetGameManager();

		if (CurrGameManager != null)
		{
			if (CurrGameManager.GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
			{
				HDLSceneManager pHDLSceneManager = CurrGameManager as HDLSceneManager;
				if (pHDLSceneManager != null)
				{
					bDirectLoad = true;
				}
			}
		}

		//m_Photo
		string KeyName = string.Format("Texture/PlayerPhoto/{0}", m_PlayerCard_BaseInfo.GetSmallPhotoFileName());
		
		Texture2D resTex;
		if ( bDirectLoad )
		{
			resTex = GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_Texture_PlayerPhoto_"+Path.GetFileName(KeyName), KeyName) as Texture2D;
		}
		else
		{
            resTex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_" + Path.GetFileName(KeyName), KeyName, false) as Texture2D;
		}

		if (resTex == null) 
		{
			// 선수 카드 사진이 없을 경우 기본 사진을 대체로 출력한다.
			Debug.LogWarning("Player Photo Not Exist : " + m_PlayerCard_BaseInfo.GetSmallPhotoFileName());

			if (bDirectLoad)
			{
				resTex = GlobalData.GetPlayerCacheManager().GetObj_Texture("AssetBundle_Texture_PlayerPhoto_CARD_S", "Texture/PlayerPhoto/CARD_S") as Texture2D;
			}
			else
			{
                resTex = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_Texture_PlayerPhoto_CARD_S", "Texture/PlayerPhoto/CARD_S", false) as Texture2D;
				
			}
		}

		m_Photo.GetComponent<UITexture>().mainTexture_noUpdate = resTex;

		//m_Postion
		if (m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			m_Position.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
		else
			m_Position.GetComponent<UILabel>().text = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());

		m_PlayerName.GetComponent<UILabel>().text = m_PlayerCard_BaseInfo.GetLastName();

		SetKindBg(m_PlayerCard_BaseInfo.GetKind(), m_PlayerCard_BaseInfo.IsSeCard(), m_PlayerCard_BaseInfo.IsMonthCard());

		// Without an owned card there is no enchant or master status, so enchant reads 0 and both
		// master marks are hidden below.
		m_Enchant.GetComponent<UILabel>().text = "0";

		m_TeamLogo.GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon( (byte)m_PlayerCard_BaseInfo.GetTeamNo(), TEAM_ICON.SIZE_26x26 );

		SetOverall(m_PlayerCard_BaseInfo.GetOveroll(m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true), m_PlayerCard_BaseInfo.IsSeCard(), m_PlayerCard_BaseInfo.IsMonthCard() );		

		this.m_master.SetActive( false );
		this.m_masterP.SetActive( false );
	}

	/// <summary>
	/// Picks the background from the grade, using the se sprite family for SE or monthly cards.
	/// Platinum and signature grades also turn on the matching normal or SE effect; career-high
	/// shares the signature sprite with no effect. An unlisted kind keeps the previous sprite but
	/// still loses its effect.
	/// </summary>
	private void SetKindBg(uint nKind, bool bSE, bool bMonth)
	{
		m_EffectPlatinum.SetActive( false );
		m_EffectSigniture.SetActive( false );
		m_EffectSePlatinum.SetActive( false );
		m_EffectSeSigniture.SetActive( false );

		switch (nKind)
		{
		case (uint)PLAYERCARD_KIND.BASIC:			// 브론즈
		case (uint)PLAYERCARD_KIND.TEST_BASIC:
			m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_normal_F_bronze";
			break;

		case (uint)PLAYERCARD_KIND.REGULAR:			// 실버
		case (uint)PLAYERCARD_KIND.TEST_REGULAR:
			if (bSE || bMonth)
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_se_F_silver";
			else
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_normal_F_silver";
			break;

		case (uint)PLAYERCARD_KIND.STAR:			// 골드
		case (uint)PLAYERCARD_KIND.TEST_STAR:
			if (bSE || bMonth)
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_se_F_gold";
			else
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_normal_F_gold";
			break;

		case (uint)PLAYERCARD_KIND.GOLDEN:			// 플래티넘
		case (uint)PLAYERCARD_KIND.TEST_GOLDEN:
			if (bSE || bMonth)
			{
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_se_F_platinum"; 
				m_EffectSePlatinum.SetActive( true );
			}
			else
			{
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_normal_F_platinum";
				m_EffectPlatinum.SetActive( true );
			}
			break;

		case (uint)PLAYERCARD_KIND.LEGEND:			// 시그니처
		case (uint)PLAYERCARD_KIND.TEST_LEGEND:
			if (bSE || bMonth)
			{
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_se_F_signature";
				m_EffectSeSigniture.SetActive( true );
			}
			else
			{
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_normal_F_signature";
				m_EffectSigniture.SetActive( true );
			}
			break;

		case (uint)PLAYERCARD_KIND.CAREERHIGH:        // 커리어하이
		case (uint)PLAYERCARD_KIND.TEST_CAREERHIGH:
			if (bSE || bMonth)
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_se_F_signature";
			else
				m_Bg.GetComponent<UISprite>().spriteName = "SMALLcard_normal_F_signature";
			break;
		}
	}

	/// <summary>
	/// Only card type 0 is checked, and eBPDP_MAX as the defense position skips the check. The
	/// warning turns on when the batter's stat for that position is below 50, e.g. 49.5 shows it
	/// and 50 does not; it is never turned off here.
	/// </summary>
	public void CheckGamePosition()
	{
		if (m_PlayerCard.GetCardType() == 0)
		{
			if( m_PlayerCard.GetDefensePosition() ==(int)BPLAYER_DEF_POSITION.eBPDP_MAX)
			{
				return;
			}

			float fStat = m_PlayerCard.GetBatterPositionStat( 
					(BPLAYER_DEF_POSITION)m_PlayerCard.GetDefensePosition() );

			if( fStat < 50.0f )
			{
				m_warning.SetActive( true );
			}
		}
	}

	/// <summary>
	/// Re-reads base info by card ID, then redraws the changeable parts only for cards with a
	/// unique ID above 0. Unlike DisplayPlayerCard, enchant shows the current value without a plus
	/// sign, stamina uses the league rate outside network battle, and condition always reads
	/// GetCondition.
	/// </summary>
	public void RefreshCardInfo()
	{
		if( m_PlayerCard == null )
			return;
		if( m_PlayerCard_BaseInfo == null )
			return;
        if (!m_PlayerCard_BaseInfo.initialize(m_PlayerCard.GetCardID()))
            return;

		if( 0 < m_PlayerCard.GetUniqueID() )
		{
			SetKindBg(m_PlayerCard_BaseInfo.GetKind(), m_PlayerCard_BaseInfo.IsSeCard(), m_PlayerCard_BaseInfo.IsMonthCard());

			if( m_PlayerCard.IsMasterCard() ) 
			{
				if( m_PlayerCard.GetKind() == PLAYERCARD_KIND.LEGEND)
				{
					m_masterP.SetActive( true );
					m_master.SetActive( false );
				}
				else
				{
					m_master.SetActive( true );
					m_masterP.SetActive( false );
				}
			}
			else
			{
				m_master.SetActive(false);
				m_masterP.SetActive( false );
			}

			int iEnchat = m_PlayerCard.GetCurrentEnchant();
			m_Enchant.GetComponent<UILabel>().text = iEnchat.ToString();

			if (GlobalData.g_bNetworkBattleMode == true && GlobalData.GetGameManager().GetClassType() == CLASS_TYPE.CT_HDLSceneManager)
			{ // 네트워크 대전 모드는 카드 최대값으로 계산
				m_Stamina.value = m_PlayerCard.GetCurrentStaminaRate();
			}
			else
			{
				m_Stamina.value = m_PlayerCard.GetLeagueStaminaRate();
			}
			m_Condition.spriteName = "condition_" +  ((m_PlayerCard.GetCondition()+1)).ToString();
		}
	}

	// 컨디션 등급에 따른 스테이터스 증감 수치를 텍스트로 전달
	public static string GetConditionPer(int nCondition)
	{
		// Each grade's config value is a multiplier; subtracting 1 and scaling by 100 gives the
		// percent, e.g. 1.1 under GOOD gives +10% and 0.9 under BAD gives -10%, the minus coming
		// from the number. All grades but WORST start with an NGUI color tag, and MAX or an
		// unknown value returns an empty string.
		switch ((BPLAYER_CONDITION_STATE)nCondition)
		{
			case BPLAYER_CONDITION_STATE.eBPCS_WORST:
				return string.Format("{0:F0}%", ((GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_WORST) - 1.0f)*100.0f));

			case BPLAYER_CONDITION_STATE.eBPCS_BAD:
				return string.Format("[02C1EB]{0:F0}%", ((GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BAD) - 1.0f)*100.0f));

			case BPLAYER_CONDITION_STATE.eBPCS_NORMAL:
				return string.Format("[A5C32B]{0:F0}%", ((GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_NORMAL) - 1.0f)*100.0f));

			case BPLAYER_CONDITION_STATE.eBPCS_GOOD:
				return string.Format("[D5A435]+{0:F0}%", ((GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_GOOD) - 1.0f)*100.0f));

			case BPLAYER_CONDITION_STATE.eBPCS_BEST:
				return string.Format("[EA6047]+{0:F0}%", ((GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BEST) - 1.0f)*100.0f));

			case BPLAYER_CONDITION_STATE.eBPCS_MAX:
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// Splits the rating into digits and colors both by range: 90 and up red, 80 to 89 orange, 70
	/// to 79 yellow, below 70 white. For example 87 gives ones digit 7 and tens digit 8 in orange.
	/// </summary>
	private void SetOverall(int value, bool bSE, bool bMonth)
	{
		int level1 = value % 10;
		int level2 = value / 10;
		if (value >= 90)
		{
			m_Overoll1.spriteName = "Level_Red_" + level1.ToString();
			m_Overoll2.spriteName = "Level_Red_" + level2.ToString();
		}	
		else if (value >= 80)
		{
			m_Overoll1.spriteName = "Level_orange_" + level1.ToString();
			m_Overoll2.spriteName = "Level_orange_" + level2.ToString();
		}	
		else if (value >= 70)
		{
			m_Overoll1.spriteName = "Level_yellow_" + level1.ToString();
			m_Overoll2.spriteName = "Level_yellow_" + level2.ToString();
		}
		else 
		{
			m_Overoll1.spriteName = "Level_white_" + level1.ToString();
			m_Overoll2.spriteName = "Level_white_" + level2.ToString();
		}
	}
	
	
	
}
