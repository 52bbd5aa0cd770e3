using UnityEngine;

/// <summary>
/// The values of the text-broadcast simulation (AISimulationManager): the same flat float table
/// scheme as GameConfigReader, read from TBL/AISimulationData and indexed by AI_SIMULATION_DATA.
/// GetDataInt gives a value that the simulation uses as a count or a stat threshold.
/// </summary>
public class AISimulationDataReader
{
	float[] m_SimulationData;

	public AISimulationDataReader()
	{

	}

	~AISimulationDataReader()
	{
		m_SimulationData = null;
	}

	public bool Initialize()
	{
		return LoadData();
	}

	public float GetData(AI_SIMULATION_DATA simulValue)
	{
		return m_SimulationData[(int)simulValue];
	}

	public int GetDataInt(AI_SIMULATION_DATA simulValue)
	{
		return (int)m_SimulationData[(int)simulValue];
	}

	public bool LoadData()
	{
		TextAsset tBD_SimulationData = (AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", "TBL/AISimulationData") as TextAsset);

		if (tBD_SimulationData == null)
		{
			Debug.Log("AISimulation Data Load Failed!!");
			return false;
		}

		string[] tokens = tBD_SimulationData.text.Split(new char[] { ',' });
		m_SimulationData = new float[tokens.Length];

		for (int i = 0; i < tokens.Length; i++)
		{
			m_SimulationData[i] = float.Parse(tokens[i], System.Globalization.CultureInfo.InvariantCulture);
		}

		return true;
	}

} // class AISimulationDataReader
