/// <summary>
/// Result codes (byte) of the battle-end reply: success, or a friendly match against a human that
/// still carries the rewards.
/// </summary>
public enum QueryResult
{
	RESULT_SUCCESS = 0,
	RESULT_NETWORK_BATTLE_FRIENDLY_BUT_M2H = 1
}
