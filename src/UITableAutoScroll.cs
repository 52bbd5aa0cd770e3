/*
 * Scrolls a clipped draggable panel until the last child label's bottom edge comes into view.
 * Awake finds the panel among the parents, Start stacks the child labels once, and Update then
 * scrolls a little each frame. Every child must carry a UILabel.
 */
using UnityEngine;

internal class UITableAutoScroll : MonoBehaviour
{
    private int columns = 1;

    private UIDraggablePanel DragPanel;

    private bool mStarted;

    public UIPanel Panel
    {
        get
        {
            return DragPanel.panel;
        }
    }

    private void Awake()
    {
        DragPanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
    }

    private void Update()
    {
        Transform lastChild;
        Vector3 targetPos;
        float delta;
        UILabel mLabel;

        if (transform.childCount == 0) return;
        if (DragPanel == null) return;

        delta = RealTime.deltaTime;
        lastChild = transform.GetChild(transform.childCount - 1);
        targetPos = lastChild.localPosition + transform.localPosition;

        mLabel = lastChild.GetComponent<UILabel>();

        // Stops once the label's bottom edge, its y minus its height, is above the clip's bottom
        // edge, which is the clip centre minus half its height.
        if (DragPanel.panel.clipRange.y < targetPos.y - mLabel.localSize.y + DragPanel.panel.clipRange.w / 2)
        {
            return;
        }

        // Scrolls at one tenth of a unit per second.
        Vector3 speed = new Vector3(0, delta / 10, 0);
        DragPanel.MoveAbsolute(speed);
    }

    void LateUpdate()
    {

    }

    private void Start()
    {
        Reposition();
    }

    private void Reposition()
    {
        float top = 0f;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            t.localPosition = new Vector3(t.localPosition.x, top, 0f);
            UILabel mLabel = t.GetComponent<UILabel>();
            // Only labels containing "\r\n" push later rows down by their height. Labels without
            // it share the previous row's y.
            int index = mLabel.text.IndexOf("\r\n");
            if (index != -1)
            {
                top -= mLabel.localSize.y;
            }
        }
    }
}
