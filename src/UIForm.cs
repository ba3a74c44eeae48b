using UnityEngine;

/// <summary>
/// The form's instance as UIManager sees it: it hands the calls to the UIFormLogic on its object,
/// shows itself on open, hides on close and destroys its object on recycle.
/// </summary>
public class UIForm : MonoBehaviour, IUIForm
{
    private UIFormLogic uiFormLogic;

    public void OnInit(string uiFormAssetName, object userData)
    {
        uiFormLogic = GetComponent<UIFormLogic>();
        uiFormLogic.OnInit(userData);
    }

    public void OnOpen(object userData)
    {
        gameObject.SetActive(true);
    }

    public void OnClose(object userData)
    {
        gameObject.SetActive(false);
    }

    public void OnRecycle()
    {
        Destroy(gameObject);
    }

    public void OnUpdate(float elapseSeconds, float realElapseSeconds)
    {
        uiFormLogic.OnUpdate(elapseSeconds, realElapseSeconds);
    }

    public UIFormLogic OnGetUILogic()
    {
        return uiFormLogic;
    }
}
