public class InvenData
{
    /// <summary>
    /// Unique per owned item, as opposed to ItemUID, which names the item kind in the item table.
    /// </summary>
    public uint ItemUniqueID;			        // 아이템 고유값(DB에서 시리얼, 인덱스 등으로 이용)
    public uint ItemUID;			        // 아이템 UID
    public byte ItemEquipSlot;		        //	생성될 위치 정보
    public double ItemExpire;		        // 아이템 만료시간
    public bool bEquip;				        //	장착 여부
    /// <summary>
    /// The meaning of this value depends on the item kind.
    /// </summary>
    public ushort StackCount;			    //	아이템 구성갯수, Skill 최대 SkillLevel, 스텟 효과
}

public class _STACKABLE_INFO
{
    public uint UniqueID;
    public ushort AddCount;
}
