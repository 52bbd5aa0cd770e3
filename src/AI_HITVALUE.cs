/// <summary>
/// Declares no members, so a value of this type only comes from an integer cast and defaults to
/// zero.
/// </summary>
public enum AI_HITVALUE
{
}
