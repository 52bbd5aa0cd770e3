/*
 * On start, when m_Index is positive, replaces the sibling UILabel's text with the string-table
 * entry for m_Index.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Wrap/LabelIndex")]
public class UILabelIndex : MonoBehaviour
{

	[SerializeField][HideInInspector]
	public int m_Index = 0;

	void Start()
	{
		if (m_Index > 0)
		{
			string strValue = BCommonStringTBL.GetStringG( (uint) m_Index);
			GetComponent<UILabel>().text = strValue;
		}
	}
}
