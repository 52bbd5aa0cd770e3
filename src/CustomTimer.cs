/*
 * Holds an active flag and an elapsed time that its owner advances by hand, and reports its class
 * type as eCO_CUSTOM_TIMER for ClassObject.
 */
using UnityEngine;

public class CustomTimer : ClassObject
{
    protected     bool      bActive;
    protected     float     fTime;

    [HideInInspector]
    public GameObject        m_GameObject;

    ~CustomTimer()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_CUSTOM_TIMER;
    }


    public bool Active
    {
        get
        {
            return bActive;
        }
        set
        {
            // Any assignment, even of the same value, restarts the elapsed time at zero.
            bActive         =   value;
            Time            =   0;
        }
    }

    public void SetGameObject(GameObject go)
    {
        m_GameObject = go;
    }

    public GameObject GetGameObject()
    {
        return m_GameObject;
    }

    public float Time
    {
        get
        {
            return fTime;
        }
        set
        {
            fTime       =   value;
        }
    }

   
}
