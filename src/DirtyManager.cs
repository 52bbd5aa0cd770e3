/*
 * Declares three textures, a target object, a name string and a ground dirty state starting at
 * eGDS_NONE, plus Initialize and SetDirtyState taking a ground and a state.
 */
using UnityEngine;

public class DirtyManager : MonoBehaviour
{
    private     Texture         m_Dirty0,
                                m_Dirty1,
                                m_Dirty2;
    private     GameObject      m_ApplyObject;
    private     string          m_strObject;
    private     GROUND_DIRTY_STATE  m_DirtyState = GROUND_DIRTY_STATE.eGDS_NONE;

    public void Initialize(BCommonGround ground)
    {
    }

    public void SetDirtyState(GROUND_DIRTY_STATE dirtyState)
    {
    }
}
