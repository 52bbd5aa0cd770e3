/*
 * Holds the Title, Home and Away labels of one scoreboard row, which Attach looks up by child name
 * under the given parent.
 */
using UnityEngine;

public class InningScoreItem
{
	public UILabel	m_Title;
	public UILabel	m_Home;
	public UILabel	m_Away;

	public InningScoreItem(){
	}

	public void Attach( GameObject parent )
	{
		m_Title = parent.transform.FindChild("Title").gameObject.GetComponent<UILabel>();
		m_Home = parent.transform.FindChild("Home").gameObject.GetComponent<UILabel>();
		m_Away = parent.transform.FindChild("Away").gameObject.GetComponent<UILabel>();
	}
}
