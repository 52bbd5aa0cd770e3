/// <summary>
/// Row ids of the common string table, passed to BCommonStringTBL.GetStringG(uint) as they are:
/// the speed and defence labels that TeamManager shows in the same place (1015047, 1015048).
/// </summary>
public static class EString
{
	public const uint NAME_SPEED = 1015047;
	public const uint NAME_DEFENSE = 1015048;
}
