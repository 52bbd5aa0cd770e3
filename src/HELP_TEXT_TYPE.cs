/// <summary>
/// Apart from eHelpText_None at 0, values run without gaps from 230000 to 230011, and eHelpText_Max
/// is 230012, one past the last.
/// </summary>
public enum HELP_TEXT_TYPE
{
	eHelpText_None = 0,
	ePitcher_Select_BallType = 230000,
	ePitcher_Select_Course = 230001,
	ePitcher_Defence_Auto = 230002,
	ePitcher_Menu_Change_Pitcher = 230003,
	ePitcher_Health_Speed = 230004,
	ePitcher_Check_Button = 230005,
	eBatter_ReadyButton_Press = 230006,
	eBatter_Select_Course = 230007,
	eBatter_BaseButton = 230008,
	eBatter_Menu_Change_Batter = 230009,
	eBatter_Bunt_Able = 230010,
	eBatter_StealBase = 230011,
	eHelpText_Max = 230012
}
