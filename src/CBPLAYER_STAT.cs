using UnityEngine;

// 선수 공통 스탯
public enum BPLAYER_STATCOMMON
{
	/// <summary>
	/// Values run 0 to 5 in declaration order, so eBPS_MAX is 6 and can size arrays indexed by this
	/// enum; add new stats before eBPS_MAX.
	/// </summary>
	eBPS_STRENGTH = 0,			// 힘
	eBPS_RECOVERY,				// 체력
	eBPS_DEFENSE,				// 수비
	eBPS_THROW,					// 송구
	eBPS_SPEED,					// 주력
	eBPS_SPRITS,				// 의욕
	eBPS_MAX
}

// 투수용 스탯
public enum BPLAYER_STATPICTH
{
	/// <summary>
	/// Eight pitch slots, 0 to 7; eBPSP_PITCH_MAX is 8.
	/// </summary>
	eBPSP_PITCH1 = 0,					// 구종
	eBPSP_PITCH2,
	eBPSP_PITCH3,
	eBPSP_PITCH4,
	eBPSP_PITCH5,
	eBPSP_PITCH6,
	eBPSP_PITCH7,
	eBPSP_PITCH8,
	eBPSP_PITCH_MAX,
}
public enum BPLAYER_SUB_POSITION // SUBPOSITION_IDX참고
{
	/// <summary>
	/// Explicit values 10 to 14 are kept, so inserting a member between them does not shift the
	/// others.
	/// </summary>
	eBPDP_NONE = -1,
	eBPP_SPITCHER = 10,		// ( 10 ) 선발투수
	eBPP_RPITCHER =	11,		// ( 11 ) 구원투수
	eBPP_LRPITCHER = 12,	// ( 12 ) 롱릴리프
	eBPP_SUPITCHER = 13,	// ( 13 )
	eBPP_CPITCHER = 14,		// ( 14 ) 마무리
}
// 특수능력
public enum BPLAYER_STATSPECIAL // 등급과 연관 됨
{
	/// <summary>
	/// eBPSS_KIND_MAX is 5; each kind carries two labels in its comment.
	/// </summary>
	eBPSS_KIND1 = 0,			// 클러치 히터, 에이스
	eBPSS_KIND2,				// 만루 히터, 축지법
	eBPSS_KIND3,				// 찬스 히터, 사신의 눈
	eBPSS_KIND4,				// 주자 일소, 배드타이밍
	eBPSS_KIND5,				// 발야구, 폭풍 슬라이딩
	eBPSS_KIND_MAX
}
public enum BPlayer_BaseRecord
{
	// For Batter
	G = 0,  // Game
	AB, // At - Bat
	AVG, // Batting Average
	RBI, // Runs Batted In
	R, // Runs
	HOMERUN, // HomeRuns
	HIT, // Hit
	SB, // Steal Base
	OPS, // On - base Plus Slugging

	// For Pitcher
	INN, // Inning Pitchered
	ERA, // EARNED Run Average
	WIN, // WIn 
	LOSE,// Lose
	SAVE,
	HLD,
	OUT,
	QS, //* QUAILITY START
	WHIP, // WALKS + HITS / INNING

	MAX
}
