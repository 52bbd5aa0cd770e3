/// <summary>
/// eJT_HOME is 0, the three bases are 1 to 3, and eJT_MAX is 4.
/// </summary>
public enum JUDGE_TYPE
{
	eJT_HOME,
	eJT_1ST_BASE,
	eJT_2ST_BASE,
	eJT_3ST_BASE,
	eJT_MAX
}
