/*
 * Effect resource type: Load fetches a GameObject from Resources at ResPath and marks the entry
 * loaded.
 */
using UnityEngine;

public class ResourceEffect : ResourceBase
{
    public static string ResTypeName = "Effect";
    public GameObject effect;

    public static void Register()
    {
        ResourceManager.AddResourceType(ResTypeName, typeof(ResourceEffect));
    }

    public override void Load()
    {
        base.Load();
        effect = Resources.Load<GameObject>(ResPath);
        isLoaded = true;
    }
}
