/*
 * Keeps one save record in memory, loading it from the file at dataPath on first access. When
 * loading fails, it builds a record through the subclass's FillInitialData and writes it out at
 * once. SaveData raises onStoredPlayerDataUpdated, then writes the current record; ResetData
 * replaces the record with fresh defaults and saves.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

public abstract class SavedDataController<DataType> : MonoBehaviour where DataType : class, new()
{


    /// <summary>
    /// Path handed to AssetUtility for both loading and saving; can be set in the inspector.
    /// </summary>
    [SerializeField]
    private string dataPath = "save/player.json";

    private DataType savedData;

    public DataType SavedData
    {
        get
        {
            // Loaded lazily on first read, so the file is not touched until something needs the
            // data.
            if (savedData == null)
            {
                savedData = LoadData();
            }
            return savedData;
        }
        private set
        {
            savedData = value;
        }
    }

    protected abstract void FillInitialData(DataType initialData);

    public UnityEvent onStoredPlayerDataUpdated = new UnityEvent();

    private DataType LoadData()
    {
        DataType loadedData;
        if (!AssetUtility.LoadData(dataPath, out loadedData))
        {
            // 加载数据失败时，对数据进行初始化
            loadedData = GetInitialData();
            // The field is set before SaveData, whose getter would otherwise find it null and call
            // LoadData again.
            savedData = loadedData;
            SaveData();   // 根据初始化的数据生成数据文件
        }

        return loadedData;

    }


    private DataType GetInitialData()
    {
        DataType initialData = new DataType();
        FillInitialData(initialData);
        return initialData;
    }


    public void SaveData()
    {
        try
        {
            // A failing listener is logged, and the file is still written.
            onStoredPlayerDataUpdated.Invoke();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        AssetUtility.SaveData(dataPath, this.SavedData);
    }


    public void ResetData()
    {
        this.SavedData = GetInitialData();
        SaveData();
    }

}
