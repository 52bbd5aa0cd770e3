/// <summary>
/// Turns its own GameObject on or off. Active(bool) routes to the public Show or Hide, which call
/// SetActive on base.gameObject, so hiding also suspends every component on that object.
/// </summary>
public class ShowHide : UnityEngine.MonoBehaviour
{
    public ShowHide()
    {
    }

    public void Active(bool bActive)
    {
        if (bActive)
        {
            this.Show();
        }
        else
        {
            this.Hide();
        }
    }

    private void Show(UnityEngine.GameObject go)
    {
        go.SetActive(true);
    }

    private void Hide(UnityEngine.GameObject go)
    {
        go.SetActive(false);
    }

    public void Show()
    {
        base.gameObject.SetActive(true);
    }

    public void Hide()
    {
        base.gameObject.SetActive(false);
    }
}
