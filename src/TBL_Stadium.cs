/*
 * Loads per-stadium advertisement asset names from a comma-separated table into a dictionary keyed
 * by stadium name. Each row becomes a BStadiumAd whose Init must run before parsing. Init
 * allocates the texture arrays in the slide, logo and dugout entries, which the loader then fills
 * by index. FindFromTBL looks up one stadium, and GetChargeTBL hands out the live dictionary
 * itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Holds the object, material and three texture names for one ad surface. As a struct, it is
/// initialized in place through the array index, since a copied element would not carry the change
/// back.
/// </summary>
public struct STADIUM_EXPEND
{
    public string   m_Obj;
    public string   m_Mat;
    public string[]   m_Tex;

    /// <summary>
    /// Without this call m_Tex is null. Init gives it three empty slots.
    /// </summary>
    public void Init()
    {
        m_Obj = null;
        m_Mat = null;
        m_Tex = new string[3];
    }
}


public class BStadiumAd
{
    public string m_StadiumName;

    public STADIUM_EXPEND   m_Logo;
    public STADIUM_DEFALUT[]	m_Commercial = new STADIUM_DEFALUT[3];
    public STADIUM_EXPEND[] m_Slide = new STADIUM_EXPEND[4];
    public STADIUM_EXPEND[] m_DugOut = new STADIUM_EXPEND[2];

    /// <summary>
    /// Allocates texture arrays for four slides, the logo and two dugout entries. m_Commercial is
    /// not touched here.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < 4; i++)
        {
            m_Slide[i].Init();
        }
        m_Logo.Init();
        for (int i = 0; i < 2; i++)
        {
            m_DugOut[i].Init();
        }
    }
}


public class BStadiumAdTBL : ClassObject
{
    Dictionary<string, BStadiumAd> m_GroundTBL;


    public BStadiumAdTBL()
    {
        m_GroundTBL = new Dictionary<string, BStadiumAd>();
    }
    ~BStadiumAdTBL()
    {
    }

    #region override Methods

    public override int GetClassType() { return (int)TBL_NAME.eTN_STADIUM_AD_TBL; }

    #endregion override Methods

    /// <summary>
    /// 획드를 불러들인다.
    /// </summary>
    /// <param name="tblName"></param>
    /// <returns></returns>
    private bool LoadData(string tblName)
    {
        TextAsset TexTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (TexTable == null)
        {
            Debug.LogError(" BCommonChargeTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(TexTable.bytes);
        StreamReader st = new StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (!st.EndOfStream)
        {
            line = st.ReadLine();
            string[] strTok = line.Split(',');

            BStadiumAd EventData = new BStadiumAd();
            EventData.Init();
            {
                int i = 0;
                // Each line has 45 cells in this order: stadium name; three commercial entries of
                // object, material and one texture; four slides of object, material and three
                // textures; the logo with the same five cells; then two dugout entries of five
                // cells each.
                EventData.m_StadiumName = strTok[i++];
                        

                for (int j = 0; j < 3; j++)
                {
                    EventData.m_Commercial[j].m_Obj = strTok[i++];
                    EventData.m_Commercial[j].m_Mat = strTok[i++];
                    // Commercial entries take a single texture string, unlike the three-slot
                    // arrays of the other surfaces.
                    EventData.m_Commercial[j].m_Tex = strTok[i++];
                }    
             
                for (int j = 0; j < 4; j++)
                {
                    EventData.m_Slide[j].m_Obj = strTok[i++];
                    EventData.m_Slide[j].m_Mat = strTok[i++];
                    for (int k = 0; k < 3; k++)
                    {
                        EventData.m_Slide[j].m_Tex[k] = strTok[i++];
                    }
                }              

                EventData.m_Logo.m_Obj		    = strTok[i++];
                EventData.m_Logo.m_Mat          = strTok[i++];
                for (int m = 0; m < 3; ++m)
                {
                    EventData.m_Logo.m_Tex[m]   = strTok[i++];
                }

                for (int u = 0; u < 2; u++)
                {
                    EventData.m_DugOut[u].m_Obj            = strTok[i++];
                    EventData.m_DugOut[u].m_Mat            = strTok[i++];
                    for (int z = 0; z < 3; ++z)
                    {
                        EventData.m_DugOut[u].m_Tex[z]     = strTok[i++];
                    }
                }
            }
            // The stadium name is the key, so a repeated name throws from Add.
            m_GroundTBL.Add(EventData.m_StadiumName, EventData);
        }
        Debug.LogWarning("-BStadiumAdTBL Data " + m_GroundTBL.Count + " Loaded!!");

        st.Close();
        ms.Close();
        return true;
    }

    #region public Methods

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(string StadiumName, out BStadiumAd pData)
    {
        if (m_GroundTBL.TryGetValue(StadiumName, out pData))
            return true;

        return false;
    }

    /// <summary>
    /// Returns the internal dictionary, so any change the caller makes alters the table.
    /// </summary>
    public Dictionary<string, BStadiumAd> GetChargeTBL()
    {
        return m_GroundTBL;
    }
    #endregion public Methods

}
