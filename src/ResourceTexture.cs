/*
 * Texture resource type: Load reads a Texture from Resources at ResPath and marks the entry
 * loaded.
 */
using UnityEngine;

public class ResourceTexture : ResourceBase
{
    public static string ResTypeName = "Texture";
    public Texture ResTexture;
    public static void Register()
    {
        ResourceManager.AddResourceType(ResTypeName, typeof(ResourceTexture));
    }

    public override void Load()
    {
        base.Load();
        ResTexture = Resources.Load<Texture>(ResPath);
        isLoaded = true;
    }
}
