/// <summary>
/// Five card button states, numbered 0 to 4 in declared order.
/// </summary>
public enum CardBtn_State
{
    NORMAL,
    Lock,
    SELECT,
    Fix,
    DISABLE,
}
