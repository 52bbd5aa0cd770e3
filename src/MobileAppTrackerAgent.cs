/*
 * Forwards a tracking event to the native layer, widening the number to double.
 */
using UnityEngine;

internal class MobileAppTrackerAgent
{
	public static void MATEvent (E_MAT_EVENT eType, string strParam = "", int nParam = 0)
	{
		UnityToApp.MobileAppTrackerEvent((int)eType, strParam, (double)nParam);
	}
}
