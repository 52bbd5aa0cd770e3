/*
 * Loads per-camera settings from a comma-separated table in the AssetBundle_TBL bundle into a
 * dictionary keyed by eCameraType, and lets callers fetch one entry by type. Initialize must run
 * before FindFromTBL, because only LoadData fills the dictionary. Each line becomes a new
 * BCameraData with a position, rotation, field of view, clip distances, light intensity and light
 * color.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

/// <summary>
/// The field initializers give the values a BCameraData has before parsing; LoadData overwrites
/// every field from its line.
/// </summary>
public class BCameraData
{
	public eCameraType	m_eCameraType		= eCameraType.eCT_NONE;
	public Vector3	    m_v3Position		= Vector3.zero;
	public Vector3	    m_v3Rotation		= Vector3.zero;
	public float	    m_fFOV				= 20;
	public float	    m_fNear			    = 3;
	public float	    m_fFar				= 300;
    public float        m_LightIntensity    = 0.4f;
    public Color        m_LightColor        = Color.white;
}

public class BCameraDataTBL : ClassObject
{
    private Dictionary<eCameraType, BCameraData>	m_CameraDataTBL;



    public BCameraDataTBL()
    {
            m_CameraDataTBL = new Dictionary<eCameraType, BCameraData>();
    }
    ~BCameraDataTBL()
    {

    }
    public override int GetClassType()
    {
		return (int)CLASS_OBJECT.eCO_CAMERA_TBL;
    }

    private bool LoadData(string tblName)
    {
        TextAsset pTxt = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (pTxt == null)
        {
            Debug.LogError(" BCameraDataTBL LoadData Resource Error!!");
            return false;
        }

        MemoryStream	Stream	= new MemoryStream(pTxt.bytes);
        StreamReader	rd		= new StreamReader(Stream, System.Text.Encoding.UTF8);
        String	        line	= null;

        // Reusing vec3 and color across lines does not link entries, because Vector3 and Color are
        // structs and each assignment copies the value. Only r, g and b are set later, so alpha
        // keeps the 1 from Color.white.
        Vector3     vec3        = Vector3.zero;
        Color       color       = Color.white;
        while (!rd.EndOfStream)
        {

            line		= rd.ReadLine();
            String[]	split	= line.Split(',');

            BCameraData pCameraData = new BCameraData();

            int tempIndex = 0;
			
            pCameraData.m_eCameraType		= (eCameraType)uint.Parse(split[tempIndex++]);
            // The second column is skipped and never read.
            tempIndex++;

            // Floats are parsed with the invariant culture, so a dot is the decimal separator
            // whatever the device locale.
            vec3.x							= float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);
            vec3.y							= float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);
            vec3.z							= float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);

            pCameraData.m_v3Position        = vec3;

            vec3.x							= float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);
            vec3.y							= float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);
            vec3.z							= float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);

            pCameraData.m_v3Rotation        = vec3;

            pCameraData.m_fFOV				= float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);
            pCameraData.m_fNear			    = float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);
            pCameraData.m_fFar				= float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);

            pCameraData.m_LightIntensity    = float.Parse(split[tempIndex++], CultureInfo.InvariantCulture);

            // Color columns are integers from 0 to 255, scaled into Unity's 0 to 1 range; for
            // example, 128 becomes about 0.502.
            color.r                         = int.Parse(split[tempIndex++]) / 255.0f;
            color.g                         = int.Parse(split[tempIndex++]) / 255.0f;
            color.b                         = int.Parse(split[tempIndex++]) / 255.0f;

            pCameraData.m_LightColor        = color;

            // Add throws on a repeated camera type, so each type may appear on only one line.
            m_CameraDataTBL.Add(pCameraData.m_eCameraType, pCameraData);
        }

        Debug.LogWarning("-BCameraDataTBL m_CameraDataTBL Data " + m_CameraDataTBL.Count + " Loaded!!");
        rd.Close();
        Stream.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

	/// <summary>
	/// Returns false when the type has no row, leaving pData null.
	/// </summary>
	public bool FindFromTBL(eCameraType cameraType,out BCameraData pData)
	{		
		if(m_CameraDataTBL.TryGetValue(cameraType, out pData))
		{
			return true;
		}
		return false;
	}

}
