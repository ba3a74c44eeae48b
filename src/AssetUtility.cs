/*
 * Builds Resources-style asset paths and platform streaming URLs, and stores objects as UTF-8 JSON
 * files under Application.persistentDataPath. LoadData and SaveData sit on top of ReadFile and
 * WriteFile. Those two report failure through a null or false result and a Debuger.Log message
 * instead of throwing on IOException. Every persistent path is the persistent data root, a slash,
 * then the given sub-path.
 */
using System;
using System.IO;
using UnityEngine;

public static class AssetUtility
{
    public static string GetUIFormAsset(string assetName)
    {
       return string.Format("BuildRes/UI/UIForms/{0}",assetName);
    }

    public static string GetModelAsset(string assetName)
    {
        return string.Format("BuildRes/Models/{0}",assetName);
    }

    public static string GetResConfigAsset(string assetName)
    {
        return string.Format("BuildRes/Config/{0}",assetName);
    }
    
    public static string GetMaterialAsset(string assetName)
    {
        return string.Format("BuildRes/Models/Materials/{0}",assetName);
    }

    /// <summary>
    /// The Windows editor and every platform without its own case share the default branch, which
    /// returns the plain folder path with no URL scheme.
    /// </summary>
    public static string GetStreamingUrl()
    {
        string path = string.Empty;
        switch (Application.platform)
        {
            case RuntimePlatform.WindowsEditor:
            default:
                path = Application.streamingAssetsPath + "/";
                break;
            case RuntimePlatform.IPhonePlayer:
                path = "file://" + Application.streamingAssetsPath + "/";
                break;
            case RuntimePlatform.Android:
                // The streaming assets are packed in the apk's assets folder.
                path = "jar:file://" + Application.dataPath + "!/assets/";
                break;
        }

        return path;
    }

    public static string GetFileName(string fullPath)
    {
        return Path.GetFileName(fullPath);
    }

    public static string GetExtension(string fullPath)
    {
        return Path.GetExtension(fullPath);
    }

    public static string GetFileNameWithoutExtension(string fullPath)
    {
        return Path.GetFileNameWithoutExtension(fullPath);
    }

    public static string GetFullPersistentPath(string subPath)
    {
        // A subPath of "save/player.json" becomes persistentDataPath + "/save/player.json".
        return Application.persistentDataPath + "/" + subPath;
    }

    /// <summary>
    /// 加载对象数据
    /// </summary>
    /// <param name="subPath">路径（相对于persisstentPath）</param>
    /// <param name="obj">加载的对象</param>
    public static bool LoadData<T>(string subPath, out T obj)
    {
        // Returns true only when the file exists and JsonUtility parses it. A missing file or a
        // parse exception leaves obj as default(T) and returns false.
        string fullPath = GetFullPersistentPath(subPath);
        Debuger.Log(fullPath);
        if (File.Exists(fullPath))
        {
            var byteArray = ReadFile(fullPath);
            var text = System.Text.Encoding.UTF8.GetString(byteArray);
            try
            {
                obj = JsonUtility.FromJson<T>(text);
                return true;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                obj = default(T);
                return false;
            }

        }

        obj = default(T);
        return false;
    }

    /// <summary>
    /// 保存对象数据
    /// </summary>
    /// <param name="subPath">保存的子路径（相对于persistentDataPath）</param>
    /// <param name="obj">需要保存的对象</param>
    public static void SaveData<T>(string subPath, T obj)
    {
        // ToJson runs outside the try, so a serialization exception reaches the caller. Exceptions
        // from WriteFile are logged here, and an IOException is already logged and absorbed inside
        // WriteFile.
        string json = JsonUtility.ToJson(obj);
        string fullPath = GetFullPersistentPath(subPath);
        try
        {
            WriteFile(fullPath, System.Text.Encoding.UTF8.GetBytes(json));
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// 移除数据
    /// </summary>
    public static void RemoveData(string subPath)
    {
        // A missing file is not an error; the method just returns.
        if (!File.Exists(GetFullPersistentPath(subPath)))
        {
            return;
        }

        File.Delete(GetFullPersistentPath(subPath));
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="path">需要读取的文件路径</param>
    /// <returns>返回的是需要读取的文件字节数组</returns>
    public static byte[] ReadFile(string path)
    {
        //如果需要的文件不存在
        if (!File.Exists(path))
        {
            // Callers get null both for a missing file and for an IOException, so they must check
            // for null before decoding.
            return null;
        }

        try
        {
            //打开想要读取的文件
            using FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            //byte数组用来存储向所需的文件中所读取的内存
            byte[] byt = new byte[fs.Length];
            //把读到的内存加载到byte数组之中
            fs.Read(byt, 0, (int) fs.Length);
            //关闭这个文件流
            fs.Close();
            return byt;
        }
        catch (IOException e)
        {
            //抛出错误
            Debuger.Log(string.Format("Read file : {0} occur some error. log : {1}", path, e.StackTrace));
            return null;
        }
    }

    /// <summary>
    /// 创建一个文件
    /// </summary>
    /// <param name="path">文件路径</param>
    /// <param name="bytes">写入的内容</param>
    public static bool WriteFile(string path, byte[] bytes)
    {
        try
        {
            string dir = Path.GetDirectoryName(path);
            // Creates any missing parent folders and does nothing when they already exist, so the
            // first save under a new sub-folder works.
            Directory.CreateDirectory(dir);
            // FileMode.Create truncates an existing file, so each save replaces all earlier
            // content.
            // The using closes the stream when a write fails too.
            using FileStream fs = new FileStream(path, FileMode.Create);
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();
            return true;
        }
        catch (IOException e)
        {
            Debuger.Log(string.Format("Write file : {0} occur some error. log : {1}", path, e.StackTrace));
            return false;
        }
    }
}
