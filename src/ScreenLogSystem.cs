/*
 * Static on-screen log overlay. InitLogSystem must run first to create the line list and a 600×1
 * half-transparent black texture. AddString and SetString supply text, and OnGUIDraw, called from
 * an OnGUI pass, draws either the list or the single string depending on the chosen type while
 * shown. BeginProfile and EndProfile measure real elapsed seconds between the two calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenLogSystem
{
	public   static List<string>	m_ScreenLogList;
	public	 static bool m_bShow;

	public static int m_LineCount = 10;

	private static float m_ProfileStartTime;

	private static Texture2D m_Texture2D;

	private static LOG_SYSTEM_TYPE	m_LogSystemType = LOG_SYSTEM_TYPE.eLST_STRING;

	private static string	m_LogString = string.Empty;

	public static void InitLogSystem(int lineCount)
	{
		m_ScreenLogList = new List<string>();	
		
		m_LineCount = lineCount;

		m_Texture2D = MakeTex( 600, 1, new Color( 0, 0, 0, 0.5f ) );
	}

	public static void SetLogSystemType( LOG_SYSTEM_TYPE logType )
	{
		m_LogSystemType = logType;
	}

	public static void SetLineCount(int lineCount)
	{
		m_LineCount = lineCount;
	}

	public static void SetActive(bool bActive)
	{	
		m_bShow = bActive;
	}

	public static void SetString( string logString )
	{
		m_LogString = logString;
	}

	public static void AddString( string logString )
	{
		// Trimming starts only once the count exceeds m_LineCount, so with a line count of 10 the
		// list settles at 11 entries, dropping the oldest one for each new one.
		if( m_ScreenLogList.Count > m_LineCount )
		{
			m_ScreenLogList.RemoveAt( 0 );

			m_ScreenLogList.Add( logString );
		}
		else
		{
			m_ScreenLogList.Add( logString );
		}
	}

	public static void BeginProfile()
	{
		m_ProfileStartTime = Time.realtimeSinceStartup;       
	}
	
	public static float EndProfile()
	{
		float fEndTime = Time.realtimeSinceStartup;
		float diff = fEndTime - m_ProfileStartTime;

 		return diff;
	}

	static Texture2D MakeTex( int width, int height, Color col )
	{
		Color[] pix = new Color[width * height];
 
		for( int i = 0; i < pix.Length; ++i )
		{
			pix[i] = col;
		}
 
		Texture2D result = new Texture2D( width, height );
		result.SetPixels( pix );
		result.Apply();
 
		return result;
	}

	public static void OnGUIDraw()
	{
		if( m_bShow )
		{
			// Each row gets a horizontal group whose background is the shared texture, giving one
			// dark strip per line.
			GUIStyle style = new GUIStyle();

			style.normal.background = m_Texture2D;

			if( m_LogSystemType == LOG_SYSTEM_TYPE.eLST_STRING )
			{
				foreach( string strLog in m_ScreenLogList )
				{
					GUILayout.BeginHorizontal( style ); 
			
					GUILayout.Label(strLog);
	
					GUILayout.EndHorizontal();
				}		
			}
			else
			{
				GUILayout.BeginHorizontal( style ); 
			
				GUILayout.Label(m_LogString);
		
				GUILayout.EndHorizontal();
			}
		}
	}
}
