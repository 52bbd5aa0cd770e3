/*
 * Builds a credits list from a text table when the object wakes. Awake finds the CreditTable
 * object and LoadData parses the table into m_StrList. CreateItem then spawns one label per entry
 * under that table, setting its scale, an optional bold font and its alignment. Entries take the
 * form "(size,bold,align)text", where bold and align are optional. OnEnter and OnExit only switch
 * this object on or off.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;
using System.IO;

class Credit : MonoBehaviour
{
    GameObject CreditTable;
    UITableAutoScroll TableAutoScroll;
    List<creditItem> m_StrList = new List<creditItem>();


    void Awake()
    {
        // Find GameObject
        CreditTable = GameObject.Find("CreditTable");
        TableAutoScroll = CreditTable.GetComponent<UITableAutoScroll>();

        // LoadData must run before CreateItem, because CreateItem only walks m_StrList; if the
        // table asset is missing, the list stays empty and no labels are created.
        LoadData("TBL/BCreditTBL");

        CreateItem();
    }

    //시작
    public void OnEnter()
    {
        gameObject.SetActive(true);
    }

    //끄기
    void OnExit()
    {       
        gameObject.SetActive(false);
    }

    void CreateItem()
    {        
        for (int i = 0; i < m_StrList.Count; i++)
        {
            UILabel _Label = ICreate.Create<UILabel>("CreditTable", "UI/Option/CreditItem");

            _Label.text = m_StrList[i].desc;

            _Label.transform.localScale = new Vector3(m_StrList[i].size, m_StrList[i].size, 1);

            // A bold entry searches the already loaded UIFont objects for ENGFont_B16, where the
            // last match wins. It then falls back to loading the font from FontMaterial, and keeps
            // the label's current font if neither is found.
            if (m_StrList[i].m_Bold == 1)
            {
                string strFontName = "ENGFont_B16";
                UIFont FontOut2 = null;

                UIFont[] fontList2 = Resources.FindObjectsOfTypeAll(typeof(UIFont)) as UIFont[];
                for (int iNum2 = 0; iNum2 < fontList2.Length; iNum2++)
                {
                    if (fontList2[iNum2].name == strFontName)
                    {
                        FontOut2 = fontList2[iNum2];
                    }
                }
                if (FontOut2 == null)
                {
                    string strPath2 = "FontMaterial/" + strFontName;
                    FontOut2 = Resources.Load(strPath2, typeof(UIFont)) as UIFont;
                }
                if (FontOut2 != null)
                {
                    _Label.font = FontOut2;
                }
            }
            
            // Align 0 pins the label top left and 2 pins it top right. Any other value, including
            // the default 1, leaves the pivot and position as created.
            if (m_StrList[i].Align == 0)
            {
                _Label.pivot = UIWidget.Pivot.TopLeft;
                _Label.transform.localPosition = new Vector3(0, 0, 0);                
            }
            else if (m_StrList[i].Align == 2)
            {
                _Label.pivot = UIWidget.Pivot.TopRight;
                _Label.transform.localPosition = new Vector3(0, 0, 0);
            }            
        }
    }

    private bool LoadData(string tblName)
    {
        TextAsset tbl = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (tbl == null)
        {
            Debug.LogError(" Credit LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(tbl.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);

        string strTemp = null;
        char[] cSplit = { '(' };
        // ReadToEnd consumes the whole stream, so this loop body runs once.
        while (!reader.EndOfStream)
        {
            strTemp = reader.ReadToEnd(); //Read All Table Data

            // Splitting on '(' then ')' turns "(1.5,1,0)Staff" into size 1.5, bold 1, align 0 and
            // text "Staff". The empty piece before the first '(' has an empty header and is
            // skipped.
            string[] stringArr = strTemp.Split(cSplit);
            for (int iLoop = 0; iLoop < stringArr.Length; iLoop++)
            {
                creditItem item = new creditItem();
                string[] stringSplit = stringArr[iLoop].Split(')');

                if (stringSplit[0].Length > 0)
                {
                    string[] strSize = stringSplit[0].Split(',');

                    item.size = float.Parse(strSize[0], System.Globalization.CultureInfo.InvariantCulture);

                    // The text runs up to the next '(', so any line breaks after it become part of
                    // the label.
                    item.desc = stringSplit[1];

                    if (strSize.Length > 1)
                    {
                        item.m_Bold = int.Parse(strSize[1]);
                    }
                    else
                    {
                        item.m_Bold = 0;
                    }

                    if (strSize.Length > 2)
                    {
                        item.Align = int.Parse(strSize[2]);
                    }
                    else
                    {
                        item.Align = 1;
                    }

                    m_StrList.Add(item);
                }
            }
        }
        reader.Close();
        stream.Close();

        return true;
    }
}
