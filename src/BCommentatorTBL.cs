/*
 * Declares the row types for the commentator tables and loads the situation table, in which each
 * line gives a type ID, a priority and up to ten list IDs. LoadData stores rows in file order.
 * GetCommentatorData returns the first row whose TypeID equals the situation value.
 * BCommentatorListData is the row type that BCommentatorListTBL fills.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class BCommentatorData
{
    public ushort TypeID;
    public byte Priority;
    /// <summary>
    /// Has ten slots, and LoadData sets each of them, writing 0 where a column is empty.
    /// </summary>
    public uint[] CommentatorList = new uint[10];
};

public class BCommentatorListData
{
    public uint GroupUID;
    public string FileName;
    public ushort Func;
    public uint Param;
}

public class BCommentatorTBL : ClassObject
{
    private List<BCommentatorData> m_CommentatorTBL;

    public BCommentatorTBL()
    {
        m_CommentatorTBL = new List<BCommentatorData>(); 
    }
    ~BCommentatorTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_COMMENTATOR_LIST_TBL;
    }

    private bool LoadData(string tblName)
    {
		TextAsset pTxt = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (pTxt == null)
        {
            Debug.LogError(" BCommentatorTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream Stream = new MemoryStream(pTxt.bytes);
        StreamReader rd = new StreamReader(Stream, System.Text.Encoding.UTF8);
        String line = null;
        while (!rd.EndOfStream)
        {
            line = rd.ReadLine();
            String[] split = line.Split(',');
            
            BCommentatorData pCommentary = new BCommentatorData();

            int tempIndex = 0;
            pCommentary.TypeID	    = ushort.Parse(split[tempIndex++]);
            // The second column is skipped.
            tempIndex++;
            pCommentary.Priority    = byte.Parse(split[tempIndex++]);

            // Reads exactly ten columns after Priority, so each line needs at least thirteen
            // fields even when the trailing slots are empty. For example, an empty field between
            // two commas is stored as 0.
            for (int iRow = 0; iRow < 10; ++iRow)
			{
                pCommentary.CommentatorList[iRow] = 0;
				if (split[tempIndex] != string.Empty)
				{
                    pCommentary.CommentatorList[iRow] = uint.Parse(split[tempIndex]);
				}	
                ++tempIndex;
            }
            m_CommentatorTBL.Add(pCommentary);
        }
        Debug.LogWarning("-BBroadcastingTBL Data " + m_CommentatorTBL.Count + " Loaded!!");
        rd.Close();
        Stream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);    
    }

    /// <summary>
    /// A linear scan that returns the first match, so with repeated TypeIDs the earlier row wins;
    /// it returns null when no row matches.
    /// </summary>
    public BCommentatorData GetCommentatorData(COMMENTATOR_SITUATION Situtation)
    {
        for (int iRow = 0; iRow < m_CommentatorTBL.Count; ++iRow)
        {
            if ((int)Situtation == m_CommentatorTBL[iRow].TypeID)
            {
                return m_CommentatorTBL[iRow];
            }
        }
        return null;
    }
}
