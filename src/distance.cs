/*
 * Logs the distance between the two assigned objects each time gizmos are drawn, skipping when
 * either is unassigned.
 */
using UnityEngine;

public class Distance : MonoBehaviour
{
    public GameObject m_StartObject;
    public GameObject m_TargetObject;

    void OnDrawGizmos()
    {
        if (m_TargetObject != null && m_StartObject != null)
        {
            float fDist = Vector3.Distance(m_StartObject.transform.position, m_TargetObject.transform.position);
            string strDist = " fDist : " + fDist;
            Debug.Log(strDist);
        }
    }
}
