/// <summary>
/// Item kinds; a skin is the only kind declared.
/// </summary>
public enum ItemType
{
    SkinItem
}
