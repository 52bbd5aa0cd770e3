/*
 * Keeps an in-memory list of BALLDATA presets and lets callers add, edit, delete, look up, step
 * through and save them. The presets come from a line-per-value text table in an asset bundle.
 * Initialize creates the list, sets a default zone width and calls LoadDataAndroid, which feeds
 * LoadDataFromStream. That method refills the list and moves m_LastID past the last loaded ID, so
 * GetID keeps producing new IDs. SaveData writes the list back in the same line order
 * LoadDataFromStream reads, and m_currIndex is a cursor shared by the current, previous and next
 * getters.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

public class BallDataReader
{
	[HideInInspector]
    public List<BALLDATA> m_BallList;
    /// <summary>
    /// Next ID that GetID hands out; LoadDataFromStream overwrites it from the loaded records.
    /// </summary>
    protected int m_LastID = 1000000;
    /// <summary>
    /// Cursor for GetCurrentBallData, GetPrevBallData and GetNextBallData; DeleteData sets it back
    /// to 0.
    /// </summary>
    int m_currIndex;
    protected float m_zoneWidth = 1f;

    public float ZoneWidth { get { return m_zoneWidth; } set { m_zoneWidth = value; } }

    /// <summary>
    /// Post-increment returns the current value and then bumps it, so the first call returns
    /// 1000000 and the next returns 1000001.
    /// </summary>
    int GetID()
    {
        return m_LastID++;
    }


    /// <summary>
    /// The list is created before loading so that Clear in LoadDataFromStream has a list to empty.
    /// The 1f width is a default that the table's first line then replaces.
    /// </summary>
    public bool Initialize()
    {
        m_BallList = new List<BALLDATA>();

        ZoneWidth = 1f;

        return LoadDataAndroid();
    }
    /// <summary>
    /// Copies the first count entries of SPMax and SPMin into new arrays of length count, so both
    /// inputs need at least count elements or the copy throws IndexOutOfRangeException. Later
    /// changes to the caller's arrays do not reach the stored preset. Names are not checked for
    /// duplicates, and name-based lookups only ever find the first match.
    /// </summary>
    public void InsertData(string name, int count, Vector3[] SPMax, Vector3[] SPMin,
                            float fInTime, float fOutTime,
                            float fMinSpeed, float fMaxSpeed,
                            float fThrowViewThrowRatio, float fHitViewThrowRatio)
    {
        BALLDATA data = new BALLDATA();

        data.ID = GetID();
        data.dataname = name;
        data.count = count;

        data.SPMax = new Vector3[count];
        data.SPMin = new Vector3[count];

        data.fInTime = fInTime;
        data.fOutTime = fOutTime;

        data.fMinSpeed = fMinSpeed;
        data.fMaxSpeed = fMaxSpeed;

        data.fThrowViewThrowRatio = fThrowViewThrowRatio;
        data.fHitViewThrowRatio = fHitViewThrowRatio;

        for (int i = 0; i < count; i++)
        {
            data.SPMax[i] = SPMax[i];
            data.SPMin[i] = SPMin[i];
        }

        m_BallList.Add(data);
    }

    /// <summary>
    /// Adds a preset with only a new ID and the name set. It returns the same object that sits in
    /// the list, so the caller fills in the rest in place.
    /// </summary>
    public BALLDATA InsertData(string name)
    {
        BALLDATA data = new BALLDATA();

        data.ID = GetID();
        data.dataname = name;

        m_BallList.Add(data);

        return data;
    }

    /// <summary>
    /// Removes only the first preset with a matching name. Returning right after Remove keeps the
    /// foreach from advancing over the changed list. The cursor goes back to 0 whether or not a
    /// match was found.
    /// </summary>
    public void DeleteData(string name)
    {
        foreach (BALLDATA data in m_BallList)
        {
            if (data.dataname == name)
            {
                m_BallList.Remove(data);
               
                m_currIndex = 0;

                return;
            }
        }

        m_currIndex = 0;
    }

    void Clear()
    {
        m_BallList.Clear();
    }

    /// <summary>
    /// One value per line: zone width, preset count, then for each preset its ID, name, point count
    /// n, 3n SPMax lines (x, y, z per point), 3n SPMin lines, in time, out time, min speed, max
    /// speed and the two ratios. For n = 2 a preset takes 3 + 6 + 6 + 6 = 21 lines. A missing or
    /// unparsable line throws from Parse.
    /// </summary>
    bool LoadDataFromStream(StreamReader reader)
    {
        // The list is emptied first, so a load replaces the presets instead of adding to them.
        Clear();

        string strLine;

        strLine = reader.ReadLine();
        // Parsed as float to match ZoneWidth, so a file value such as 1.5 reads back.
        ZoneWidth = float.Parse(strLine, CultureInfo.InvariantCulture);

        strLine = reader.ReadLine();

        int count = int.Parse(strLine);

        Vector3 vec3;
        BALLDATA data = null;

        for (int index = 0; index < count; ++index)
        {
            data = new BALLDATA();

            strLine = reader.ReadLine();
            data.ID = int.Parse(strLine);

            // Tracks the ID of the last record read, not the largest. With IDs 1000000 then
            // 1000001, m_LastID ends at 1000001, and the increment after the loop makes the next
            // GetID return 1000002.
            m_LastID = data.ID;

            data.dataname = reader.ReadLine();

            strLine = reader.ReadLine();
            data.count = int.Parse(strLine);

            data.SPMax = new Vector3[data.count];

            for (int index2 = 0; index2 < data.count; ++index2)
            {
                strLine = reader.ReadLine();
                vec3.x = float.Parse(strLine, CultureInfo.InvariantCulture);

                strLine = reader.ReadLine();
                vec3.y = float.Parse(strLine, CultureInfo.InvariantCulture);

                strLine = reader.ReadLine();
                vec3.z = float.Parse(strLine, CultureInfo.InvariantCulture);

                data.SPMax[index2] = vec3;
            }

            data.SPMin = new Vector3[data.count];

            for (int index2 = 0; index2 < data.count; ++index2)
            {
                strLine = reader.ReadLine();
                vec3.x = float.Parse(strLine, CultureInfo.InvariantCulture);

                strLine = reader.ReadLine();
                vec3.y = float.Parse(strLine, CultureInfo.InvariantCulture);

                strLine = reader.ReadLine();
                vec3.z = float.Parse(strLine, CultureInfo.InvariantCulture);

                data.SPMin[index2] = vec3;
            }

            strLine = reader.ReadLine();
            data.fInTime = float.Parse(strLine, CultureInfo.InvariantCulture);

            strLine = reader.ReadLine();
            data.fOutTime = float.Parse(strLine, CultureInfo.InvariantCulture);

            strLine = reader.ReadLine();
            data.fMinSpeed = float.Parse(strLine, CultureInfo.InvariantCulture);

            strLine = reader.ReadLine();
            data.fMaxSpeed = float.Parse(strLine, CultureInfo.InvariantCulture);

            strLine = reader.ReadLine();
            data.fThrowViewThrowRatio = float.Parse(strLine, CultureInfo.InvariantCulture);

            strLine = reader.ReadLine();
            data.fHitViewThrowRatio = float.Parse(strLine, CultureInfo.InvariantCulture);

            m_BallList.Add(data);
        }

        // Moves one past the last loaded ID; with a count of 0 it only steps the previous value by
        // one.
        ++m_LastID;

        // Closing the reader also closes the stream it wraps, so this method takes ownership of
        // both.
        reader.Close();

        return true;
    }
    /// <summary>
    /// Loads the table as a TextAsset from the asset bundle and wraps its bytes in a memory stream,
    /// which LoadDataFromStream closes when it finishes.
    /// </summary>
    public bool LoadDataAndroid()
    {
        TextAsset file = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/BallData") as TextAsset;

        MemoryStream memStream = new MemoryStream(file.bytes);
        StreamReader reader = new StreamReader(memStream);

        return LoadDataFromStream(reader);
    }
   
    public void SaveData()
    {
        // The relative path resolves against the process's current directory, and CreateText
        // overwrites any existing file. Loading reads from the asset bundle, not from this path.
        // The output follows the exact line order LoadDataFromStream expects, so a change on
        // either side has to be mirrored on the other.
        FileInfo info = new FileInfo("./Assets/Resources/BallData.txt");

        StreamWriter write = info.CreateText();

        // Floats are written with the invariant culture, matching float.Parse on load.
        write.WriteLine(ZoneWidth.ToString(CultureInfo.InvariantCulture));
        write.WriteLine(m_BallList.Count.ToString());

        foreach (BALLDATA data in m_BallList)
        {
            write.WriteLine(data.ID.ToString());
            write.WriteLine(data.dataname);
            write.WriteLine(data.count.ToString());

            // Writes data.count points from each array, so SPMax and SPMin must hold at least that
            // many entries.
            for (int i = 0; i < data.count; ++i)
            {
                write.WriteLine(data.SPMax[i].x.ToString(CultureInfo.InvariantCulture));
                write.WriteLine(data.SPMax[i].y.ToString(CultureInfo.InvariantCulture));
                write.WriteLine(data.SPMax[i].z.ToString(CultureInfo.InvariantCulture));
            }

            for (int i = 0; i < data.count; ++i)
            {
                write.WriteLine(data.SPMin[i].x.ToString(CultureInfo.InvariantCulture));
                write.WriteLine(data.SPMin[i].y.ToString(CultureInfo.InvariantCulture));
                write.WriteLine(data.SPMin[i].z.ToString(CultureInfo.InvariantCulture));
            }

            write.WriteLine(data.fInTime.ToString(CultureInfo.InvariantCulture));
            write.WriteLine(data.fOutTime.ToString(CultureInfo.InvariantCulture));

            write.WriteLine(data.fMinSpeed.ToString(CultureInfo.InvariantCulture));
            write.WriteLine(data.fMaxSpeed.ToString(CultureInfo.InvariantCulture));

            write.WriteLine(data.fThrowViewThrowRatio.ToString(CultureInfo.InvariantCulture));
            write.WriteLine(data.fHitViewThrowRatio.ToString(CultureInfo.InvariantCulture));
        }

        write.Close();
    }
    /// <summary>
    /// Linear search by ID; returns null when no preset has that ID.
    /// </summary>
    public BALLDATA GetBallData(int ID)
    {
        for (int i = 0; i < m_BallList.Count; ++i)
        {
            if (m_BallList[i].ID == ID)
            {
                return m_BallList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Needs a non-empty list: on an empty one the index throws ArgumentOutOfRangeException before
    /// ID is set.
    /// </summary>
    public BALLDATA Get1stBallData(out int ID)
    {
        ID = m_BallList[0].ID;
        return m_BallList[0];
    }
    /// <summary>
    /// Unity's int Random.Range excludes the upper bound, so passing Count lets every preset be
    /// chosen; with a single preset it returns index 0.
    /// </summary>
    public BALLDATA GetRandomBallData()
    {
        int nIndex = Random.Range(0, m_BallList.Count);

        return m_BallList[nIndex];
    }

   

    /// <summary>
    /// Returns the first preset with that name, or null; later presets with the same name are never
    /// reached.
    /// </summary>
    public BALLDATA GetBallData(string ballDataName)
    {
        foreach (BALLDATA data in m_BallList)
        {
            if (data.dataname == ballDataName)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null when the cursor is at or past the end, as on an empty list, where 0 &gt;= 0.
    /// </summary>
    public BALLDATA GetCurrentBallData()
    {
        if (m_currIndex >= m_BallList.Count)
            return null;

        return m_BallList[m_currIndex];
    }
    /// <summary>
    /// Steps the cursor back and clamps it at 0, so calling this on the first preset returns that
    /// preset again. The list must not be empty.
    /// </summary>
    public BALLDATA GetPrevBallData()
    {
        m_currIndex--;

        if (m_currIndex < 0)
            m_currIndex = 0;

        return m_BallList[m_currIndex];
    }
    /// <summary>
    /// Steps forward and clamps at Count - 1. With three presets and the cursor at 2, the cursor
    /// stays at 2 and the last preset is returned.
    /// </summary>
    public BALLDATA GetNextBallData()
    {
        m_currIndex++;

        if (m_currIndex >= m_BallList.Count)
            m_currIndex = m_BallList.Count - 1;

        return m_BallList[m_currIndex];
    }

    /// <summary>
    /// Edits the first preset whose name matches; SPMax and SPMin are both reallocated to count.
    /// </summary>
    public void EditBallData(string name, int count, Vector3[] SPMax, Vector3[] SPMin,
                           float fInTime, float fOutTime,
                           float fMinSpeed, float fMaxSpeed,
                           float fThrowViewThrowRatio, float fHitViewThrowRatio)
    {

        // ID and name are kept as they are, and if no preset has the name the call changes
        // nothing. Both input arrays need at least count entries. The copies are new arrays, so
        // the caller's arrays stay separate from the stored preset.
        foreach (var data in m_BallList)
        {
            if (data.dataname == name)
            {
                data.count = count;

                data.SPMax = null;
                data.SPMax = new Vector3[count];


                for (int i = 0; i < count; i++)
                {
                    data.SPMax[i] = SPMax[i];
                }

                data.SPMin = new Vector3[count];

                for (int i = 0; i < count; i++)
                {
                    data.SPMin[i] = SPMin[i];
                }


                data.fInTime = fInTime;
                data.fOutTime = fOutTime;

                data.fMinSpeed = fMinSpeed;
                data.fMaxSpeed = fMaxSpeed;

                data.fThrowViewThrowRatio = fThrowViewThrowRatio;
                data.fHitViewThrowRatio = fHitViewThrowRatio;

                return;
            }
        }
    }

} // BallDataReader
