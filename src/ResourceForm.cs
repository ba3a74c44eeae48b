/*
 * Form resource type: Load reads a GameObject prefab from Resources at ResPath and marks the entry
 * loaded.
 */
using UnityEngine;

public class ResourceForm : ResourceBase
{
    public static string ResTypeName = "Form";
    public GameObject Form;

    public static void Register()
    {
        ResourceManager.AddResourceType(ResTypeName, typeof(ResourceForm));
    }

    public override void Load()
    {
        base.Load();
        Form = Resources.Load<GameObject>(ResPath);
        isLoaded = true;
    }
}
