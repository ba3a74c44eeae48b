/*
 * Plays rounds through the shared game from GameFixture: starting, losing, restarting, reviving
 * and leaving a round. It checks the level object under GameControl, the score and death count,
 * which ad kind is chosen and what the forms show. Forms are driven by calling their button
 * methods and closing them through the UI manager, and frames are advanced by hand with
 * EngineLoop.Frame, so anything the game defers shows only after a frame. The last tests check how
 * the ad bridge is picked per platform and that listener callbacks are queued to run on a later
 * frame, from any thread.
 */
using System;
using System.Reflection;
using System.Threading;
using Stark.Library;
using UnityEngine;
using Xunit;
using static GameFixture;

[Collection("Game")]
public class RoundTests
{
    /// <summary>
    /// The current level is the first child of GameControl, or null when none is loaded, as after
    /// the level picker returns.
    /// </summary>
    private static Transform Level()
    {
        return GameControl.Instance.transform.childCount == 0 ? null : GameControl.Instance.transform.GetChild(0);
    }

    private static BattleForm LoseRound()
    {
        // Recycling first means GameOver opens a fresh BattleForm rather than one an earlier test
        // left open.
        Recycle("BattleForm");
        GameControl.Instance.GameOver();
        return Form<BattleForm>();
    }

    [Fact]
    public void StartGameAndReturnMainStartAFreshRound()
    {
        MainForm main = Form<MainForm>();
        main.StartGame();
        Assert.False(main.startBtn.activeSelf);
        Assert.True(GunControl.CanFire);

        Transform level = Level();
        Singleton<GameData>.Instance.Score = 9;
        main.ReturnMain();
        Assert.True(main.startBtn.activeSelf);
        Assert.Equal(0, Singleton<GameData>.Instance.Score);
        // Returning to the menu loads a new copy of the first level; the stub's Destroy removes
        // the old one at once, so exactly one child is left.
        Assert.NotSame(level, Level());
        Assert.Equal("Level1(Clone)", Level().gameObject.name);
        Assert.Equal(1, GameControl.Instance.transform.childCount);
    }

    [Fact]
    public void GameOverOpensTheGameOverScreen()
    {
        GameData gameData = Singleton<GameData>.Instance;
        gameData.GoodPoints = 12;
        gameData.Score = 3;
        gameData.deadNum = 0;
        BattleForm battle = LoseRound();
        Assert.Equal(1, gameData.deadNum);
        Assert.Equal("Best Record\n12", battle.goodPoint.text);
        Assert.Equal("3", battle.benci.text);
        Assert.False(GunControl.CanFire);
        Assert.False(battle.failure.activeSelf);

        // The failure panel shows only after two frames; by then the countdown fill has started to
        // drop and analytics event 31003 was printed exactly once.
        string log = Output(() =>
        {
            EngineLoop.Frame(0.1f);
            EngineLoop.Frame(0.1f);
        });
        Assert.True(battle.failure.activeSelf);
        Assert.True(battle.countDownSP.fillAmount < 1);
        Assert.Single(log.Split('\n'), line => line.Contains("[ObdetecLog] 31003"));
    }

    [Fact]
    public void ReStartRestartsTheRoundAfterTheInterstitialOnceDeathsAddUp()
    {
        GameData gameData = Singleton<GameData>.Instance;
        gameData.deadNum = 0;
        // 50 is far in the past on the DateTime.Now.Ticks / 1e7 scale (seconds since year 1), so
        // the ad timer is already due and the death count decides when the interstitial is tried.
        GameEntry.gameEntry.nextadtime = 50;
        for (int round = 1; round <= 2; round++)
        {
            gameData.Score = 4;
            Transform level = Level();
            BattleForm battle = LoseRound();
            string log = Output(battle.ReStart);

            // Only the second death asks whether an interstitial is ready, and that same restart
            // sets the death count back to 0.
            Assert.Equal(round == 2, log.Contains("IsInterstitialAdReady() called"));
            Assert.Equal(round == 2 ? 0 : 1, gameData.deadNum);
            Assert.Null(GameEntry.uIManager.GetUIByName("BattleForm"));
            Assert.False(Form<MainForm>().startBtn.activeSelf);
            Assert.True(GunControl.CanFire);
            Assert.Equal(0, gameData.Score);
            Assert.NotSame(level, Level());
        }
        Assert.Equal(AdType.AT_Again, GameEntry.gameEntry.adType);
        // After the interstitial path the next ad time lies about 110 to 120 seconds ahead, on the
        // same seconds scale.
        Assert.InRange(GameEntry.gameEntry.nextadtime - DateTime.Now.Ticks / 1e7, 110, 120);
    }

    [Fact]
    public void BackMainHomeReturnsToTheMenu()
    {
        Form<MainForm>().StartGame();
        BattleForm battle = LoseRound();
        battle.BackMainHome();
        Assert.Equal(AdType.AT_Clearance, GameEntry.gameEntry.adType);
        Assert.Null(GameEntry.uIManager.GetUIByName("BattleForm"));
        Assert.True(Form<MainForm>().startBtn.activeSelf);
        Assert.True(Singleton<GameData>.Instance.isCameraMove);
    }

