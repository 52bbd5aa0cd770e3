/*
 * Passes a click on to onClick with EventData and this component; Init sets both, and with no
 * delegate a click does nothing.
 */
using UnityEngine;

public class UIDragPanelContents_Event : UIDragPanelContents
{


    public PanelContents_ClickDelegate onClick = null;

    public ClickEventData EventData;

    public virtual void Init(PanelContents_ClickDelegate del, ClickEventData data)
    {
        onClick = del;
        EventData = data;

    }

	public void OnClick () 
    {

        if(onClick != null)
        {
            onClick(EventData, this);
        }
	}
}
