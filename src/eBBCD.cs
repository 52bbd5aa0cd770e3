/// <summary>
/// Columns of the battle-mode common table.
/// </summary>
public enum eBBCD
{
	eGBC_DEFAULT_USER_TICKET_DAILY = 0
}
