/*
 * Loads a table of float constants in which each CSV row holds a normal value and a hard value,
 * and stores them in two parallel arrays indexed by row number. Initialize must run before any
 * lookup. SetLevel chooses which array GetGlobalconstValue reads. The row order of the file must
 * match the numeric values of GLOBAL_CONST_TYPE.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Globalization;

// 데이터 테이블 클래스
public class BGlobalConstTBL : ClassObject
{
    private float[] m_GlobalConstDataNormalList; // 클라이언트에서 사용될 데이터 리스트
    private float[] m_GlobalConstDataHardList; // 클라이언트에서 사용될 데이터 리스트

    private GLOBAL_CONST_LEVEL m_Level;
    
    public BGlobalConstTBL()
    {
        // Fixed capacity of 130: a table with more rows throws IndexOutOfRangeException during
        // loading, and entries for rows never read stay 0.
        m_GlobalConstDataNormalList = new float[130];
        m_GlobalConstDataHardList = new float[130];
    }
    ~BGlobalConstTBL() { }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_BGLOBAL_CONST_TBL; }

    // CSV 파일에서 데이터 리스트를 읽어, 상수 데이터 리스트 생성
    private bool LoadData(string tblName)
    {
        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BGlobalConstTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        // Row index shared by both arrays, so line k of the file fills slot k; a row "1.5,2" read
        // third sets normal[2] = 1.5 and hard[2] = 2.
        int nCheckCount = 0;
        string Line = null;
        while (sr.EndOfStream == false)
        {
            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');
            int i = 0;
            // float.Parse uses the invariant culture, so dotted decimals are read the same on
            // every device locale.
            m_GlobalConstDataNormalList[nCheckCount] = float.Parse(Temp[i++], CultureInfo.InvariantCulture);
            m_GlobalConstDataHardList[nCheckCount++] = float.Parse(Temp[i++], CultureInfo.InvariantCulture);
        }
        Debug.LogWarning("-Player m_CommonTipStringTBL Data " + m_GlobalConstDataNormalList.Length + " Loaded!!");
        sr.Close();
        ms.Close();

        return true;
    }

    // 초기화
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public void SetLevel(GLOBAL_CONST_LEVEL level)
    {
        m_Level = level;
    }

    public float GetGlobalconstValue(GLOBAL_CONST_TYPE type)
    {
        // Only GCL_NORMAL reads the normal list; every other level reads the hard list.
        if (m_Level == GLOBAL_CONST_LEVEL.GCL_NORMAL)
            return m_GlobalConstDataNormalList[(int)type];
        else
            return m_GlobalConstDataHardList[(int)type];
    }


}
