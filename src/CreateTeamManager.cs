using UnityEngine;

class CreateTeamManager {

	public void CreateTeam()
	{
		byte MyTeamID = 0;
		byte OtherTeamID = 0;

		
		if(GlobalData.g_MyTeamUID == 0){
			GlobalData.g_MyTeamUID = 1;
		}
		if(GlobalData.g_OtherTeamUID == 0){
			GlobalData.g_OtherTeamUID = 2;
		}
		
		// Example: with my team 5 and other team 7 in an away game, home gets 7 and away gets 5.
		if(GlobalData.IsMyHomeGround() == true){
			MyTeamID = GlobalData.g_MyTeamUID;
			OtherTeamID = GlobalData.g_OtherTeamUID;
		}else{
			MyTeamID = GlobalData.g_OtherTeamUID;
			OtherTeamID = GlobalData.g_MyTeamUID;
		}

		// AI GameGround 정보 셋팅
		GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_Ground = GlobalData.g_PlayGround;
		//HOME팀 정보
		BTeamTBL TeamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam	AwayTeam;
		if( !TeamTbl.FindFromTBL( OtherTeamID, out AwayTeam) ) {
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + OtherTeamID );
			return;
		}
		
		BTeam HomeTeam;
		if( !TeamTbl.FindFromTBL( MyTeamID, out HomeTeam) ) {
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + MyTeamID );
			return;
		}
		
		//게임데이터 셋팅
		AISimulationTeam cHome = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_Team[(int)TEAM.HOME];
		cHome.FriendShipTeamPlayerSetting((int)GlobalData.g_HomeRotation, MyTeamID, TEAM_TYPE.eTM_HOME);

		AISimulationTeam cAway = GlobalData.GetLevelManager().m_GameDataStorage.m_AISimulationManager.m_Team[(int)TEAM.AWAY];
		cAway.FriendShipTeamPlayerSetting((int)GlobalData.g_AwayRotation, OtherTeamID, TEAM_TYPE.eTM_AWAY);
	}
}
