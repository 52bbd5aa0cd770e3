/// <summary>
/// Loads per-bone scale data from a text table in an asset bundle and applies those scales to the
/// bones of a rig. LoadScaleData resolves each row's bone name through the BipedLinker given to
/// SetBipedLinker, so that call must come first, and stores one ScaleData per name. This class is
/// not a MonoBehaviour, so its owner must call LateUpdate. LateUpdate writes each stored scale to
/// its bone only while ActiveUpdate has enabled it.
/// </summary>
public class ScaleDataManager
{
    /// <summary>
    /// Keyed by the bone name in each row's first column.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, ScaleData> m_BoneScaleList;
    private bool m_bScaleUpdate;
    private BipedLinker m_BipedLinker;

    public ScaleDataManager()
    {
        this.m_BoneScaleList = new System.Collections.Generic.Dictionary<string, ScaleData>();
    }

    ~ScaleDataManager()
    {
    }

    public void SetBipedLinker(BipedLinker bipedLinker)
    {
        this.m_BipedLinker = bipedLinker;
    }

    public void ActiveUpdate()
    {
        this.m_bScaleUpdate = true;
    }

    public void DeActiveUpdate()
    {
        this.m_bScaleUpdate = false;
    }

    public void LoadScaleData(uint UID)
    {
        // Table layout: a first line holding the row count, then rows such as
        // Bip001,0,0,0,1.1,1.1,1.1, giving a name, position x/y/z and scale x/y/z.
        UnityEngine.TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/" + UID.ToString()) as UnityEngine.TextAsset;
        System.IO.MemoryStream stream = new System.IO.MemoryStream(textAsset.bytes);
        System.IO.StreamReader streamReader = new System.IO.StreamReader(stream);
        // Cleared first so that a reload replaces the previous entries rather than merging with
        // them.
        this.m_BoneScaleList.Clear();
        string text = streamReader.ReadLine();
        int num = int.Parse(text);
        ScaleData scaleData = null;
        string[] array = null;
        UnityEngine.GameObject gameObject = null;
        UnityEngine.Vector3 vector = UnityEngine.Vector3.zero;
        UnityEngine.Vector3 vector2 = UnityEngine.Vector3.zero;

        for (int i = 0; i < num; i++)
        {
            text = streamReader.ReadLine();
            array = text.Split(new char[]
            {
                ','
            });
            // If the linker returns null for a name, the entry is still stored, and LateUpdate
            // skips it.
            gameObject = this.m_BipedLinker.FindBiped(array[0]);
            // float.Parse uses the invariant culture, so numbers read with a decimal dot in every
            // locale.
            vector.x = float.Parse(array[1], System.Globalization.CultureInfo.InvariantCulture);
            vector.y = float.Parse(array[2], System.Globalization.CultureInfo.InvariantCulture);
            vector.z = float.Parse(array[3], System.Globalization.CultureInfo.InvariantCulture);
            vector2.x = float.Parse(array[4], System.Globalization.CultureInfo.InvariantCulture);
            vector2.y = float.Parse(array[5], System.Globalization.CultureInfo.InvariantCulture);
            vector2.z = float.Parse(array[6], System.Globalization.CultureInfo.InvariantCulture);
            scaleData = new ScaleData();
            scaleData.SetGameObject(gameObject);
            scaleData.SetLocalPosition(vector);
            scaleData.SetLocalScale(vector2);
            // Dictionary.Add throws on a repeated bone name, so each name may appear only once per
            // table.
            this.m_BoneScaleList.Add(array[0], scaleData);
        }

        streamReader.Close();
        stream.Close();
    }

    public void LateUpdate()
    {
        if (this.m_bScaleUpdate)
        {
            foreach (System.Collections.Generic.KeyValuePair<string, ScaleData> current in this.m_BoneScaleList)
            {
                if (current.Value.GetGameObject() != null)
                {
                    // Only the scale is written. The stored position is not applied here.
                    current.Value.GetGameObject().transform.localScale = current.Value.GetLocalScale();
                }

            }

        }

    }
}
