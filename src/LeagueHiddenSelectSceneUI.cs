/*
 * Holds references to the hidden-league selection scene's labels and buttons, and writes text and
 * visibility to them for the scene manager. Initialize loads the UI layout and then looks each
 * object up by name, so it must run before any setter. The setters reuse the cached references.
 */
using UnityEngine;

public class LeagueHiddenSelectSceneUI 
{
    // 타이틀
    GameObject TitleText;

    // 다음 리그 선택
    GameObject NextLeagueSelectButton1Text;
    GameObject NextLeagueSelectButton2Text;

    GameObject NextLeagueSelectButton3Text;
    GameObject NextLeagueSelectButton3Disable;
    GameObject NextLeagueSelectButton3Enable;
                        
    GameObject NextLeagueSelectDesc;
    GameObject NextLeagueSelectWarning;


    // Use this for initialization
    void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        UIAdjustTool ui = new UIAdjustTool();

        ui.LoadUIInfo();

        AttachUI();
    }

    void AttachUI()
    {
        // GameObject.Find returns only active objects, so these objects must be active at this
        // point. The references stay valid after the objects are later hidden.
        TitleText                   = GameObject.Find("TitleText");

        NextLeagueSelectButton1Text = GameObject.Find("NextLeagueSelectButton1Text");
        NextLeagueSelectButton2Text = GameObject.Find("NextLeagueSelectButton2Text");

        NextLeagueSelectButton3Text = GameObject.Find("NextLeagueSelectButton3Text");
        NextLeagueSelectButton3Disable = GameObject.Find("NextLeagueSelectButton3Disable");
        NextLeagueSelectButton3Enable = GameObject.Find("NextLeagueSelectButton3Enable");
        NextLeagueSelectDesc        = GameObject.Find("NextLeagueSelectDesc");
        NextLeagueSelectWarning     = GameObject.Find("NextLeagueSelectWarning");

        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        // The complete button's label comes from the common string table rather than from the
        // layout.
        GameObject.Find("CompleteButton").GetComponent<UIButton>().Text = tbl.GetString(220340);
    }


    public void SetTitle(string text)
    {
        // Each text setter writes to the UILabel on its cached object.
        TitleText.GetComponent<UILabel>().text = text;
    }

    public void SetNextLeagueSelectButton1Text(string text)
    {
        NextLeagueSelectButton1Text.GetComponent<UILabel>().text = text;
    }

    public void SetNextLeagueSelectButton2Text(string text)
    {
        NextLeagueSelectButton2Text.GetComponent<UILabel>().text = text;
    }

    public void SetNextLeagueSelectButton3Text(string text)
    {
        NextLeagueSelectButton3Text.GetComponent<UILabel>().text = text;
    }

    /// <summary>
    /// The two button variants are mutually exclusive: true shows the enabled one and hides the
    /// disabled one, and false does the reverse.
    /// </summary>
    public void ShowNextLeagueSelectButton3Enable(bool enable)
    {
        if (enable == true)
        {
            NextLeagueSelectButton3Disable.SetActive(false);
            NextLeagueSelectButton3Enable.SetActive(true);
        }
        else
        {
            NextLeagueSelectButton3Disable.SetActive(true);
            NextLeagueSelectButton3Enable.SetActive(false);
        }
    }

    public void SetNextLeagueSelectDesc(string text)
    {
        NextLeagueSelectDesc.GetComponent<UILabel>().text = text;
    }

    public void SetNextLeagueSelectWarning(string text)
    {
        NextLeagueSelectWarning.GetComponent<UILabel>().text = text;
    }

    public void ShowNextLeagueSelectWarning(bool show)
    {
        // Hiding the warning keeps its text; the next SetNextLeagueSelectWarning call overwrites
        // it.
        NextLeagueSelectWarning.SetActive(show);
    }

}
