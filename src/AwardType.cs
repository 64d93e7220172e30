/// <summary>
/// The value of each item is its slot in PlayerDatas.itemDatasList.
/// </summary>
public enum AwardType
{
    none = -1,
    heart,
    weapon,
    bullet,
    max
}
