/*
 * Runs the end-of-round panel. OnInit fills in the best record and the current score, turns firing
 * off, hides failure, activates revive and starts a 10-second countdown coroutine. The coroutine
 * drains countDownSP and then shows the failure object. Each button handler logs an event, sets
 * the ad type where needed, and then does one of four things: restarts through MainForm and
 * GameControl, shows an interstitial, returns to the main menu, or opens RankForm. The static
 * helpers find the forms by name through GameEntry.uIManager, so they can be called from outside
 * this instance.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;
using Stark.Library;

public class BattleForm : UIFormLogic
{
    public UILabel goodPoint;
    public UILabel benci;//本次数据
    public GameObject failure;//失败弹出页面
    public GameObject revive;//复活页面
    public UISprite countDownSP;//页面倒计时
    public MainMessageBox BattleNoAdsTips;

    #region 生命周期
    protected internal override void OnInit(object userData)
    {
        goodPoint.text = string.Format("Best Record\n{0}", Singleton<GameData>.Instance.GoodPoints);
        benci.text = Singleton<GameData>.Instance.Score.ToString();
        // Firing stays off until Again or StartGame sets GunControl.CanFire back to true.
        // LoadMainMenu leaves it false.
        GunControl.CanFire = false;
        failure.SetActive(false);
        revive.SetActive(true);

        // The same 10 is both the start value and the remaining time, so the fill begins at 1.
        StartCoroutine(PlayCountDownAnim(10f));
    }

    /// <summary>
    /// Does nothing when no form named BattleForm is found. Otherwise it passes title and content
    /// on to NoPlayAds.
    /// </summary>
    public static void ReLoadCurLv(string title, string content)
    {
        UIFormLogic ui = GameEntry.uIManager.GetUIByName("BattleForm");
        if (ui != null)
        {
            BattleForm battle = ui as BattleForm;
            battle.NoPlayAds(title, content);
        }
    }

    public void NoPlayAds(string title, string content)
    {
        BattleNoAdsTips.ShowTips(title, content);
    }

    /// <summary>
    /// Fill is remaining time over start time. For example, with time 10, after 2.5 seconds of
    /// frames time is 7.5 and the fill is 0.75. The last pass can set a value just below 0.
    /// </summary>
    IEnumerator PlayCountDownAnim(float time)
    {
        float startNum = time;
        while (time >= 0)
        {
            // Time.deltaTime is scaled time, so the countdown stops while Time.timeScale is 0.
            time -= Time.deltaTime;
            countDownSP.fillAmount = time / startNum;
            yield return new WaitForEndOfFrame();
            // The check runs after every frame until the failure panel is shown. So the panel opens
            // once 3 seconds have passed (time <= 7), or on the first frame a reward ad is not
            // ready. The loop keeps going until time drops below 0.
            if (!failure.activeSelf && (time <= 7 || !ObdetecAdManager.IsRewardAdReady()))
            {
                // ShowFailure logs an event each time it is called. The activeSelf guard limits
                // that to one call per countdown while failure stays active.
                ShowFailure();
            }
        }
    }

    protected internal override void OnUpdate(float elapseSeconds, float realElapseSeconds)
    {
    }
    #endregion

    #region 点击事件
    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the ad branch runs when deadNum &gt;= argX and
    /// Checkpoints &gt;= level are both true, or when isADShow is true. For example, with argX 3
    /// and level 5, deadNum 3 and Checkpoints 4 with isADShow false go to Again().
    /// </summary>
    public void ReStart()
    {
        Singleton<ObdetecLog>.Instance.LogCustomEvent("32001", "游戏结算界面，点击再来1次次数", "1");
        if (Singleton<GameConfig>.Instance.cloudDict[4].isOpen == 1)
        {
            if (Singleton<GameData>.Instance.deadNum >= Singleton<GameConfig>.Instance.cloudDict[4].argX  && Singleton<GameData>.Instance.Checkpoints >=
                Singleton<GameConfig>.Instance.cloudDict[4].level || Singleton<GameData>.Instance.isADShow)
            {
                // Clearing isADShow here, and deadNum just below, means the next restart shows no
                // ad unless the counters build up again.
                Singleton<GameData>.Instance.isADShow = false;
                GameEntry.gameEntry.adType = AdType.AT_Again;
                // The next ad may come 120 seconds from now. A double keeps those seconds at this
                // size; a float would lose them.
                GameEntry.gameEntry.nextadtime = DateTime.Now.Ticks / 1e7 + 120;
                Singleton<GameData>.Instance.deadNum = 0;
                // Again() is not called on this path, so restarting the round is left to whatever
                // handles the interstitial.
                Singleton<InterstitialAd>.Instance.ShowInterstitialAd();
            }
            else
            {
                Again();
            }
        }
        else
        {
            Again();
        }
    }

    /// <summary>
    /// MainForm is opened before it is looked up. If the lookup returns null, main.StartGame is
    /// skipped, but the firing, GameControl and GameData resets still run.
    /// </summary>
    public static void Again()
    {
        GameEntry.uIManager.CloseUIForm("BattleForm", null);
        GameEntry.uIManager.OpenUIForm("MainForm", null);
        UIFormLogic ui = GameEntry.uIManager.GetUIByName("MainForm");
        if (ui != null)
        {
            MainForm main = ui as MainForm;
            main.StartGame();
        }
        GunControl.CanFire = true;
        GameControl.Instance.AgainStartGame();
        Singleton<GameData>.Instance.CurAchievement.mRewardNum = 0;
        // LoadMainMenu sets isCameraMove to true instead.
        Singleton<GameData>.Instance.isCameraMove = false;
    }

    /// <summary>
    /// Same steps as Again, but it does not call GameControl.AgainStartGame and it logs a different
    /// event.
    /// </summary>
    public static void StartGame()
    {
        GameEntry.uIManager.CloseUIForm("BattleForm", null);
        GameEntry.uIManager.OpenUIForm("MainForm", null);
        UIFormLogic ui = GameEntry.uIManager.GetUIByName("MainForm");
        if (ui != null)
        {
            MainForm main = ui as MainForm;
            main.StartGame();
        }
        GunControl.CanFire = true;
        Singleton<GameData>.Instance.CurAchievement.mRewardNum = 0;
        Singleton<GameData>.Instance.isCameraMove = false;
        Singleton<ObdetecLog>.Instance.LogCustomEvent("2002", "A界面的商业化情景打点", "1");
    }


    public void BackMainHome()
    {
        // The ad type is recorded before the forms switch.
        GameEntry.gameEntry.adType = AdType.AT_Clearance;
        Singleton<ObdetecLog>.Instance.LogCustomEvent("32002", "游戏结算界面，点击主界面按钮次数", "1");
        LoadMainMenu();
    }

    /// <summary>
    /// ReturnMain runs on the current MainForm before BattleForm closes and MainForm is opened
    /// again.
    /// </summary>
    public static void LoadMainMenu()
    {
        UIFormLogic ui = GameEntry.uIManager.GetUIByName("MainForm");
        if (ui != null)
        {
            MainForm main = ui as MainForm;
            main.ReturnMain();
        }
        GameEntry.uIManager.CloseUIForm("BattleForm", null);
        GameEntry.uIManager.OpenUIForm("MainForm", null);
        Singleton<GameData>.Instance.isCameraMove = true;
    }

    public void ShowFailure()
    {
        Singleton<ObdetecLog>.Instance.LogCustomEvent("31003", "游戏失败界面，点击restare次数", "1");
        failure.SetActive(true);
    }

    public void ShowAdvertisement()
    {
        // adType is set to AT_Extra first, then the reward ad is loaded and shown in back-to-back
        // calls.
        GameEntry.gameEntry.adType = AdType.AT_Extra;
        Singleton<ObdetecLog>.Instance.LogCustomEvent("31001", "游戏失败界面，获得3颗额外球奖励（revive）点击次数", "1");
        Singleton<RewardAd>.Instance.LoadRewardAd();
        Singleton<RewardAd>.Instance.ShowRewardAd();
    }
    #endregion

    #region 排行榜
    public void OpenRankForm()
    {
        Singleton<ObdetecLog>.Instance.LogCustomEvent("32003", "游戏结算界面，点击排行榜按钮次数", "1");
        // RankForm opens without closing BattleForm.
        GameEntry.uIManager.OpenUIForm("RankForm", null);
    }

  
    #endregion
}
