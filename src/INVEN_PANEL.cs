/// <summary>
/// TYPE_NONE is 3, so the default value is TYPE_15SLOT_DEFAUT, not TYPE_NONE.
/// </summary>
public enum INVEN_PANEL
{
	TYPE_15SLOT_DEFAUT,
	TYPE_15SLOT_COUNT,
	TYPE_15SLOT_UPGRADE,
	TYPE_NONE
}
