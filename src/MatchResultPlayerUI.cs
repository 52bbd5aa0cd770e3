/*
 * Binds a result group and three pitcher name objects by scene-wide name, then lets callers toggle
 * the group and write each name.
 */
using UnityEngine;

public class MatchResultPlayerUI
{
        GameObject m_PlayerResultGroup;

        GameObject m_ResultWinPitcherName;
        GameObject m_ResultLosePitcherName;
        GameObject m_ResultSavePitcherName;
	
        public MatchResultPlayerUI()
        {

        }
	
        void Start()
        {
                
        }

        public void AttachUI()
        {
                // Must run before any setter. GameObject.Find returns only active objects, so all
                // four must be active at that moment.
                m_PlayerResultGroup = GameObject.Find("PlayerResultGroup");

                m_ResultWinPitcherName = GameObject.Find("ResultWinPitcherName");
                m_ResultLosePitcherName = GameObject.Find("ResultLosePitcherName");
                m_ResultSavePitcherName = GameObject.Find("ResultSavePitcherName");

        }

        public void SetShowGroup(bool show)
        {
                m_PlayerResultGroup.SetActive(show);
        }

        /// <summary>
        /// The UILabel is fetched again on every call rather than cached.
        /// </summary>
        public void SetWinPitcherName(string name)
        {
                m_ResultWinPitcherName.GetComponent<UILabel>().text = name;
        }

        public void SetLosePitcherName(string name)
        {
                m_ResultLosePitcherName.GetComponent<UILabel>().text = name;
        }

        public void SetSavePitcherName(string name)
        {
                m_ResultSavePitcherName.GetComponent<UILabel>().text = name;
        }

}
