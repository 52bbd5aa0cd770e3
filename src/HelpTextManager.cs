/*
 * Holds help-text state: per-entry display flags, help numbers, UI objects, a level manager
 * reference and a three-second display constant. Every method has an empty body, so calling any of
 * them changes nothing.
 */
using UnityEngine;



public class HelpTextManager
{
	public const float cfDisplayTime = 3.0f;

	float fDisplayTime;
	bool[] bHelpDisplay;
	bool[] bHelpDisplayFirst;
	int[] arrHelpNumber;
	public GameObject[] UIHelpText;

	public s_LevelManager LEVEL_MANAGER;

	public HelpTextManager(){}

	public void Initialize( s_LevelManager g )
	{
	}

	public void DisableDisplayText( HELP_TEXT_TYPE eType, int nNumber)
	{
	}

	public void DisplayText( HELP_TEXT_TYPE[] eType, int nNumber)
	{
	}

	public void ClearDisplay()
	{
	}

	public void Update()
	{
	}
}
