/*
 * Builds the post-season tree screen from the match list UI and a label that formats "AL" or "NL"
 * into a common string depending on m_AllStar_ALWin. Initialize calls AttachUI, which reads league
 * data through GlobalData, so the level manager must be registered first. SetPostSeason then
 * forwards the post-season data to the match list.
 */
using UnityEngine;
using System;

public class PostSeasonTreeSceneUI : SceneUI
{
	#region Attribute
	PostSeasonTreeSceneManager m_Manager;
    PostSeasonMatchListUI m_PSMatchList;

    UILabel m_AllStar;
    #endregion

	#region Base Func
	public override int GetClassType()
	{
		return (int)CLASS_TYPE.CT_SCENE_UI;
	}

	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		m_Manager = (PostSeasonTreeSceneManager)manager;

		AttachUI();

		return true;
	}

	public override void Destroy()
	{

	}

	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{

		return true;
	}

	public override void Update()
	{

	}
	#endregion

    #region Attach UI
    private void AttachUI()
    { 
        m_PSMatchList = new PostSeasonMatchListUI();
        m_PSMatchList.AttachUI();

        m_AllStar = GameObject.Find("AllStar").GetComponent<UILabel>();

        // The side is passed as the argument for the string's format placeholder.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_AllStar_ALWin)
        {
            m_AllStar.text = string.Format(BCommonStringTBL.GetStringG(1019137), "AL");
        }
        else
        {
            m_AllStar.text = string.Format(BCommonStringTBL.GetStringG(1019137), "NL");
        }
    }
    #endregion

	#region Public
    public void SetPostSeason( PostSeasonInfo PostSeasonInfo )
    {
        m_PSMatchList.SetPostSeason(PostSeasonInfo);
    }

	#endregion
}
