/*
 * Calls the parent's ShadowLinker to switch to the WB shader before this camera draws and back to
 * the diffuse shader afterwards; the parent object must have a ShadowLinker.
 */
using UnityEngine;

public class CameraCallBack : MonoBehaviour
{
    ShadowLinker m_ShadowLinker;

    void Start()
    {
        m_ShadowLinker = transform.parent.GetComponent<ShadowLinker>();
    }

    void OnPreRender()
    {
        m_ShadowLinker.ChangeWBShader();
    }

    void OnPostRender()
    {
        m_ShadowLinker.ChangeDiffuseShader();
    }
}
