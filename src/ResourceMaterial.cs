/*
 * Material resource type: Load reads a Material from Resources at ResPath and marks the entry
 * loaded.
 */
using UnityEngine;

public class ResourceMaterial : ResourceBase
{
    public static string ResTypeName = "Material";

    public Material ResMaterial;

    public static void Register()
    {
        ResourceManager.AddResourceType(ResTypeName, typeof(ResourceMaterial));
    }

    public override void Load()
    {
        base.Load();
        ResMaterial = Resources.Load<Material>(ResPath);
        isLoaded = true;
    }
}
