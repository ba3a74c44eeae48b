/// <summary>
/// The calls a form instance receives through its life, plus access to its logic.
/// </summary>
public interface IUIForm
{
    void OnInit(string uiFormAssetName, object userData);
    void OnOpen(object userData);
    void OnClose(object userData);
    void OnRecycle();
    void OnUpdate(float elapseSeconds, float realElapseSeconds);
    UIFormLogic OnGetUILogic();
}
