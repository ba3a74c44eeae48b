/*
 * Gives ten level buttons that all do the same thing: hide levelBtn, show returnBtn and the
 * tuopanpos object, and call GameControl.Instance.LoadLV with no argument. ReturnMain reverses
 * those three visibility changes, turns firing off and calls GameControl.PaoTuiHui.
 */
using UnityEngine;

public class DemoFrom : UIFormLogic
{
    public GameObject levelBtn;
    public GameObject returnBtn;
    public Transform tuopanpos;

    /// <summary>
    /// LoadLV takes no level argument here, so which button was pressed is not passed on. The nine
    /// methods that follow are identical copies of this one.
    /// </summary>
    public void OpenOneLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    public void OpenTwoLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    public void OpenThreeLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    public void OpenFourLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    public void OpenFiveLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    public void OpenSixLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    public void OpenSevenLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    public void OpenEightLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    public void OpenNineLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    public void OpenTenLevel()
    {
        levelBtn.SetActive(false);
        returnBtn.SetActive(true);
        tuopanpos.gameObject.SetActive(true);
        GameControl.Instance.LoadLV();
    }

    /// <summary>
    /// Restores the visibility that any Open…Level method changed. Calling it twice only repeats
    /// the same settings.
    /// </summary>
    public void ReturnMain()
    {
        levelBtn.SetActive(true);
        returnBtn.SetActive(false);
        tuopanpos.gameObject.SetActive(false);
        // Nothing in this class sets CanFire back to true, so firing stays off until other code
        // enables it.
        GunControl.CanFire = false;
        GameControl.Instance.PaoTuiHui();
    }
}
