/*
 * Registry of loadable resources keyed first by type name, then by resource path. Init registers
 * the five resource types; InitResourceConfig then reads a config table and creates one unloaded
 * entry per row. The Get methods load an entry synchronously on its first request and return the
 * loaded asset. Init must run before InitResourceConfig, because rows naming an unregistered type
 * are logged and skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public static class ResourceManager
{
    /// <summary>
    /// Type name to entries of that type, keyed by ResPath.
    /// </summary>
    private static SortedList<string, SortedList<string, ResourceBase>> mResourceList;
    /// <summary>
    /// Type name to the ResourceBase subclass that AddResourceType recorded for it, used to create
    /// entries.
    /// </summary>
    private static SortedList<string, object> mName2TypeList;
    static ResourceManager()
    {
        mResourceList = new SortedList<string, SortedList<string, ResourceBase>>();
        mName2TypeList = new SortedList<string, object>();
    }

    public static void Init()
    {
        ResourceModel.Register();
        ResourceEffect.Register();
        ResourceTexture.Register();
        ResourceForm.Register();
        ResourceMaterial.Register();
    }

    public static void AddResourceType(string TypeName, Type t)
    {
        // Registering the same name twice logs and keeps the first type.
        if (mResourceList.ContainsKey(TypeName))
        {
            Debuger.Log(string.Format("add TypeName {0} failed", TypeName));
            return;
        }
        mResourceList.Add(TypeName, new SortedList<string, ResourceBase>());
        mName2TypeList.Add(TypeName, t);
    }

    /// <summary>
    /// Returns null, with a log line, when the type or path is not registered. It never loads
    /// anything.
    /// </summary>
    public static ResourceBase GetResource(string typeName, string resourcePath)
    {
        if (!mResourceList.ContainsKey(typeName))
        {
            Debuger.Log(string.Format("not TypeName {0}", typeName));
            return null;
        }

        SortedList<string, ResourceBase> list = mResourceList[typeName];

        if (!list.ContainsKey(resourcePath))
        {
            Debuger.Log(string.Format("resourcePath {0}", resourcePath));
            return null;
        }

        return list[resourcePath];
    }


    /// <summary>
    /// When the entry is not yet loaded, StartLoadResource loads this same rb instance
    /// synchronously, so Form is already filled when it is returned. An unregistered path gives null.
    /// </summary>
    public static GameObject GetUIFormObj(string assetName)
    {
        string path = AssetUtility.GetUIFormAsset(assetName);
        ResourceForm rb = GetResource(ResourceForm.ResTypeName, path) as ResourceForm;
        if (rb != null && !rb.isLoaded)
        {
            StartLoadResource(ResourceForm.ResTypeName, path);
        }
        return rb?.Form;
    }

    public static Material GetMaterial(string assetName)
    {
        Debuger.Log(assetName);
        string path = AssetUtility.GetMaterialAsset(assetName);
        ResourceMaterial rb = GetResource(ResourceMaterial.ResTypeName, path) as ResourceMaterial;
        if (rb != null && !rb.isLoaded)
        {
            StartLoadResource(ResourceMaterial.ResTypeName, path);
        }
        return rb?.ResMaterial;
    }

    /// <summary>
    /// Like GetMaterial: the first request loads the model; later ones return the cached object.
    /// </summary>
    public static GameObject GetModel(string assetName)
    {
        string path = AssetUtility.GetModelAsset(assetName);

        ResourceModel rb = GetResource(ResourceModel.ResTypeName, path) as ResourceModel;
        if (rb != null && !rb.isLoaded)
        {
            StartLoadResource(ResourceModel.ResTypeName, path);
        }
        return rb?.model;
    }

    #region 资源配置 接口
    //根据本地配置表 加载资源增加进入 资源管理器
    public static void InitResourceConfig(TextAsset file)
    {
        TableFile tf = new TableFile(file.name);
        List<string[]> list = tf.AnalyzeString(file.text);
        // Row 0 is skipped as the header.
        for (int i = 1; i != list.Count; i++)
        {
            AnalyzeSingleLine(list[i]);
        }
    }

    //解释本地文件配置表 一行
    public static void AnalyzeSingleLine(string[] line)
    {
        int nColIndex = 0;
        // Columns are read in a fixed order: a number, name, folder and type name. A non-numeric
        // first column makes int.Parse throw.
        int nMaxLevel = int.Parse(line[nColIndex++]);
        string strResName = line[nColIndex++];
        string strPath = line[nColIndex++];
        string strResfullType = line[nColIndex++];
        if (!mResourceList.ContainsKey(strResfullType))
        {
            Debuger.Log(string.Format("not TypeName {0}", strResfullType));
            return;
        }

        if (!mName2TypeList.ContainsKey(strResfullType))
        {
            Debuger.Log(string.Format("not TypeName {0}", strResfullType));
            return;
        }

        SortedList<string, ResourceBase> list = mResourceList[strResfullType];
        Type t = mName2TypeList[strResfullType] as Type;
        // Entries are created through the registered Type, so a row's type name decides which
        // subclass's Load is used.
        ResourceBase suitable = Activator.CreateInstance(t) as ResourceBase;
        if (suitable == null)
        {
            return;
        }
        suitable.isLoaded = false;
        // For example, folder "UI/Forms" and name "Main" give the key "UI/Forms/Main".
        suitable.ResPath = strPath + "/" + strResName;
        // A second row with the same type and path makes SortedList.Add throw.
        list.Add(suitable.ResPath, suitable);
    }

	/// <summary>
	/// 开始加载资源
	/// </summary>
	public static bool StartLoadResource(string typeName, string resourcePath)
    {
        if (!mResourceList.ContainsKey(typeName))
        {
            Debuger.Log(string.Format("not TypeName {0}", typeName));
            return false;
        }

        SortedList<string, ResourceBase> list = mResourceList[typeName];

        if (!list.ContainsKey(resourcePath))
        {
            return false;
        }

        list[resourcePath].Load();
        return true;
    }
    #endregion
}
