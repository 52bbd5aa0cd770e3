/*
 * Indexes this character's child objects by name and gathers their LevelOfDetail components; Start
 * triggers this through Initialize, and FindBiped then fetches skin meshes, the Bip001 bones, the
 * shadow objects and the name and attribute labels from that map. Each frame, Update first asks
 * the LOD children whether any is visible and stores the answer in m_bPrevView; when nothing is
 * visible, both Update and LateUpdate skip their work. Otherwise Update chooses an LOD level from
 * the character's height on screen and keeps the name card over the footstep bone. LateUpdate
 * moves the shadow objects under the same bone and runs the scale data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BipedLinker : MonoBehaviour
{
	/// <summary>
	/// LOD0 is the most detailed level; its integer value is what LevelOfDetail.ProcessLOD
	/// receives.
	/// </summary>
	private enum LOD_LEVEL
	{
		LOD0,
        LOD1,
        LOD2
	}
    /// <summary>
    /// Both limits are fractions of screen height: 0.1 and above gives LOD0, 0.04 up to 0.1 gives
    /// LOD1, and below 0.04 gives LOD2.
    /// </summary>
    private const float cf_DistanceLOD1 = 0.1f;
    private const float cf_DistanceLOD2 = 0.04f;
    /// <summary>
    /// Names must be unique, because Dictionary.Add throws on a repeated key.
    /// </summary>
    Dictionary<string, GameObject> m_BipedFinder;
	ScaleDataManager m_ScaleData;

    GameObject m_Biped001;
    GameObject m_BipedFootStep;
    GameObject m_SHProjector;
    GameObject m_NSShadow;

    /// <summary>
    /// Indexed by TEXTURE_MESH; a slot stays null when no child has that mesh name, and the texture
    /// and shader loops skip such slots.
    /// </summary>
    GameObject[] m_SkinMeshList;

    UILabel m_NameCard;
    BillBoard m_NameCardBoard;
    UILabel m_AttrCard;
    BillBoard m_AttrCardBoard;

    Material m_ShadowMaterial = null;
    /// <summary>
    /// Counts every child CHCallBack visits, including children whose registration threw.
    /// </summary>
    int m_ChildCount = 0;

    SHADOW_OPTION m_ShadowOption;

    List<LevelOfDetail> m_LodManagerList = null;

	/// <summary>
	/// Mirrors the value written to each SkinnedMeshRenderer.updateWhenOffscreen.
	/// </summary>
	private bool m_bCulling = true;
	
    private LOD_LEVEL m_LODLevel = LOD_LEVEL.LOD0;

    private bool m_bFullLOD = false;

	/// <summary>
	/// Written by Update and read by LateUpdate, so both skip the same frames.
	/// </summary>
	private bool m_bPrevView = true;

    /// <summary>
    /// If a child's name is already registered, Add throws before the LOD lookup, so that child's
    /// LevelOfDetail is never collected. The exception is logged with the owning player's role and
    /// name, and the counter still advances.
    /// </summary>
    void CHCallBack(GameObject child)
    {
        try
        {
	        m_BipedFinder.Add(child.name, child);
	        LevelOfDetail lodChild = child.GetComponent<LevelOfDetail>();
	        if (lodChild != null)
	        {
		        m_LodManagerList.Add(lodChild);
	        }
        }
        catch (System.Exception ex)
        {
            // This logging path needs a LinkData on this object and an AIPlayer from it.
            LinkData ld = gameObject.GetComponent<LinkData>();
            AIPlayer aip = ld.GetAIPlayer();
            Debug.LogError(" CHCallBack : " + child.name + ", Player = " + aip.GetAIRole()
                + ", Name = " + aip.GetCardBaseInfo().GetName()
                + ", Exception : " + ex.Message);
        }
        ++m_ChildCount;
    }


    void Start() 
    {
        Initialize();
    }

    void ClearData()
    {
	    if (m_BipedFinder != null)
	    {
		    m_BipedFinder.Clear();
	    }
	    if (m_LodManagerList != null)
	    {
		    m_LodManagerList.Clear();
	    }
    }

    public void Clear()
    {
        ClearData();
    }

    public void Initialize()
    {
        ClearData();

        m_BipedFinder = null;

        m_SkinMeshList = null;
        m_LodManagerList = null;

        m_LodManagerList = new List<LevelOfDetail>();
        m_BipedFinder = new Dictionary<string, GameObject>();
	    // Rebuilds the name map before the lookups below, so they see the current hierarchy.
	    GameObjectUtil.IterateChildren(gameObject, CHCallBack, true);

	    // The scale manager is created once and reused when Initialize runs again.
	    if (m_ScaleData == null)
	    {
		    m_ScaleData = new ScaleDataManager();
		    m_ScaleData.SetBipedLinker(this);
	    }

	    m_SkinMeshList = new GameObject[(int)TEXTURE_MESH.eTM_MAX];
	    for (TEXTURE_MESH texMesh = TEXTURE_MESH.eTM_START; texMesh < TEXTURE_MESH.eTM_MAX; ++texMesh)
	    {
		    m_SkinMeshList[(int)texMesh] = FindBiped(MotionUtil.GetMeshName(texMesh));
	    }

	    // References that are already set are kept, so a second Initialize only fills the gaps.
	    if (m_Biped001 == null) m_Biped001 = FindBiped("Bip001");
	    if (m_SHProjector == null) m_SHProjector = FindBiped("SHProjector");
	    if (m_BipedFootStep == null) m_BipedFootStep = FindBiped("Bip001 Footsteps");

	    if (m_NSShadow == null)  m_NSShadow = FindBiped("NSShadow");

        if (m_NameCard == null)
        {
            GameObject gonameCardTemp = FindBiped("NameCard");
            if (gonameCardTemp != null)
            {
                m_NameCard = gonameCardTemp.GetComponent<UILabel>();
            }
            gonameCardTemp = FindBiped("NameCardPanel");
            if (gonameCardTemp != null)
            {
                m_NameCardBoard = gonameCardTemp.GetComponent<BillBoard>();
            }
        }

        if (m_AttrCard == null)
        {
            GameObject goAttrCardTemp = FindBiped("AnimName");
            if (goAttrCardTemp != null)
            {
                m_AttrCard = goAttrCardTemp.GetComponent<UILabel>();
                m_AttrCardBoard = goAttrCardTemp.GetComponent<BillBoard>();
            }
        }

        MonoBehaviourExtend mgr = GlobalData.GetGameManager();
        // In the logo scene with shadows turned off, the projector is hidden; this needs the
        // SHProjector child to have been found.
        if (mgr != null && mgr.GetClassType() == CLASS_TYPE.CT_LOGO_SCENE_MGR && GlobalData.g_bUseShadow == false)
        {
            m_SHProjector.SetActive(false);
        }

        // Reapplies the stored option. On the first run this is the enum's default value.
        ApplyShadowOption(m_ShadowOption);

	    ResetShader();
    }

	void CullingCallBack(GameObject child)
	{	
		SkinnedMeshRenderer smr = child.GetComponent<SkinnedMeshRenderer>();
		if (smr != null)
		{
			smr.updateWhenOffscreen = m_bCulling;
		}
	}

	public bool GetCulling()
	{
		return m_bCulling;
	}
	
	public void EnableCulling()
	{
		if (m_bCulling) return;

		m_bCulling = true;
		GameObjectUtil.IterateChildren(gameObject, CullingCallBack, true);
	}

	public void DisableCulling()
	{
		if (!m_bCulling) return;
		
		m_bCulling = false;
		GameObjectUtil.IterateChildren(gameObject, CullingCallBack, true);
	}

	void CalcBoundCallBack(GameObject child)
	{
		MeshCollider meshCollider = child.GetComponent<MeshCollider>();
		if (meshCollider != null)
		{
			meshCollider.sharedMesh.RecalculateBounds();
		}
	}

	public void RecalcBoundBox()
	{
		GameObjectUtil.IterateChildren(gameObject, CalcBoundCallBack, true);
	}

    /// <summary>
    /// NONE hides both shadow objects. NORMAL shows the flat NSShadow. PROJECTION and RT_PROJECTION
    /// both show the projector. Only the NONE case checks for null; the other cases need both
    /// objects to exist.
    /// </summary>
    public void ApplyShadowOption(SHADOW_OPTION shadowOption)
    {
        m_ShadowOption = shadowOption;
        switch (shadowOption)
        {
            case SHADOW_OPTION.eSHO_NONE:
                if (m_SHProjector == null)
                {
                    Debug.LogError("BipedLinker ApplyShadowOption, m_SHProjector == null!!!");
                }
                if (m_NSShadow != null)
                {
                    m_NSShadow.SetActive(false);
                }
                m_SHProjector.SetActive(false);
                break;
            case SHADOW_OPTION.eSHO_NORMAL:
                m_SHProjector.SetActive(false);
                m_NSShadow.SetActive(true);
                break;
            case SHADOW_OPTION.eSHO_PROJECTION:
                m_NSShadow.SetActive(false);
                m_SHProjector.SetActive(true);
                break;
            case SHADOW_OPTION.eSHO_RT_PROJECTION:
                m_NSShadow.SetActive(false);
                m_SHProjector.SetActive(true);
                break;
        }
    }

	/// <summary>
	/// Builds the map on first use, so lookups work even before Initialize has run. An unknown name
	/// returns null.
	/// </summary>
	public GameObject FindBiped(string bipedName)
	{
        if (m_LodManagerList == null)
        {		    
            m_LodManagerList = new List<LevelOfDetail>();
	    }

        if (m_BipedFinder == null)
        {
		    m_BipedFinder = new Dictionary<string, GameObject>();
            GameObjectUtil.IterateChildren(gameObject, CHCallBack, true);
		}

        GameObject find = null;
        m_BipedFinder.TryGetValue(bipedName, out find);
		return find;
	}

	/// <summary>
	/// Detaches the children of each registered object but leaves all map entries in place.
	/// </summary>
	public void DettachAll()
	{
		foreach (KeyValuePair<string, GameObject> kvp in m_BipedFinder)
		{
			kvp.Value.transform.DetachChildren();
		}
	}

	/// <summary>
	/// Refuses any object whose name is already registered. Otherwise it parents the object to the
	/// named attach point with an identity local transform and registers it, so a later
	/// DettachObject can find it. The attach point must exist.
	/// </summary>
	public void AttachGameObject(string attachObjectName, GameObject obj)
	{
		if (FindBiped(obj.name) != null)
		{
			Debug.LogWarning("Already Attached.... Name : " + obj.name);
			return;
		}
		GameObject parentObj = FindBiped(attachObjectName);
		obj.transform.parent = parentObj.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localScale = Vector3.one;
		
		m_BipedFinder.Add(obj.name, obj);
	}

	/// <summary>
	/// Moves the object to the scene root and removes it from the name map.
	/// </summary>
	public GameObject DettachObject(string objectName)
	{
		GameObject detachObject = FindBiped(objectName);
		if (detachObject == null)
		{
			Debug.LogWarning("BLinker DettachObject Can't Find Object : " + objectName);
			return null;
		}
		detachObject.transform.parent = null;
		m_BipedFinder.Remove(objectName);
		
		return detachObject;
	}

	public void LoadScaleData(uint UID)
	{
		if (m_ScaleData == null)
		{
			m_ScaleData = new ScaleDataManager();
			m_ScaleData.SetBipedLinker(this);
		}
		m_ScaleData.LoadScaleData(UID);

	}

	/// <summary>
	/// Needs m_ScaleData, which only Initialize or LoadScaleData creates.
	/// </summary>
	public void ActiveScaleData()
	{
		m_ScaleData.ActiveUpdate();
	}

	public void DeActiveScaleData()
	{
		m_ScaleData.DeActiveUpdate();
	}

	/// <summary>
	/// Each slot loads Resources path folder + per-mesh texture name. A missing texture is logged,
	/// and null is still assigned to _MainTex.
	/// </summary>
	public void ChangeTexture(TEXTURE_DATA tData)
	{
		string texDataName = null;
		Texture tex = null;
		for (TEXTURE_MESH texMesh = TEXTURE_MESH.eTM_START; texMesh < TEXTURE_MESH.eTM_MAX; ++texMesh)
		{
			if (m_SkinMeshList[(int)texMesh] == null) continue;
			texDataName = tData.m_Folder + tData.m_TextureName[(int)texMesh];
			tex = Resources.Load(texDataName) as Texture;
			if (tex == null)
			{
				Debug.LogError(" Texture Not Exist!! : " + tData.m_TextureName[(int)texMesh]);
			}
			// Renderer.material gives this renderer its own material instance, so other objects
			// sharing the material are not affected.
			m_SkinMeshList[(int)texMesh].GetComponent<SkinnedMeshRenderer>().material.SetTexture("_MainTex", tex);
		}
	}

	public void ShaderChange(string ShaderName)
	{
		for (TEXTURE_MESH texMesh = TEXTURE_MESH.eTM_START; texMesh < TEXTURE_MESH.eTM_MAX; ++texMesh)
		{
			if (m_SkinMeshList[(int)texMesh] != null)
			{		
				Material mat = m_SkinMeshList[(int)texMesh].GetComponent<SkinnedMeshRenderer>().material;
				Shader changeShader = Shader.Find(ShaderName);
				mat.shader = changeShader;
			}
		}
	}

	void ResetShader()
	{
		for (TEXTURE_MESH texMesh = TEXTURE_MESH.eTM_START; texMesh < TEXTURE_MESH.eTM_MAX; ++texMesh)
		{
			if (m_SkinMeshList[(int)texMesh] != null)
			{
				Material mat = m_SkinMeshList[(int)texMesh].GetComponent<SkinnedMeshRenderer>().material;
				// Looks up each skin material's shader again by its own name.
				mat.shader = Shader.Find(mat.shader.name);
			}
		}
	}

    /// <summary>
    /// Moves the child to layer 11 and gives each of its material slots a new copy of
    /// m_ShadowMaterial.
    /// </summary>
    void ShadowMaterialCallback(GameObject child)
    {
        child.layer = 11;
	    if (child.renderer == null)	return;
	    Material[] materialList = new Material[child.renderer.materials.Length];
	    for (int i = 0; i < materialList.Length; ++i)
	    {
		    materialList[i] = new Material(m_ShadowMaterial);
	    }
	    child.renderer.sharedMaterials = materialList;
    }
	public void ApplyShadowMaterial()
    {
    }

	/// <summary>
	/// Projects the ground point (y = 0) and a point 1.8 units up at the object's x and z, and
	/// clamps them to the screen's bottom and top. The result is the visible height in pixels: low
	/// y 100 and high y 160 give 60.
	/// </summary>
	float PosToScreenY(Camera LODCamera, Vector3 Pos)
	{
		Vector3 v3LowPos = LODCamera.WorldToScreenPoint(new Vector3(Pos.x, 0.0f, Pos.z));
		Vector3 v3HeightPos = LODCamera.WorldToScreenPoint(new Vector3(Pos.x, 1.8f, Pos.z));

		if (v3LowPos.y < 0.0f) 
		{
			v3LowPos.y = 0.0f;
		}

		if (v3HeightPos.y > Screen.height)
		{
			v3HeightPos.y = Screen.height;
		}
		return v3HeightPos.y - v3LowPos.y;
	}

	void ProcessLOD()
	{
		for (int i = 0; i < m_LodManagerList.Count; ++i)
		{
			m_LodManagerList[i].ProcessLOD((int)m_LODLevel);
		}
	}

    public void SetFullLevelLOD(bool bForce)
    {
        m_bFullLOD = bForce;
    }

	/// <summary>
	/// Returns false for an empty list, so a character with no LevelOfDetail children never runs
	/// the rest of Update or LateUpdate.
	/// </summary>
	bool CheckIsVisible()
	{
		for (int i = 0; i < m_LodManagerList.Count; ++i)
		{
			if (m_LodManagerList[i].IsVisible())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Example: 60 pixels on a 1080-pixel screen gives about 0.056, which is at least 0.04 and
	/// below 0.1, so LOD1.
	/// </summary>
	void UpdateLOD()
	{
		if (GlobalData.g_LODObject == null)
		{
			Debug.LogError("g_LODObject = NULL");
			return;
		}

		float fScreenHeight = PosToScreenY(GlobalData.g_LODObject.camera, gameObject.transform.position);
		float fElapsedRate = fScreenHeight / Screen.height;
        LOD_LEVEL lodTemp;
        if (fElapsedRate < cf_DistanceLOD2)
        {
            //LowLOD
            lodTemp = LOD_LEVEL.LOD2;
        }
        else if (fElapsedRate >= cf_DistanceLOD2 && fElapsedRate < cf_DistanceLOD1)
        {
            //MiddleLOD
            lodTemp = LOD_LEVEL.LOD1;
        }
        else
        {
            //BestLOD
            lodTemp = LOD_LEVEL.LOD0;
        }

        // Forced full detail sends LOD0 every frame; otherwise the level is sent only when it
        // changes.
        if(m_bFullLOD)
        {
            m_LODLevel = LOD_LEVEL.LOD0;
		    ProcessLOD();
        }
        else if (m_LODLevel != lodTemp)
		{
			m_LODLevel = lodTemp;
			ProcessLOD();
		}
	}

	/// <summary>
	/// For the PR_HIM role the label text is cleared. The panel is switched only when its state
	/// differs from the request.
	/// </summary>
	public void ActiveNameCard(bool bActive)
	{
        if (m_NameCardBoard != null && m_NameCard != null)
        {
            LinkData ld = gameObject.GetComponent<LinkData>();
            AIPlayer aip = ld.GetAIPlayer();
            if (aip != null)
            {
                AIPLAYER_ROLE playerRole = aip.GetAIRole();
                if (playerRole == AIPLAYER_ROLE.PR_HIM)
                {
                    m_NameCard.text = string.Empty;
                }
            }

            if (m_NameCardBoard.gameObject.activeSelf != bActive)
            {
                m_NameCardBoard.gameObject.SetActive(bActive);
            }
        }
	}

    public void ActiveAttrCard(bool bActive)
    {
        if (m_AttrCard != null)
        {
            if (m_AttrCard.gameObject.activeSelf != bActive)
            {
                m_AttrCard.gameObject.SetActive(bActive);
            }
        }
    }

    public void SetAttrText(string strAttr)
    {
        if (m_AttrCard != null)
        {
            m_AttrCard.text = strAttr;
        }
    }

    public void SetNameText(string strName, Color nameColor)
    {
        if (m_NameCard != null)
        {
            m_NameCard.text = strName;
            m_NameCard.Color = nameColor;
        }
    }

    public UILabel GetNameCard()
    {
        return m_NameCard;
    }

    public UILabel GetAttrCard()
    {
        return m_AttrCard;
    }

    /// <summary>
    /// Only enabled LOD children are affected; turning them on also resets their LOD state.
    /// </summary>
    void ProcessLODActive(bool bActive)
    {
        foreach (LevelOfDetail lodInfoAvatar in m_LodManagerList)
        {
            if (lodInfoAvatar.GetEnable())
            {
                lodInfoAvatar.gameObject.SetActive(bActive);
                if (bActive)
                {
                    lodInfoAvatar.ResetLOD();
                }
            }
        }
    }
    
	void Update() 
	{
		m_bPrevView = CheckIsVisible();
		if (m_bPrevView == false)
		{
			return;
		}
		
		UpdateLOD();

        if (m_NameCard != null)
        {
            // This assumes the name card panel, the footstep bone and g_LODObject all exist. The
            // board follows the footstep's x and z, keeps its own height, and is held at a scale
            // of 0.02.
            m_NameCardBoard.SetCamera(GlobalData.g_LODObject.camera);

            Vector3 v3NamePos = m_BipedFootStep.transform.position;
            v3NamePos.y = m_NameCardBoard.transform.position.y;
            m_NameCardBoard.transform.position = v3NamePos;
            m_NameCardBoard.transform.localScale = new Vector3(0.02f, 0.02f, 1.0f);
        }
    }

    void LateUpdate()
    {
		if (m_bPrevView == false)
		{
			return;
		}
		
        if (m_SHProjector != null && GlobalData.g_bUseShadow == true)
        {
            Vector3 v3BipedLoc = m_BipedFootStep.transform.position;
            Vector3 v3SPLoc = m_SHProjector.transform.position;

            // The projector follows the footstep bone in x and z and keeps its own height.
            m_SHProjector.transform.position = new Vector3(v3BipedLoc.x, v3SPLoc.y, v3BipedLoc.z);
        }
        if (m_ScaleData != null)
        {
            m_ScaleData.LateUpdate();
        }
        if (m_NSShadow != null && m_NSShadow.activeSelf)
        {
            Vector3 v3BipedLoc = m_BipedFootStep.transform.position;
            // The flat shadow is placed at the footstep's x and z, just above y = 0.
            m_NSShadow.transform.position = new Vector3(v3BipedLoc.x, 0.01f, v3BipedLoc.z);
        }
    }

}
