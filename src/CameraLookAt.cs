/*
 * Turns this object each frame toward the target's position plus the offset from SetDeltaPos.
 */
using UnityEngine;

public class CameraLookAt : MonoBehaviour
{
    public GameObject m_Target;
    Vector3 m_v3Delta = Vector3.zero;
    
    public void SetTarget(GameObject targetObj)
    {
        m_Target = targetObj;
    }

    public void SetDeltaPos(Vector3 v3Delta)
    {
        m_v3Delta = v3Delta;
    }

    void Update()
    {
        // Without a target, the object keeps its current rotation.
        if (m_Target != null)
        {
            Vector3 v3TargetPos = m_Target.transform.position;
            v3TargetPos += m_v3Delta;
            transform.LookAt(v3TargetPos);
        }
    }

    void OnDrawGizmos()
    {
    }
}
