/*
 * Model resource type: Load reads a GameObject from Resources at ResPath and marks the entry
 * loaded.
 */
using UnityEngine;

public class ResourceModel : ResourceBase
{
    public static string ResTypeName = "Model";
    public GameObject model;

	public static void Register()
	{
		ResourceManager.AddResourceType(ResTypeName, typeof(ResourceModel));
	}

    public override void Load()
    {
        base.Load();
        model = Resources.Load<GameObject>(ResPath);
        isLoaded = true;
    }
}
