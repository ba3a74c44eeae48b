/*
 * Checks what the fixture's start leaves behind and the UI and resource layers under it: the main
 * form under UIRoot, the save file, resource table rows that load on demand, and how the UI
 * manager opens, reuses, closes and later recycles forms. Closing takes a form out of the manager
 * at once, but it is only detached on the next frame, so several tests advance a frame before
 * checking. The last tests cover forms added from asset callbacks, objects put under UIRoot, a
 * button's analytics line and the streaming-assets URL for each platform.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using static GameFixture;

[Collection("Game")]
public class StartTests
{
    [Fact]
    public void StartOpensMainFormAndWritesTheSave()
    {
        Assert.IsType<MainForm>(GameEntry.uIManager.GetUIByName("MainForm"));
        Assert.Equal(GameObject.Find("UIRoot").transform, Form<MainForm>().transform.parent);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "save/player.json")));
    }

    [Fact]
    public void ResourceTableRegistersRowsAndLoadsThemLazily()
    {
        // Level10 comes from the table the game read at start.
        Assert.NotNull(ResourceManager.GetResource("Model", "BuildRes/Models/Level10"));

        // A row is an id, a name, a folder and a type; a Form row is registered under folder/name
        // and loaded only when first asked for.
        ResourceManager.AnalyzeSingleLine(new[] { "1", "Probe", "BuildRes/UI/UIForms", "Form" });
        ResourceBase probe = ResourceManager.GetResource("Form", "BuildRes/UI/UIForms/Probe");
        Assert.False(probe.isLoaded);
        Assert.Equal("Probe", ResourceManager.GetUIFormObj("Probe").name);
        Assert.True(probe.isLoaded);

        ResourceManager.AnalyzeSingleLine(new[] { "1", "Stone", "BuildRes/Models/Materials", "Material" });
        Assert.Equal("Stone", ResourceManager.GetMaterial("Stone").name);

        // A Sound row is not registered, and a path never registered gives null and cannot be
        // loaded.
        ResourceManager.AnalyzeSingleLine(new[] { "1", "Beep", "Sounds", "Sound" });
        Assert.Null(ResourceManager.GetResource("Sound", "Sounds/Beep"));
        Assert.Null(ResourceManager.GetResource("Form", "BuildRes/UI/UIForms/Nowhere"));
        Assert.False(ResourceManager.StartLoadResource("Form", "BuildRes/UI/UIForms/Nowhere"));
    }

    [Fact]
    public void ReopenCallsOnlyOnOpenAndCloseRecyclesOnTheNextUpdate()
    {
        Singleton<GameData>.Instance.Score = 5;
        BattleForm battle = OpenFresh<BattleForm>();
        Assert.Equal("5", battle.benci.text);

        // Opening a hidden form again reuses the same instance and shows it; its text still reads
        // 5, so the step that filled it from the score did not run again.
        battle.gameObject.SetActive(false);
        Singleton<GameData>.Instance.Score = 6;
        GameEntry.uIManager.OpenUIForm("BattleForm");
        Assert.Same(battle, Form<BattleForm>());
        Assert.True(battle.gameObject.activeSelf);
        Assert.Equal("5", battle.benci.text);

        Transform uiRoot = battle.transform.parent;
        // Close removes the form from the manager and hides it, but it stays under UIRoot until
        // the next frame detaches it.
        GameEntry.uIManager.CloseUIForm("BattleForm");
        Assert.Null(GameEntry.uIManager.GetUIByName("BattleForm"));
        Assert.False(battle.gameObject.activeSelf);
        Assert.Same(uiRoot, battle.transform.parent);
        EngineLoop.Frame(0.1f);
        Assert.Null(battle.transform.parent);
    }

    /// <summary>
    /// A form that closes itself and opens another in its OnUpdate.
    /// </summary>
    private class SelfClosingForm : IUIForm
    {
        public void OnInit(string uiFormAssetName, object userData) { }
        public void OnOpen(object userData) { }
        public void OnClose(object userData) { }
        public void OnRecycle() { }
        public UIFormLogic OnGetUILogic() { return null; }

        /// <summary>
        /// Changing the form set from inside OnUpdate checks that the manager's update pass copes
        /// with a close and an open while it runs.
        /// </summary>
        public void OnUpdate(float elapseSeconds, float realElapseSeconds)
        {
            GameEntry.uIManager.CloseUIForm("SelfClosing");
            GameEntry.uIManager.OpenUIForm("AboutForm");
        }
    }

    [Fact]
    public void AFormMayCloseAndOpenFormsInItsUpdate()
    {
        Recycle("AboutForm");
        // The private form dictionary is reached through reflection to add a form the manager
        // never opened itself.
        var forms = (Dictionary<string, IUIForm>)typeof(UIManager).GetField("m_UIForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameEntry.uIManager);
        forms.Add("SelfClosing", new SelfClosingForm());
        EngineLoop.Frame(0.1f);
        Assert.IsType<AboutForm>(GameEntry.uIManager.GetUIByName("AboutForm"));
        // The self-closing form is gone from the dictionary only after a second frame.
        EngineLoop.Frame(0.1f);
        Assert.False(forms.ContainsKey("SelfClosing"));
        Recycle("AboutForm");
    }

    [Fact]
    public void LoadedAssetsOpenAndObjectsJoinTheUIRoot()
    {
        GameEntry.uIManager.CloseUIForm("AboutForm");
        // Calling the load callback directly opens AboutForm as if its asset had just loaded.
        GameEntry.uIManager.LoadAssetCallbacks("AboutForm", null, null);
        Assert.IsType<AboutForm>(GameEntry.uIManager.GetUIByName("AboutForm"));
        GameEntry.uIManager.CloseUIForm("AboutForm");

        Transform tips = new GameObject("Tips").transform;
        GameEntry.uIManager.SetUIRootParent(tips);
        Assert.Equal("UIRoot", tips.parent.gameObject.name);
        Object.Destroy(tips.gameObject);
    }

    [Fact]
    public void ButtonLogsItsAnalyticsEvent()
    {
        BattleForm battle = OpenFresh<BattleForm>();
        // Opening the rank form from the battle form prints analytics event 32003; both forms are
        // closed afterwards.
        string log = Output(battle.OpenRankForm);
        Assert.Contains("[ObdetecLog] 32003", log);
        Form<RankForm>().Close();
        battle.Close();
    }

    [Fact]
    public void StreamingUrlFollowsThePlatform()
    {
        try
        {
            Application.platform = RuntimePlatform.WindowsEditor;
            Assert.Equal(Application.streamingAssetsPath + "/", AssetUtility.GetStreamingUrl());
            Application.platform = RuntimePlatform.IPhonePlayer;
            Assert.Equal("file://" + Application.streamingAssetsPath + "/", AssetUtility.GetStreamingUrl());
            Application.platform = RuntimePlatform.Android;
            Assert.Equal("jar:file://" + Application.dataPath + "!/assets/", AssetUtility.GetStreamingUrl());
            Application.platform = RuntimePlatform.LinuxPlayer;
            Assert.Equal(Application.streamingAssetsPath + "/", AssetUtility.GetStreamingUrl());
        }
        finally
        {
            // The finally puts LinuxPlayer back, as the ad manager test also does, even when an
            // assertion fails.
            Application.platform = RuntimePlatform.LinuxPlayer;
        }
    }
}
