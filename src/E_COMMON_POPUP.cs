// 팝업서브 ID
public enum E_COMMON_POPUP_IDENTIFY
{
	/// <summary>
	/// eCPI_RALRATIA_LOGOUT is 1.
	/// </summary>
	eCPI_NONE		= 0,
	eCPI_RALRATIA_LOGOUT,
}

//팝업 타입
public enum E_COMMON_POPUP
{
	/// <summary>
	/// eCP_None is -1; valid types are 0 to 5 and eCP_MAX is 6.
	/// </summary>
	eCP_None		= -1,

	eCP_OK			= 0,
	eCP_OK_CANCLE	= 1,
	eCP_USE_ITEM	= 2,
	eCP_ICON		= 3,
	eCP_NOTICE		= 4,
	eCP_TRADE		= 5,
	eCP_MAX			= 6,
}
