using UnityEngine;

public class FontChangeManger
{
	//폰트 변환기가 필요한이유 : MainFontBlack 한글 4만자 폰트 매터리얼이므로 딱히 우리가 출력하기에는. 
	//무겁기때문에 우리가 노출해야되는 폰트의 종류에맞게 폰트를 귈아 끼워줄 스크립트이다.

	#region Singleton

	private FontChangeManger () { m_FontName[0] = "ENGFont";	m_FontName[1] = "KORFont"; m_FontName[3] = "JPFont";	m_FontName[2] = "CHFont"; m_FontName[4] = "ENGFont";}

	public static FontChangeManger Instance = new FontChangeManger();

	#endregion Singleton

	//폰트 이름구조 : "폰트사용언어""_""기본베이스폰트의나머지"
	string[] m_FontName = new string[5];

	public string GetCurLanguage()
	{
		return m_FontName[GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang];
	}

	//현재언어폰트로강제 전환기해주고 현재언어와 텍스트에적힌언어가 아닌것이 검출될시 텍스트에적힌언어에줌
	public void FontChangeAll()
	{
		UILabel[] labelArr = UnityEngine.Object.FindObjectsOfType(typeof(UILabel)) as UILabel[];
		for(int i = 0; i < labelArr.Length; ++i)
		{
			FontChange (labelArr[i], labelArr[i].m_LocalLanage);
		}
	}
	
	//라벨의 텍스트에맞게 폰트를 바꿔주는 핵심기능	
	public void FontChange(UILabel label , bool LocalLanage )
	{
		string lanstring;
		if(LocalLanage)
		{
		lanstring = Checklan(label.text);
		}
		else
		{
		lanstring = GetCurLanguage();
		}
		string oldLabelfont_Pair =label.font.name;
		int index = oldLabelfont_Pair.IndexOf("_");
		// The font name must contain "_", since IndexOf returning -1 makes Remove throw.
		// Everything from "_" onward is kept, so "KORFont_Black" with "JPFont" becomes
		// "JPFont_Black".
		string fontString =oldLabelfont_Pair.Remove(0,index);
		
		lanstring+=fontString;
	
		if(lanstring == oldLabelfont_Pair)
		{
			return;
		}
		
		UIFont NextFont = null;
		UIFont[] ArrFont = Resources.FindObjectsOfTypeAll(typeof(UIFont)) as UIFont[];
		
		for(int i = 0; i < ArrFont.Length; ++i)
		{
			// There is no break, so the last loaded font with this name wins.
			if(ArrFont[i].name == lanstring)
			{
				NextFont =ArrFont[i];
			}
		}
		if(NextFont ==null)
		{
			string loadPath =  "FontMaterial/"+lanstring;		
			NextFont =  Resources.Load(loadPath,typeof(UIFont)) as UIFont;
		}
		// If the font is found neither loaded nor in resources, the label keeps its current font.
		if(NextFont !=null)
		{
			label.font=NextFont;	
		}
		
	}
		
		
		
		
	//해당 text의 언어를 검출하는 검출기
	public string Checklan(string text)
	{
		//디폴트값을 영문으로함.
		//우리에게지금 지원하는 언어가 영문,일본어, 한국어, 중국어만 있기때문에 
		//이것들중 어느 언어에도 속하지 않는 캐릭터가 검출되면 당연히 영문이되기 때문에 발생하는 오류 차단
		//늘언어가 추가해야된다면 5개언어에 대한 유니코드 정리가 전부 반드시 필요합니다.
		LANGUAGE NextLan = LANGUAGE.ENG; 
		if(text.Length == 0)
			return m_FontName[(int)NextLan];
		
		// Digits are skipped. The first character falling in a listed range decides the language,
		// and text with none falls back to English.
		for(int i = 0; i < text.Length; ++i)
		{
			
			if((int)text[i] >= 0x0030)
			{
				if((int)text[i] <= 0x0039)
				{
					continue;
				}
			}
			
			if((int)text[i] >= 0x3040)
			{
				if((int)text[i] <= 0x309F)
				{
					NextLan = LANGUAGE.JP;
					break;
				}
				
				
			}
			if((int)text[i] >= 0x30A0)
			{
				if((int)text[i] <= 0x30FF)
				{
					NextLan = LANGUAGE.JP;
					break;
				}
				
			}
		
			if((int)text[i] >= 0x4E00)
			{
				if((int)text[i] <= 0x9FBF)
				{
					NextLan = LANGUAGE.CHI;
					break;
				}
				
			}
			if((int)text[i] >= 0xAC00)
			{
				if((int)text[i] <= 0xD7A3)
				{
					NextLan = LANGUAGE.KOR;
					break;
				}
				
			}
							
			
		}
		
		
		// LANGUAGE values index m_FontName directly, so each value must match the slot holding its
		// font name.
		return m_FontName[(int)NextLan];
	}
	
		
}
