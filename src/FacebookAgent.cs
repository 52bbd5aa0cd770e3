/*
 * Forwards Facebook analytics events to the native app layer, passing only the parameters each
 * event uses and blanks or zero for the rest. Event types without a case send nothing.
 */
using UnityEngine;

internal class FacebookAgent
{
	public static void FacebookEvent (E_FACEBOOK_EVENT eType, string strParam1 = "", string strParam2 = "", int nParam3 = 0)
	{
		switch (eType)
		{
		case E_FACEBOOK_EVENT.eFBE_ACTIVATED_APP:
			UnityToApp.FacebookEvent((int)eType, string.Empty, string.Empty, 0f);
			break;
		case E_FACEBOOK_EVENT.eFBE_COMPLETED_TUTORIAL:
			UnityToApp.FacebookEvent((int)eType, strParam1, string.Empty, 0f);
			break;
		case E_FACEBOOK_EVENT.eFBE_ACHIEVED_LEVEL:
			UnityToApp.FacebookEvent((int)eType, strParam1, string.Empty, 0f);
			break;
		case E_FACEBOOK_EVENT.eFBE_PURCHASED:
			UnityToApp.FacebookEvent((int)eType, strParam1, strParam2, (float)nParam3);
			break;
		}
	}
}
