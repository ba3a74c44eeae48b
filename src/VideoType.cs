/// <summary>
/// Video kinds; None is the only one declared.
/// </summary>
public enum VideoType
{
    None
}
