/*
 * Controls the team-creation confirmation popup. Initialize finds its objects under
 * TeamCreatePopup, wires the OK and Cancel buttons and hides the popup. ShowPopUp fills in the
 * logo and name and shows it. OK asks the team-create scene manager to create either the team or a
 * game account, depending on the certification state.
 */
using System;
using UnityEngine;

public class TeamCreatePopUp
{
    GameObject m_TeamCreatePopup;
    UITexture m_Logo;
    UILabel m_Name;
    UILabel m_NameExplain;

    TeamCreateSceneUI m_parent;

    UIImageButton OkBtn;
    UIImageButton CancelBtn;

    public TeamCreatePopUp()
    { }

    void Start()
    { }

    /// <summary>
    /// Must run before any other member, because every field is found here; the popup starts
    /// hidden, and its button texts come from the string table.
    /// </summary>
    public bool Initialize(TeamCreateSceneUI parent)
    {
        m_parent = parent;

        m_TeamCreatePopup = GameObject.Find("TeamCreatePopup");
        m_Logo = m_TeamCreatePopup.transform.Find("Logo").GetComponent<UITexture>();
        m_Name = m_TeamCreatePopup.transform.Find("Name").GetComponent<UILabel>();
        m_NameExplain = m_TeamCreatePopup.transform.Find("Name_Explain").GetComponent<UILabel>();
        OkBtn = m_TeamCreatePopup.transform.Find("OkBtn").GetComponent<UIImageButton>();
        CancelBtn = m_TeamCreatePopup.transform.Find("CancelBtn").GetComponent<UIImageButton>();

        OkBtn.onClick = OnOk;
        CancelBtn.onClick = OnCancel;

        OkBtn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
        CancelBtn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
        m_TeamCreatePopup.SetActive(false);
        InitString();
        return true;
    }

    public void InitString()
    {
        OkBtn.Text = BCommonStringTBL.GetStringG(1000016);
        CancelBtn.Text = BCommonStringTBL.GetStringG(1000017);
        m_NameExplain.text = BCommonStringTBL.GetStringG(1000015);
    }

    public void ShowPopUp(string name, string logo)
    {
        m_TeamCreatePopup.SetActive(true);

        // The logo name selects both the asset bundle and the asset path.
        Texture logoText = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + logo, "MLB_UITexture/" + logo) as Texture; ;
        m_Logo.mainTexture = logoText;
        m_Name.text = name;

    }
    public bool IsShow()
    {
        // Reports the popup object's own active flag.
        return m_TeamCreatePopup.activeSelf;
    }

    public void OnExit()
    {
        m_TeamCreatePopup.SetActive(false);

    }


    public void OnCancel(GameObject go)
    {
        OnExit();
    }
    public void OnOk(GameObject go)
    {
        // The loading overlay is shown before any request is sent.
        GameUI.ActiveLoadingUI(true, String.Empty);

        // A logged-in certification, or stored certification data that reads back successfully,
        // lets the team be created directly. Otherwise a game account is requested, and when the
        // live login check does not return 1, the certification is reset before that request.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_Ceritification.m_bLogin == true || GlobalData.GetLevelManager().m_GameDataStorage.ReadCertificationData() == true)
            ((TeamCreateSceneManager)GlobalData.GetGameManager()).REQ_TEAM_CREATE();
        else
        {
            if (UnityToApp.isRalratiaLiveLogined() == 1)
            {
                ((TeamCreateSceneManager)GlobalData.GetGameManager()).REQ_GAMEACCOUNT_CREATE();
            }
            else
            {
                GlobalData.GetLevelManager().m_GameDataStorage.m_Ceritification.Reset();
                ((TeamCreateSceneManager)GlobalData.GetGameManager()).REQ_GAMEACCOUNT_CREATE();
            }
        }
    }
}
