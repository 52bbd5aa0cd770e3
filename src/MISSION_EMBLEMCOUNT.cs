/// <summary>
/// COUNT is set to 16, so MAX, which follows it, is 17.
/// </summary>
public enum MISSION_EMBLEMCOUNT
{
	COUNT = 16,
	MAX
}
