/*
 * Shows exactly one of several child objects according to a detail level and switches objects when
 * ProcessLOD is given a new level. Start caches each object's skinned renderer and activates only
 * the object for the current level. IsVisible reports that renderer's visibility, and ResetLOD
 * reapplies the active states.
 */
using UnityEngine;

[ AddComponentMenu("Scripts/Misc/LevelOfDetail") ]
public class LevelOfDetail : MonoBehaviour
{
	private enum LOD_LEVEL
	{
		LOD0 = 0,
		LOD1 = 1,
		LOD2 = 2
	}
	
    public GameObject[]         LOD_OBJECT;
    public SkinnedMeshRenderer[] LOD_SKIND;

    /// <summary>
    /// Defaults to LOD0, so Start shows the first object until ProcessLOD changes the level.
    /// </summary>
    LOD_LEVEL LOD;
    private bool                m_bEnable = true;

    void Start()
    {
        LOD_SKIND = new SkinnedMeshRenderer[LOD_OBJECT.Length];
        for (int i = 0; i < LOD_OBJECT.Length; i++)
        {
            LOD_SKIND[i] = LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
            LOD_OBJECT[i].SetActive(false);
        }

        LOD_OBJECT[(int)LOD].SetActive(true);
    }

    public void SetEnable(bool bEnable)
    {
        m_bEnable = bEnable;
    }

    public bool GetEnable()
    {
        return m_bEnable;
    }

    public bool IsVisible()
    {
        // Builds the renderer cache here if IsVisible runs before Start has filled it.
        if (LOD_SKIND == null)
        {
            LOD_SKIND = new SkinnedMeshRenderer[LOD_OBJECT.Length];

            for (int i = 0; i < LOD_OBJECT.Length; i++)
            {
                LOD_SKIND[i] = LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
            }
        }

        int index = (int)LOD;

        // A level with no matching renderer counts as not visible instead of indexing past the
        // array.
        if(index >= LOD_SKIND.Length )
            return false;

        return LOD_SKIND[(int)LOD].isVisible;
    }

    public void ResetLOD()
    {
        // Needs at least three objects, since every case touches indices 0 to 2.
        switch (LOD)
        {
            case LOD_LEVEL.LOD0 :
                LOD_OBJECT[(int)LevelOfDetail.LOD_LEVEL.LOD0].SetActive(true);
                LOD_OBJECT[(int)LevelOfDetail.LOD_LEVEL.LOD1].SetActive(false);
                LOD_OBJECT[(int)LevelOfDetail.LOD_LEVEL.LOD2].SetActive(false);
                break;
            case LOD_LEVEL.LOD1 :
                LOD_OBJECT[(int)LevelOfDetail.LOD_LEVEL.LOD0].SetActive(false);
                LOD_OBJECT[(int)LevelOfDetail.LOD_LEVEL.LOD1].SetActive(true);
                LOD_OBJECT[(int)LevelOfDetail.LOD_LEVEL.LOD2].SetActive(false);
                break;
            case LOD_LEVEL.LOD2 :
                LOD_OBJECT[(int)LevelOfDetail.LOD_LEVEL.LOD0].SetActive(false);
                LOD_OBJECT[(int)LevelOfDetail.LOD_LEVEL.LOD1].SetActive(false);
                LOD_OBJECT[(int)LevelOfDetail.LOD_LEVEL.LOD2].SetActive(true);
                break;
        }
    }

    public void ProcessLOD( int iLOD )
    {
        // Does nothing when disabled, with fewer than two objects, when g_LODObject is null, or
        // when the level is unchanged; otherwise iLOD must be a valid index into LOD_OBJECT.
        if (!m_bEnable)
        {
            return;
        }

        if (LOD_OBJECT.Length == 1 || LOD_OBJECT.Length == 0)
        {
            return;
        }

        if (GlobalData.g_LODObject == null)
        {
            return;
        }

        if (iLOD == (int)LOD)
        {
            return;
        }

        LOD_OBJECT[(int)LOD].SetActive(false);
        LOD = (LOD_LEVEL)iLOD;
        LOD_OBJECT[(int)LOD].SetActive(true);
    }
}
