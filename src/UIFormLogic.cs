using UnityEngine;

/// <summary>
/// Base of every form's behaviour. A form's asset name is its class name.
/// </summary>
public class UIFormLogic : MonoBehaviour
{
    protected internal virtual void OnInit(object userData)
    {
    }

    protected internal virtual void OnUpdate(float elapseSeconds, float realElapseSeconds)
    {
    }

    /// <summary>
    /// The back button: closes this form.
    /// </summary>
    public void Close()
    {
        GameEntry.uIManager.CloseUIForm(GetType().Name);
    }
}
