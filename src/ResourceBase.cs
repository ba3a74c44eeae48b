/// <summary>
/// One entry of the resource table; each kind loads its own asset from ResPath.
/// </summary>
public class ResourceBase
{
    public string ResPath;
    public bool isLoaded;

    public virtual void Load()
    {
    }
}
