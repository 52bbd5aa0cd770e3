/*
 * Builds the introduction text when the popup object wakes. It picks a language table from the
 * stored m_Lang, parses it into creditItem entries and creates one UILabel per entry under
 * IntroduceTable. The text is a run of (size,bold,align)text pieces. OnEnter and OnExit only
 * toggle the object's active state, so the labels are built once per instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

class IntroducePopUp : MonoBehaviour 
{
	private GameObject CreditTable;
	private UITableAutoScroll TableAutoScroll;
	
	private string curlang;
	List<creditItem> m_StrList = new List<creditItem>();


	/// <summary>
	/// Order matters: LoadData fills m_StrList before CreateItem reads it. A failed load leaves the
	/// list empty, and then no labels are made.
	/// </summary>
	void Awake()
	{
		CreditTable = GameObject.Find("IntroduceTable");
		TableAutoScroll = CreditTable.GetComponent<UITableAutoScroll>();

		curlang = GetLang(); 
		LoadData(curlang);
		CreateItem();
	}
	
	/// <summary>
	/// Maps the language index to a table path in the same order as the option screen's buttons: 1
	/// KR, 2 CHI, 3 JP, 4 SPA, and anything else English.
	/// </summary>
	private string GetLang()
	{
		switch(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang)
		{
		case 1:
			return "TBL/BIntroduceKR";
		case 3:
			return "TBL/BIntroduceJP";
		case 2:
			return "TBL/BIntroduceCHI";
		case 4:
			return "TBL/BIntroduceSPA";
		default:
			return "TBL/BIntroduceENG";
		}
	}
	
	public void OnEnter()
	{
		this.gameObject.SetActive(true);
	}
	
	void OnExit()
	{
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Each entry's size becomes the label's x and y scale. Bold entries swap in the ENGFont_B16
	/// font, looked up first among loaded fonts (the last name match wins) and then under
	/// FontMaterial in Resources; if neither exists, the prefab font stays.
	/// </summary>
	void CreateItem()
	{
		for(int i = 0; i < m_StrList.Count; i++)
		{
			UILabel tTable = ICreate.Create<UILabel>("IntroduceTable", "UI/Option/CreditItem");
			tTable.text = m_StrList[i].desc;
			tTable.transform.localScale = new Vector3(m_StrList[i].size, m_StrList[i].size, 1.0f);

			if(m_StrList[i].m_Bold == 1)
			{
				string GO_Name = "ENGFont" + "_B16";
				UIFont tUIFont = null;
				
				UIFont[] tUIFontAll = Resources.FindObjectsOfTypeAll(typeof(UIFont)) as UIFont[];
				for(int j = 0; j < tUIFontAll.Length; j++)
				{
					if(tUIFontAll[j].name == GO_Name)
						tUIFont = tUIFontAll[j];
				}
				
				if(tUIFont == null)
				{
					string FullPath = "FontMaterial/" + GO_Name;
					tUIFont = Resources.Load(FullPath, typeof(UIFont)) as UIFont;
				}
				
				if( tUIFont != null)
				{
					tTable.font = tUIFont;
				}
			}

			// Align 0 pins top-left at the origin, 2 pins top-right at the origin, and 3 pins
			// top-left at the panel's left clip edge; 1, the parse default, keeps the prefab's
			// pivot and position. Example: a clip width of 600 gives x = -300.
			if(m_StrList[i].Align == 0)
			{
				tTable.pivot = UIWidget.Pivot.TopLeft;
				tTable.transform.localPosition = new Vector3(0, 0, 0);
			}
			else if(m_StrList[i].Align == 2)
			{
				tTable.pivot = UIWidget.Pivot.TopRight;
				tTable.transform.localPosition = new Vector3(0, 0, 0);
			}
			else if(m_StrList[i].Align == 3)
			{
				tTable.pivot = UIWidget.Pivot.TopLeft;
				UIPanel tpanel = GameObject.Find("IntroducePanel").GetComponent<UIPanel>();
				tTable.transform.localPosition = new Vector3(-tpanel.clipRange.z/2, 0, 0);
			}
		}
	}
	
	/// <summary>
	/// Splits the text on '(' and then each piece on ')': the part before is size[,bold[,align]]
	/// and the part after is the text. Example: "(1.2,1,3)Title" gives size 1.2, bold 1, align 3
	/// and text Title; "(0.8)Line" gives bold 0 and align 1. Pieces with an empty header, such as
	/// the one before the first '(', are skipped.
	/// </summary>
	private bool LoadData(string tblName)
	{
		TextAsset txt_lang = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

		if(txt_lang == null)
		{
			Debug.LogError (" Credit LoadData Resource Error!! : " + tblName);
			return false;
		}
		
		MemoryStream TableMemoryStream = new MemoryStream(txt_lang.bytes);
		StreamReader TableReader = new StreamReader(TableMemoryStream, System.Text.Encoding.UTF8);		
		
		string line = null;
		char[] trimChar = {'('};
		while(TableReader.EndOfStream == false)
		{
			// ReadToEnd consumes the whole stream, so the loop body runs once.
			line = TableReader.ReadToEnd();
			string[] line01 = line.Split (trimChar);	
			for (int i = 0;i < line01.Length;i++)
			{
				creditItem tCreditItemInfo;
				tCreditItemInfo = new creditItem();
				
				string[] line02 = line01[i].Split (')');				
				
				if(line02[0].Length > 0)
				{
					string[] line03 = line02[0].Split (',');
					tCreditItemInfo.size = float.Parse(line03[0], System.Globalization.CultureInfo.InvariantCulture);
					tCreditItemInfo.desc = line02[1];
					if(line03.Length > 1)
					{
						tCreditItemInfo.m_Bold = int.Parse(line03[1]);
					}
					else
					{
						tCreditItemInfo.m_Bold = 0;
					}
					
					if(line03.Length > 2)
					{
						tCreditItemInfo.Align = int.Parse(line03[2]);
					}
					else
					{
						tCreditItemInfo.Align = 1;
					}
					m_StrList.Add(tCreditItemInfo);
				}
			}		
		}
		TableReader.Close();
		TableMemoryStream.Close();
		
		return true;		
	}	
}
