/*
 * Groups three string fields, m_Obj, m_Mat and m_Tex, in one value struct.
 */
using UnityEngine;


//--------------------------------------------------------------------------

public struct STADIUM_DEFALUT
{
	public string m_Obj; 
	public string m_Mat;
	public string m_Tex;
	
}
