/*
 * Loads commentator list rows from a comma-separated table in the AssetBundle_TBL bundle into a
 * flat list kept in file order. GetCommentatorListData then collects the rows of one group by
 * scanning the whole list each call. Initialize must run first, or every group comes back empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class BCommentatorListTBL : ClassObject
{
    List<BCommentatorListData> m_CommentatorListTBL;

    public BCommentatorListTBL()
    {
        m_CommentatorListTBL = new List<BCommentatorListData>(); 
    }
    ~BCommentatorListTBL()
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
            Debug.LogError(" BCommentatorListTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream Stream = new MemoryStream(pTxt.bytes);
        StreamReader rd = new StreamReader(Stream, System.Text.Encoding.UTF8);
        String line = null;
        while (!rd.EndOfStream)
        {
            line = rd.ReadLine();
            String[] split = line.Split(',');
            
            BCommentatorListData pCommentator = new BCommentatorListData();

            int tempIndex = 0;

            pCommentator.GroupUID		= uint.Parse(split[tempIndex++]);
            // FileName is kept as raw text; it cannot hold a comma, because the line is split on
            // every comma.
            pCommentator.FileName		= split[tempIndex++];
            // The third column is skipped, so Func and Param come from the fourth and fifth
            // columns.
            tempIndex++;
            pCommentator.Func		    = ushort.Parse(split[tempIndex++]);
            pCommentator.Param	        = uint.Parse(split[tempIndex++]);

            m_CommentatorListTBL.Add(pCommentator);
        }
        Debug.LogWarning("-BBroadcastingTBL Data " + m_CommentatorListTBL.Count + " Loaded!!");
        rd.Close();
        Stream.Close();
        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);    
    }

    //CommentatorListGroup
    public void GetCommentatorListData(uint GroupID, out List<BCommentatorListData> CommentatorListGroup)
    {
        // A new list is built on every call, so changing it does not affect the table. An unknown
        // GroupID yields an empty list rather than null, and matching rows keep their table order.
        CommentatorListGroup = new List<BCommentatorListData>();
        CommentatorListGroup.Clear();
        for (int iRow = 0; iRow < m_CommentatorListTBL.Count; ++iRow)
        {
            if (m_CommentatorListTBL[iRow].GroupUID == GroupID)
            {
                CommentatorListGroup.Add(m_CommentatorListTBL[iRow]);
            }
        }
    }
}
