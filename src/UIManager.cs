/*
 * Keeps the open UI forms in a dictionary keyed by asset name and instantiates a form's prefab
 * under a shared root on first open. Closing runs OnClose at once but defers OnRecycle to the next
 * Update through a queue. SetRoot should run before any form opens, because CreateUIForm parents
 * new instances to uiRoot.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager
{

    /// <summary>
    /// Holds only open forms; a closed form is removed from here at once and waits in
    /// m_RecycleQueue until the next Update.
    /// </summary>
    private readonly Dictionary<string,IUIForm> m_UIForm;

    private Transform uiRoot; 
    private readonly LinkedList<IUIForm> m_RecycleQueue;

    public UIManager()
    {
        m_UIForm = new Dictionary<string, IUIForm>();
        m_RecycleQueue = new LinkedList<IUIForm>();
        
    }

    public void SetRoot(Transform trans)
    {
        uiRoot = trans;
    }

    public void Update(float elapseSeconds, float realElapseSeconds)
    {
        // Draining the recycle queue first means forms closed since the last frame get OnRecycle
        // before the live forms update, and get no OnUpdate. The live forms are updated from a
        // copy, so a form may close itself or open another in its OnUpdate.
        while (m_RecycleQueue.Count > 0)
        {
            var uiForm = m_RecycleQueue.First.Value;
            m_RecycleQueue.RemoveFirst();
            uiForm.OnRecycle();
        }

        foreach (var uiForm in new List<IUIForm>(m_UIForm.Values))
        {
            uiForm.OnUpdate(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }

    
    public void OpenUIForm(string uiFormAssetName,object userData = null)
    {
        //如果字典存在 说明已经实例化过并且已经加载到场景上
        //直接调用该UI的OnOpen
        if (m_UIForm.ContainsKey(uiFormAssetName))
        {
            // An already-open name gets OnOpen again on the same instance, without OnInit and
            // without a new copy.
            m_UIForm[uiFormAssetName].OnOpen(userData);
            return;
        }
        var asset = ResourceManager.GetUIFormObj(uiFormAssetName);
        InternalOpenUIForm(uiFormAssetName,asset,userData);
    }

    public void CloseUIForm(string uiFormAssetName,object userData = null)
    {
        if (!m_UIForm.ContainsKey(uiFormAssetName))
        {
            return;
        }

        m_UIForm[uiFormAssetName].OnClose(userData);
        m_RecycleQueue.AddLast(m_UIForm[uiFormAssetName]);
        // Removing the key now means opening the same name again before the next Update builds a
        // new instance, while the old one still waits for OnRecycle.
        m_UIForm.Remove(uiFormAssetName);
    }

    public void LoadAssetCallbacks(string assetName, object asset,object userData)
    {
        InternalOpenUIForm(assetName,asset,userData);
    }

    private void InternalOpenUIForm(string uiFormAssetName, object uiFormInstance, object userData)
    {
        var uiForm = CreateUIForm(ResourceManager.GetUIFormObj(uiFormAssetName),userData);
        uiForm.OnInit(uiFormAssetName,userData);
        uiForm.OnOpen(userData);
        // Added after OnInit and OnOpen. Dictionary.Add throws ArgumentException for a name that
        // is already open, and only OpenUIForm checks for that first.
        m_UIForm.Add(uiFormAssetName,uiForm);
    }

    public IUIForm CreateUIForm(object uiFormInstance,object userData)
    {
        // The cast gives null when the asset is not a GameObject, which leads to the error log and
        // a null result.
        var uiForm = Object.Instantiate((Object) uiFormInstance) as GameObject;
        if (uiForm == null)
        {
            Debuger.LogError("UI form instance is invalid.");
            return null;
        }
        

        Transform trans = uiForm.transform;
        trans.SetParent(uiRoot);
        // SetParent keeps the world position by default, so the local position and scale are reset
        // to put the form at the root's origin at unit scale.
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        
        return uiForm.GetOrAddComponent<UIForm>();
    }

    public UIFormLogic GetUIByName(string uiName)
    {
        if (m_UIForm.ContainsKey(uiName))
        {
            // Returns null for a name that is not open.
            return m_UIForm[uiName].OnGetUILogic();
        }

        return null;
    }

    public void SetUIRootParent(Transform trans)
    {
        trans.parent = uiRoot;
    }

}
