/*
 * Builds the award menu: six award buttons labelled from the common string table, each sending its
 * click message to the current game manager's object. AttachUI instantiates the menu prefab under
 * "Anchor", then looks the buttons up by name across the whole scene, so GlobalData's level and
 * game managers must be set before it runs. AwardMenu is a smaller holder that caches a named
 * button's label and award icon.
 */
using UnityEngine;
using System;

public class AwardMenu
{
    public GameObject m_Button;
    public UILabel m_Label;
    public GameObject m_AwardIcon;

    /// <summary>
    /// Looks the button up by name among active scene objects; a missing button, "Label" child or
    /// "Award" child throws.
    /// </summary>
    public void AttachUI(string name )
    {
        
        GameObject button = GameObject.Find(name);
        m_Button = button;
        m_Label = button.transform.FindChild("Label").GetComponent<UILabel>();
        m_AwardIcon = button.transform.FindChild("Award").gameObject;
    }

    public void SetLabel(string text)
    {
        m_Label.text = text;
    }

}

public class LeagueAwardMenuUI
{
    #region attribute
    // Object
    GameObject m_AwardMenuGroup;

    // Widget
    UILabel m_AwardMenuTitle;

    UIImageButton m_Pitcher;
    UIImageButton m_Batter;
    UIImageButton m_Slugger;
    UIImageButton m_ReliefPitcher;
    UIImageButton m_WSMVP;
    UIImageButton m_MVP;

    #endregion

    #region func

    public void AttachUI()
    {
        // The prefab goes under "Anchor" with unit scale so it sits in the scene's UI root at its
        // authored size.
        m_AwardMenuGroup = UnityEngine.Object.Instantiate( Resources.Load("UI/CYVERA/AwardMenuGroup") ) as GameObject; 
        m_AwardMenuGroup.transform.parent = GameObject.Find("Anchor").transform;
        m_AwardMenuGroup.transform.localScale = Vector3.one;
        
        m_AwardMenuTitle = m_AwardMenuGroup.transform.FindChild("Title").GetComponent<UILabel>();

        BCommonStringTBL commonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);

        // Buttons are found by global name rather than under m_AwardMenuGroup, so these names must
        // be unique among the active objects in the scene.
        m_Pitcher = GameObject.Find("Pitcher").GetComponent<UIImageButton>();
        m_Pitcher = GameObject.Find("Pitcher").GetComponent<UIImageButton>();
        m_Batter = GameObject.Find("Batter").GetComponent<UIImageButton>();
        m_Slugger = GameObject.Find("Slugger").GetComponent<UIImageButton>();
        m_ReliefPitcher = GameObject.Find("ReliefPitcher").GetComponent<UIImageButton>();
        m_WSMVP = GameObject.Find("WorldSeriesMVP").GetComponent<UIImageButton>();
        m_MVP = GameObject.Find("MostValuablePlayer").GetComponent<UIImageButton>();
        SetImageButtonText( m_Pitcher, commonStringTBL.GetString(1012005) );
        SetImageButtonText( m_Batter, commonStringTBL.GetString(1012008) );
        SetImageButtonText( m_Slugger, commonStringTBL.GetString(1012012) );
        SetImageButtonText( m_ReliefPitcher, commonStringTBL.GetString(1012009) );
        SetImageButtonText( m_WSMVP, commonStringTBL.GetString(1012006) );
        SetImageButtonText( m_MVP, commonStringTBL.GetString(1012007) );

        // Each button's UIButtonMessage targets whatever game manager GlobalData holds at attach
        // time; a later change of manager is not picked up.
        m_Pitcher.GetComponent<UIButtonMessage>().target = GlobalData.GetGameManager().gameObject;
        m_Batter.GetComponent<UIButtonMessage>().target = GlobalData.GetGameManager().gameObject;
        m_Slugger.GetComponent<UIButtonMessage>().target = GlobalData.GetGameManager().gameObject;
        m_ReliefPitcher.GetComponent<UIButtonMessage>().target = GlobalData.GetGameManager().gameObject;
        m_WSMVP.GetComponent<UIButtonMessage>().target = GlobalData.GetGameManager().gameObject;
        m_MVP.GetComponent<UIButtonMessage>().target = GlobalData.GetGameManager().gameObject;
    }

    public void SetShowGroup(bool show)
    {
        m_AwardMenuGroup.SetActive(show);
    }

    public void SetTitle(string text)
    {
        m_AwardMenuTitle.text = text;
    }

    /// <summary>
    /// Writes to the first UILabel found on the button or its children.
    /// </summary>
    void SetImageButtonText( UIImageButton btn, string text )
    {
        btn.GetComponentInChildren<UILabel>().text = text;
    }
    #endregion
}
