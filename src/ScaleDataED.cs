/// <summary>
/// A component form of ScaleData whose public fields can be set in the Unity Inspector: a parent
/// object, a local scale, a local position and an m_bScaleChange flag. The accessors only store and
/// return values and apply nothing to this object's transform.
/// </summary>
public class ScaleDataED : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject m_ParentObject;
    public UnityEngine.Vector3 m_Scale = new UnityEngine.Vector3(1f, 1f, 1f);
    public UnityEngine.Vector3 m_Position = UnityEngine.Vector3.zero;
    public bool m_bScaleChange = true;

    public void SetLocalScale(UnityEngine.Vector3 scale)
    {
        // Each call logs the new scale to the Unity console.
        UnityEngine.Debug.Log(" Set Local Scale " + scale);
        this.m_Scale = scale;
    }

    public UnityEngine.Vector3 GetLocalScale()
    {
        return this.m_Scale;
    }

    public void SetLocalPosition(UnityEngine.Vector3 pos)
    {
        this.m_Position = pos;
    }

    public UnityEngine.Vector3 GetLocalPosition()
    {
        return this.m_Position;
    }

    public void SetParentObject(UnityEngine.GameObject go)
    {
        this.m_ParentObject = go;
    }

    public UnityEngine.GameObject GetParentObject()
    {
        return this.m_ParentObject;
    }

    public void SetScaleChange(bool bChange)
    {
        this.m_bScaleChange = bChange;
    }

    public bool GetScaleChange()
    {
        return this.m_bScaleChange;
    }

    private void Start()
    {
    }

    private void OnDrawGizmos()
    {
    }
}
