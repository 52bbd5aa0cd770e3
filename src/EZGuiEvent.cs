/*
 * Forwards a pointer event to scriptWithMethodObject.OnUIEvent with this GameObject; m_Data holds
 * a per-object integer.
 */
using UnityEngine;

public class EZGuiEvent : MonoBehaviour
{
    public MonoBehaviourExtend scriptWithMethodObject;


    public int m_Data;


    private void CustomEventDelegate(ref POINTER_INFO ptr)
    {
        scriptWithMethodObject.OnUIEvent(this.gameObject, ptr);
    }


    // Use this for initialization
    void Start()
    {

    }
}
