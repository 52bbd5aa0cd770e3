/*
 * Switches a stadium sky box between noon, sunset and night looks and crossfades its shader blend.
 * SetDayLight lazily finds the sky box, light ray and lens flare, loads two material pairs from
 * asset bundles, swaps one pair in and arms the timer for sunset and night. Update then feeds Time
 * / m_fCrossfadeTime into each material's _Blend until the crossfade time passes.
 */
using UnityEngine;

public class DayLightManager : MonoBehaviour
{
    public  float           m_fCrossfadeTime    =   1.0f;

    private     GameObject          m_WorldSkyBox;
    private     GameObject          m_StadiumLightRay;
    private     GameObject          m_LensFlare;
    private     Material[]          m_MaterialList1;
    private     Material[]          m_MaterialList2;

    /// <summary>
    /// Read only for noon, where it hides the lens flare; a change shows on the next state change.
    /// </summary>
    private     bool                m_bDome             =   false;

    private     DAY_LIGHT_STATE     m_State             =   DAY_LIGHT_STATE.eDLS_NONE;
    private     CustomTimer         m_Timer             =   new CustomTimer();

    /// <summary>
    /// Defaults; BuildWorldSkyBox replaces both from the sky box's first material name.
    /// </summary>
    private     string              m_strMat1Head       =   "SKB0_";
    private     string              m_strMat2Head       =   "SKB1_";
    // Use this for initialization
    void Start()
    {
        m_WorldSkyBox           =   GameObject.Find("WORLD_SKY_BOX");
        m_StadiumLightRay = GameObject.Find("LIGHT_RAY");
        m_LensFlare = GameObject.Find("LENS_FLARE");
    }

    private bool BuildWorldSkyBox(GameObject skybox)
    {
        // The first three characters of the current material name become the prefix, so a name
        // starting "SKB" gives "SKB0_" and "SKB1_"; Substring throws on shorter names.
        string strName = skybox.renderer.materials[0].name;
        m_strMat1Head = strName.Substring(0, 3) + "0_";
        m_strMat2Head = strName.Substring(0, 3) + "1_";
        Debug.LogWarning(" World SkyBox Header1 : " + m_strMat1Head + ", Header2 : " + m_strMat2Head);
        m_MaterialList1     = new Material[2];
        m_MaterialList2     = new Material[2];
        try
        {
            for (int i = 0; i < 2; ++i)
            {
                // Each list gets indices 0 and 1, loaded from bundle "AssetBundle_SkyBox_" plus
                // head and index under the current ground file path; any exception makes the build
                // return false.
                string strPath  =   "Material/" + "Material" + GlobalData.g_groundFileName + "/" + m_strMat1Head + i;
                m_MaterialList1[i]  =   AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_SkyBox_" + m_strMat1Head + i, strPath, true) as Material;

                strPath = "Material/" + "Material" + GlobalData.g_groundFileName + "/" + m_strMat2Head + i;
                m_MaterialList2[i]  =   AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_SkyBox_" + m_strMat2Head + i, strPath, true) as Material;
            }   
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.LogError("BuildWorldSkyBox 3!!" + e.StackTrace);
            return false;
        }

        m_Timer.Active = false;
        return true;
    }

    private void SetMaterialList1(float fBlend)
    {
        if (m_WorldSkyBox == null)
        {
			return;
		}

		m_WorldSkyBox.renderer.materials        =   m_MaterialList1;
		for (int i = 0; i < m_WorldSkyBox.renderer.materials.Length; ++i)
        {
            m_WorldSkyBox.renderer.materials[i].SetFloat("_Blend", fBlend);
        }

    }

	private void SetMaterialList2(float fBlend) {
        
		if (m_WorldSkyBox == null)
        {
			return;
		}

		m_WorldSkyBox.renderer.materials        =   m_MaterialList2;
		for (int i = 0; i < m_WorldSkyBox.renderer.materials.Length; ++i)
        {
            m_WorldSkyBox.renderer.materials[i].SetFloat("_Blend", fBlend);
        }

    }

    private void SetBlend(float fBlend)
    {
        if (m_WorldSkyBox == null)
        {
			return;
		}

		for (int i = 0; i < m_WorldSkyBox.renderer.sharedMaterials.Length; ++i)
        {
			m_WorldSkyBox.renderer.materials[i].SetFloat("_Blend", fBlend);
		}
    }

	public void SetDome(bool bDome) {
		m_bDome = bDome;
	}

	public void SetDayLight(DAY_LIGHT_STATE dlState) {
        if (dlState == m_State)
        {
			return;
		}

		// A failed build clears the reference and returns before m_State changes, so the next call
		// retries; if no sky box exists, the call carries on and the material setters do nothing.
		if (m_WorldSkyBox == null || m_MaterialList1 == null)
        {
			m_WorldSkyBox	=	GameObject.Find("WORLD_SKY_BOX");
			if (m_WorldSkyBox != null && !BuildWorldSkyBox(m_WorldSkyBox))
			{
				m_WorldSkyBox	=	null;
				return;
			}
		}

		// Without the light ray or lens flare the call returns with m_State unchanged.
		if (m_StadiumLightRay == null)
        {
			m_StadiumLightRay	=	GameObject.Find("LIGHT_RAY");
			if (m_StadiumLightRay == null)
				return;
		}
		
		if (m_LensFlare == null)
        {
			m_LensFlare	=	GameObject.Find("LENS_FLARE");
			if (m_LensFlare == null)
				return;
		}		

		switch(dlState) {
		case	DAY_LIGHT_STATE.eDLS_NOON:
			SetMaterialList1(0.0f);
			m_Timer.Active	=	false;
			m_StadiumLightRay.SetActive(false);
			m_LensFlare.SetActive(!m_bDome);
			Debug.LogWarning(" SetDayLight : " + dlState);
			break;
		case	DAY_LIGHT_STATE.eDLS_SUNSET:
			SetMaterialList1(0.0f);
			// Setting Active also resets the timer to zero, so Update restarts the blend from 0.
			m_Timer.Active	=	true;
			m_StadiumLightRay.SetActive(true);
			m_LensFlare.SetActive(false);
			Debug.LogWarning(" SetDayLight : " + dlState);
			break;
		case	DAY_LIGHT_STATE.eDLS_NIGHT:
			SetMaterialList2(0.0f);
			m_Timer.Active	=	true;
			m_StadiumLightRay.SetActive(true);
			m_LensFlare.SetActive(false);
			Debug.LogWarning(" SetDayLight : " + dlState);
			break;
		}

		// A state with no case changes no objects but is still recorded.
		m_State	=	dlState;
	}

	// Update is called once per frame
	void Update() {
        if (!m_Timer.Active)
        {
            return;
        }


		m_Timer.Time	+=	Time.deltaTime;
		if (m_Timer.Time <= m_fCrossfadeTime) {
			// With m_fCrossfadeTime 1.0, 0.25 seconds in gives blend 0.25; once time passes the
			// limit the timer stops.
			float fBlend	=	m_Timer.Time / m_fCrossfadeTime;
            SetBlend(fBlend);
		}
		else {
			m_Timer.Active	=	false;
		}
	}
	
}
