/// <summary>
/// Kind of the AI a player runs (GameAI.GetAIType).
/// </summary>
public enum GAME_AI_TYPE
{
	eGAT_NONE,
	eGAT_DEFENDER,
	eGAT_ATTACKER,
	eGAT_TRACE,
	eGAT_CATCH,
	eGAT_CATCH_WAIT,
	eGAT_THROW,
	eGAT_TAG
}
