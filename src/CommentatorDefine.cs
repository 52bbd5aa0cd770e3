using UnityEngine;

public enum COMMENTATOR_CHECK_FUNC
{
	/// <summary>
	/// No explicit values, so members count from 0 and reordering renumbers them.
	/// </summary>
	eBCF_RANDOM,			            //고정된 기준이 아닌 확률로만 하는 멘트
	eBCF_RIVAL_MATCH,	                //라이벌 경기 판단
	eBCF_PRE_INNING_SCORED,				//이닝 직전 득점	
	eBCF_GO_TO_OVERTIME,				//연장전 진출
	eBCF_GAME_RESULT,		            //이닝말 결과 승리나 패배나 멘트
	eBCF_OUT_COUNT,			            //아웃타석
	eBCF_RUNNER,			            //주자 판단
	eBCF_SPECIAL_BATTER,				//주요타자
	eBCF_3OR_MORE_BA,		            //3할타자
	
	eBCF_HOMERUN_BEFORE,	            //홈런기록보유타자
	eBCF_RUNNER_EXIST,		            //베이스에 선수 존재유무
	eBCF_FIRST_BALL,		            //초구척척
	eBCF_BALL_COUNT,		            //볼카운트에 따른 멘트
	eBCF_BALL_JUDGE,		            //외곽쪽 판단 판단
	eBCF_RUNNER_HOLD_BASE,	            //베이스 주루견제

	eBCF_FOUL_DIRECTION,				//공의 파울 방향(1루쪽, 3루쪽, 홈 뒤쪽)
	eBCF_BUNT_DIRECTION,				//공의 번트 방향 각 베이모 앞으로 (주자 유무에 따라)
	eBCF_INFIELD_HIT_DIRECTION,			//공이 내야에서 타격 당한 위치(정면, 왼쪽, 오른쪽)
	eBCF_OUTFIELD_HIT_DIRECTION,		//공이 외야로 보낸 방향(left, center, right)

	eBCF_DEF_CATCH_THE_BALL,			//수비가 공을 잡았을 때 위치(수비수 이름)
	eBCF_HIT,						    //안타 멘트 1루타
	eBCF_HOMERUN,				        //홈런
	
	eBCF_FOUL_CALL,				        //파울
	eBCF_ERROR,							//에러
	eBCF_HUTSLE_DEF,						//허슬 수비
	eBCF_THROW_BALL,                    //공 던지기
	eBCF_THROW_RESULT,					//공 간 위치 아웃체크
	eBCF_RUNNER_HOLD_JUDGE,				//주자의 주루견제 아웃체크
	eBCF_RUNNER_STEAL_ATTEMPT,			//주자의 주루시도
	eBCF_RUNNER_STEAL_SUCCESS,			//주자도루 성공
	eBCF_RUNNER_STEAL_FAIL,
};

public enum COMMENTATOR_SITUATION
{
	/// <summary>
	/// Starts at 1, so 0 is never a situation; the following members count up from 2 with no gaps
	/// despite the blank lines.
	/// </summary>
	eBS_OPENNING  = 1,			//경기오프닝
	eBS_OFFENCECHANGE,			//공수교대
	eBS_CLOSING,			    //경기 마무리
	
	eBS_BATTER_ADDMISSION,		//타자 등장
	eBS_BATTER_CHANGE,			//대타 교체
	
	eBS_PITCHER_CHANGE,		    //투수 교체
	eBS_PITCHING,				//투구
	eBS_BALL,					//볼		
	eBS_STRIKE,				    //스트라이크
	





	eBS_K,                      //삼진
	eBS_BASE_ON_BALL,	        //볼넷 몇구인지는 코멘테이터에서 판단
	eBS_HIT_BY_PITCH_BALL,		//몸에 맞는 공
	eBS_WILD_PITCH,				//폭투
	
	eBS_RUNNER_HOLD,		    //주자 주루견제
	eBS_FOUL_BALL,              //파울 공 D형 보듯이 잇으면 파울볼
	eBS_BUNT,		            //번트 D형 보듯
	
	eBS_INFIELD,			    //내야 땅볼 D형 보듯
	eBS_OUTFILED,			    //외야 뜬공 D형 보듯
	

	eBS_BALL_CATCH_BY_DEF,		//수비수 정면 잡음 D형 보듯 ~에 공 잡음
	eBS_HIT,			        //안타 D형 보듯
	eBS_HOMERUN,		        //홈런
	
	eBS_ERROR,					//에러
	eBS_HUSTLE_DEF,				//허슬 수비
	eBS_THROW_BALL,				//에러, 홈런에 포함됨 바로 던짐
	eBS_THROW_BALL_RESULT,		//타자타격위치 발표
	eBS_DOUBLE_PLAY,            //더블 플레이
	eBS_SWING_STRIKE,	        //헛스윙 k
	eBS_LOOKING_K, 	            //루킹 k
	

	eBS_FOUL_CALL,	            //파울하고 셔라운딩
	eBS_FOUL_FLY_OUT,	        //파울 플라이 아웃
	eBS_RUNNER_HOLD_JDUGE, 	    //주자 주루견제

	eBS_RUNNER_STEAL_ATTEMPT,	// 주자 도루 시도중
	eBS_RUNNER_STEAL_SUCCESS,	// 주자 도루 성공
	eBS_RUNNER_STEAL_FAIL,		// 주자 도루 실패

	eBS_MY_SCORE,
	eBS_ENEMY_SCORE,
};
