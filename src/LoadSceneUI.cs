/*
 * Runs the loading screen. Initialize finds the two team logo textures and the tip label in the
 * scene, fills the label with a tip string, and in offline match day mode shows a match-day panel
 * in place of the logos. SetLogo then loads a 256x256 icon for each team from asset bundles and
 * puts the player's team on the home or away side. Initialize must run first, because SetLogo
 * writes into the textures it finds.
 */
using UnityEngine;
internal class LoadSceneUI
{
    //----------------------------------------
    // UI Object

    private UITexture TeamLogoHome;
    private UITexture TeamLogoAway;
    private UILabel m_TipText;

	/// <summary>
	/// Created by the first match-day Initialize and reused after that, so later calls on this
	/// instance re-enter the same panel instead of making a new one.
	/// </summary>
	private MatchDayLoading matchdayloading;

    //----------------------------------------

    public LoadSceneUI()
    {
    }

    //----------------------------------------
    // Public Function

    public void Initialize()
    {
        // GameObject.Find returns null when no active object has this name, so these lookups need
        // the loading scene's objects to exist and be active.
        TeamLogoHome = GameObject.Find("TeamLogoHome").GetComponent<UITexture>();
        TeamLogoAway = GameObject.Find("TeamLogoAway").GetComponent<UITexture>();

        this.m_TipText = GameObject.Find("TipText").GetComponent<UILabel>();
        this.m_TipText.text = BCommonStringTBL.GetTipString();
        

        // The match-day panel replaces the logos only in offline play that is neither league nor
        // network battle and runs in match day mode.
        if (!GlobalData.g_bLeagueMode && !GlobalData.g_bNetworkBattleMode && GlobalData.g_eGameMode == GAME_MODE.eGM_MATCH_DAY)
        {
			if(matchdayloading == null)
			{
				matchdayloading = ICreate.Create<MatchDayLoading>("Anchor","UI/Matchday/MatchDayLoading");
			}
			matchdayloading.OnEnter();

            TeamLogoHome.gameObject.SetActive(false);
            TeamLogoAway.gameObject.SetActive(false);
        }
    }

    public void SetLogo(uint myTeamUID, uint CpuTeamUID )
    {
        // When the player is at home their team fills the home slot; otherwise the two teams swap
        // sides.
        if (GlobalData.IsMyHomeGround())
        {
            // The bundle name and asset path both come from the same icon key. The UID is cast to
            // byte, so only its low eight bits pick the icon; for example, UID 257 gives the same
            // icon as 1.
            TeamLogoHome.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + TeamIDTBL.GetIcon((byte)myTeamUID, TEAM_ICON.SIZE_256x256)
                , "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)myTeamUID, TEAM_ICON.SIZE_256x256), false) as Texture;
            TeamLogoAway.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + TeamIDTBL.GetIcon((byte)CpuTeamUID, TEAM_ICON.SIZE_256x256)
                , "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)CpuTeamUID, TEAM_ICON.SIZE_256x256), false) as Texture;
        }
        else
        {
            TeamLogoHome.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + TeamIDTBL.GetIcon((byte)CpuTeamUID, TEAM_ICON.SIZE_256x256)
                , "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)CpuTeamUID, TEAM_ICON.SIZE_256x256), false) as Texture;
            TeamLogoAway.mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + TeamIDTBL.GetIcon((byte)myTeamUID, TEAM_ICON.SIZE_256x256)
                , "MLB_UITexture/" + TeamIDTBL.GetIcon((byte)myTeamUID, TEAM_ICON.SIZE_256x256), false) as Texture;
        }
    }

    public void SetLineUpBatterInfo(int team, int order, uint kind, uint grade, int year, string name, string position)
    {
        //  ダミー
        // 全修正に伴いロード中画面は全プレイヤーの顔画像、数値など出せないのでここは削除
    }
}
