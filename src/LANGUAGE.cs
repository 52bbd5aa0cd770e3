/// <summary>
/// Five languages are numbered 0 to 4, MAX is 5, and ENG is the default.
/// </summary>
public enum LANGUAGE
{
	ENG,
	KOR,
	CHI,
	JP,
	ESP,
	MAX
}
