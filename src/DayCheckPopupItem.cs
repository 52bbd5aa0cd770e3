/*
 * Two plain structs bundle the objects, textures and labels one popup row shows; neither has
 * methods or logic.
 */
using UnityEngine;

public struct DayCheckItem
{
	public GameObject Check;
	public UITexture ItemIcon;
	public UILabel Desc;
	public UILabel ItemNum;
	public GameObject ItemNumBg;
}

public struct DayCheckEndItem
{
	public UILabel ItemName;
	public UILabel Title;
	public UITexture ItemIcon;
	public UILabel Desc;
}
