/// <summary>
/// Stores one bone's GameObject, a parent reference, and a local position and scale. The setters
/// and getters only hold these values and never touch a transform. ScaleDataManager fills one entry
/// per table row and writes just the stored scale to the bone in its LateUpdate.
/// </summary>
public class ScaleData
{
    public UnityEngine.GameObject m_GameObject;
    public UnityEngine.GameObject m_ParentObject;
    public UnityEngine.Vector3 m_Scale = new UnityEngine.Vector3(1f, 1f, 1f);
    public UnityEngine.Vector3 m_Position = UnityEngine.Vector3.zero;

    public void SetLocalScale(UnityEngine.Vector3 scale)
    {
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

    public void SetGameObject(UnityEngine.GameObject go)
    {
        this.m_GameObject = go;
    }

    public UnityEngine.GameObject GetGameObject()
    {
        return this.m_GameObject;
    }

    public void SetParent(UnityEngine.GameObject go)
    {
        this.m_ParentObject = go;
    }

    public UnityEngine.GameObject GetParent()
    {
        return this.m_ParentObject;
    }

}
