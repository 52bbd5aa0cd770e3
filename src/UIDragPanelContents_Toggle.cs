/*
 * Works as a radio-style toggle among its siblings. A click passes the inherited m_Index to
 * onclick, then Set deselects every sibling that has this component and selects this one by
 * swapping the sprite on its Bg child.
 */
using UnityEngine;

public class UIDragPanelContents_Toggle : UIDragPanelContents 
{

    public delegate void ClickDelegate(int uid);
    private Toggle_State m_State;

    public string Normal;
    public string Select;
    public ClickDelegate onclick;

	void OnClick () 
    {
        if (onclick != null)
        {
            onclick(m_Index);
        }
        Set();
	}

    /// <summary>
    /// Can be called directly to select this toggle without firing onclick; siblings without the
    /// component are skipped.
    /// </summary>
    public void Set()
    {
        for (int i = 0; i < transform.parent.childCount; i++)
        {
            Transform obj = transform.parent.GetChild(i);
            if (obj.GetComponent<UIDragPanelContents_Toggle>() != null)
            {
                obj.GetComponent<UIDragPanelContents_Toggle>().SetState(Toggle_State.NORMAL);
            }
        }
        SetState(Toggle_State.SELECT);
    }

	/// <summary>
	/// m_State is always stored, but only NORMAL and SELECT change the sprite.
	/// </summary>
	public void SetState(Toggle_State eState)
    {
        m_State = eState;
        switch(eState)
        {
            case Toggle_State.NORMAL:
                transform.Find("Bg").GetComponent<UISprite>().spriteName = Normal;
                break;
            case Toggle_State.SELECT:
                transform.Find("Bg").GetComponent<UISprite>().spriteName = Select;
                break;
        }
    }


}