    [Fact]
    public void ReviveShowsTheNoAdTipsOrContinuesWithThreeMoreBalls()
    {
        BattleForm battle = LoseRound();
        // With no reward ad ready, asking for the revive video shows the no-video tips instead.
        battle.ShowAdvertisement();
        Assert.Equal(AdType.AT_Extra, GameEntry.gameEntry.adType);
        Assert.Equal("No video", battle.BattleNoAdsTips.title.text);
        Assert.NotEmpty(battle.BattleNoAdsTips.content.text);

        int balls = Singleton<GameData>.Instance.PaodanNum;
        Transform level = Level();
        // Calling the reward callback directly acts as a watched video: PaodanNum rises by three,
        // the battle form closes and the round goes on with the same level.
        Singleton<RewardAd>.Instance.OnRewardAdRewarded();
        Assert.Equal(balls + 3, Singleton<GameData>.Instance.PaodanNum);
        Assert.Null(GameEntry.uIManager.GetUIByName("BattleForm"));
        Assert.False(Form<MainForm>().startBtn.activeSelf);
        Assert.Same(level, Level());
    }

    [Fact]
    public void LevelPickerLoadsALevelAndReturnRemovesIt()
    {
        DemoFrom picker = OpenFresh<DemoFrom>();
        picker.OpenThreeLevel();
        Assert.False(picker.levelBtn.activeSelf);
        Assert.True(picker.returnBtn.activeSelf);
        Assert.True(picker.tuopanpos.gameObject.activeSelf);
        Assert.NotNull(Level());

        picker.ReturnMain();
        Assert.True(picker.levelBtn.activeSelf);
        Assert.False(picker.returnBtn.activeSelf);
        Assert.False(GunControl.CanFire);
        Assert.Null(Level());
        picker.Close();
        // LoadLV puts a level back under GameControl, since returning from the picker left none
        // and the other round tests expect one.
        GameControl.Instance.LoadLV();
    }

    [Fact]
    public void AboutFormOpensAndCloses()
    {
        AboutForm about = OpenFresh<AboutForm>();
        Assert.True(about.gameObject.activeInHierarchy);
        about.Close();
        Assert.Null(GameEntry.uIManager.GetUIByName("AboutForm"));
        // Close drops the form from the manager at once, but its object leaves the scene only when
        // the next frame recycles it.
        EngineLoop.Frame(0.1f);
        Assert.Null(GameObject.Find("AboutForm(Clone)"));
    }

    [Fact]
    public void AdManagerNeedsInitAndPicksTheBridgeByPlatform()
    {
        // The private static bridge is cleared through reflection; Assert.Throws then needs a
        // plain Exception, not a subclass, from calls made before Init.
        FieldInfo bridge = typeof(ObdetecAdManager).GetField("_bridge", BindingFlags.NonPublic | BindingFlags.Static);
        try
        {
            bridge.SetValue(null, null);
            Assert.Throws<Exception>(() => ObdetecAdManager.IsRewardAdReady());

            Application.platform = RuntimePlatform.Android;
            ObdetecAdManager.Init();
            Assert.Equal("AndroidBridge", bridge.GetValue(null).GetType().Name);
            Assert.False(ObdetecAdManager.IsRewardAdReady());
        }
        finally
        {
            // The finally puts the Linux platform back and runs Init again, so later tests get the
            // dummy bridge even if an assertion failed.
            Application.platform = RuntimePlatform.LinuxPlayer;
            ObdetecAdManager.Init();
        }
        Assert.Equal("DummyBridge", bridge.GetValue(null).GetType().Name);
    }

    [Fact]
    public void ListenerCallbacksRunOnTheNextFrame()
    {
        bool loaded = false;
        // The success callback only queues the action; it runs inside the next frame.
        new LoadListener(() => loaded = true, null).onAdLoadSuccess();
        Assert.False(loaded);
        EngineLoop.Frame(0.1f);
        Assert.True(loaded);
    }

    [Fact]
    public void CallbacksQueuedFromTheSdkThreadEachRunOnce()
    {
        int ran = 0;
        // A million calls from a second thread give the queue many chances to lose or repeat an
        // action while frames drain it.
        const int count = 1000000;
        Thread sdk = new Thread(() =>
        {
            for (int i = 0; i < count; i++)
            {
                Loom.Instance.ExecuteOnMainThread(() => ran++);
            }
        });
        sdk.Start();
        // Frames keep draining while the thread is still adding; the actions run inside these
        // frames, on this thread.
        while (sdk.IsAlive)
        {
            EngineLoop.Frame(0f);
        }
        // One more frame drains what was queued after the loop's last frame and before the thread
        // ended.
        EngineLoop.Frame(0f);
        Assert.Equal(count, ran);
    }
}
