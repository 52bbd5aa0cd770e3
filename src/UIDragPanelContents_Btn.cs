/*
 * A list button kept in a UIGrid that highlights itself when clicked and scrolls the grid to its
 * own position. Init looks up the Background, NewTag and Label children, and it must run before
 * SetState, SetString or SetNewTag use them. A click puts every sibling under the same parent back
 * to the normal sprite, gives this button the click sprite, calls onClick and then asks the parent
 * grid to ForceMove to it. Setting m_Selected from outside asks for the same scroll in LateUpdate.
 */
using UnityEngine;

internal class UIDragPanelContents_Btn : UIDragPanelContents
{
    public delegate void VoidDelegate ();

    private GameObject m_Bg;
    private GameObject m_NewTag;
    private UILabel m_Text;
    public VoidDelegate onClick;
    public bool m_Selected = false;
    public bool m_bInit = false;

    public string normalSpriteName = " ";
    public string ClickSpriteName = "NAVI_btm_selected";

	/// <summary>
	/// Needs children named Background, NewTag and Label; it sets the normal sprite and hides the
	/// new tag.
	/// </summary>
	public  void Init()
    {
        m_Bg = this.transform.Find("Background").gameObject;
        m_NewTag = this.transform.Find("NewTag").gameObject;
        
        m_Text = this.transform.Find("Label").gameObject.GetComponent<UILabel>();
        m_Bg.GetComponent<UISprite>().spriteName = normalSpriteName;
        SetNewTag(false);
	}

    public void SetState(DragPanelContens_State eState)
    {

        switch (eState)
        {
            case DragPanelContens_State.NORMAL:
                    m_Bg.GetComponent<UISprite>().spriteName = normalSpriteName;
                break;

            case DragPanelContens_State.CLICK:
                    m_Bg.GetComponent<UISprite>().spriteName = ClickSpriteName;
                break;

            default:
                break;
        }
    }

    public void SetString(string str)
    {
        m_Text.text = str;
    }

    public void SetNewTag(bool bShow)
    {
        m_NewTag.SetActive(bShow);
    }
    /// <summary>
    /// The first call only sets m_bInit and returns, so a selection already pending then waits one
    /// more frame.
    /// </summary>
    void LateUpdate()
    {
        if(!m_bInit)
        {

            m_bInit = true;
            return;
        }
        // m_Selected is a one-shot request: the panel is refreshed, the grid scrolls to this
        // button, and the flag is cleared.
        if(m_Selected )
        {
            m_Text.panel.Refresh();
            this.transform.parent.GetComponent<UIGrid>().ForceMove(this.transform.localPosition, this.transform.position);
            m_Selected = false;
        }
    }

	void OnClick () 
    {

        // The loop also resets this button, which is then set to CLICK, so only this button stays
        // highlighted.
        for (int i = 0; i < this.transform.parent.childCount; i++)
        {
            Transform obj = this.transform.parent.GetChild(i);
            obj.transform.gameObject.GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.NORMAL);

        }
        SetState(DragPanelContens_State.CLICK);

        if (onClick != null)
        {
            onClick();
        }

        this.transform.parent.GetComponent<UIGrid>().ForceMove(this.transform.localPosition, this.transform.position);

	}

}
