using UnityEngine;

public class MainForm : UIFormLogic
{
    public GameObject startBtn;

    /// <summary>
    /// The round goes on with the level that is loaded.
    /// </summary>
    public void StartGame()
    {
        startBtn.SetActive(false);
        GunControl.CanFire = true;
    }

    /// <summary>
    /// Back on the menu, a new round waits.
    /// </summary>
    public void ReturnMain()
    {
        startBtn.SetActive(true);
        GameControl.Instance.AgainStartGame();
    }
}
