using UnityEngine;

/// <summary>
/// The AI constants (reaction, run, catch and throw values of the fielders and runners): the
/// same flat float table scheme as GameConfigReader, read from TBL/AIConstantsData and indexed
/// by AI_CONSTATNTS.
/// </summary>
public class AIConstantsDataReader
{
	float[] m_ConstantsData;

	public AIConstantsDataReader()
	{

	}

	~AIConstantsDataReader()
	{
		m_ConstantsData = null;
	}

	public bool Initialize()
	{
		return LoadData();
	}

	public float GetData(AI_CONSTATNTS constantsValue)
	{
		return m_ConstantsData[(int)constantsValue];
	}

	public bool LoadData()
	{
		TextAsset tBD_ConstantsData = (AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/AIConstantsData") as TextAsset);

		if (tBD_ConstantsData == null)
		{
			Debug.Log("AIConstants Data Load Failed!!");
			return false;
		}

		string[] tokens = tBD_ConstantsData.text.Split(new char[] { ',' });
		m_ConstantsData = new float[tokens.Length];

		for (int i = 0; i < tokens.Length; i++)
		{
			m_ConstantsData[i] = float.Parse(tokens[i], System.Globalization.CultureInfo.InvariantCulture);
		}

		return true;
	}

} // class AIConstantsDataReader
