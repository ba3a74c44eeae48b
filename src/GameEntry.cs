/*
 * Boots the game from one component. Awake adds the controllers to its own object, loads the
 * resource table, builds the UI manager under a new UIRoot, starts the ads and game data, then
 * opens the main menu and loads a level. Update ticks the UI with scaled and unscaled frame time.
 */
using Stark.Library;
using UnityEngine;

public enum AdType
{
    AT_Again,
    AT_Clearance,
    AT_Extra
}

/// <summary>
/// The start: Unity creates the start scene's object carrying this, and its Awake starts everything.
/// </summary>
public class GameEntry : MonoBehaviour
{
    public static GameEntry gameEntry;
    /// <summary>
    /// Kept static so forms, ads and the player reach the UI manager without holding a reference.
    /// </summary>
    public static UIManager uIManager;

    public GameDataController gameDataController;
    public AdType adType;
    public double nextadtime;

    private void Awake()
    {
        gameEntry = this;
        gameDataController = gameObject.AddComponent<GameDataController>();
        gameObject.AddComponent<TimesOfPlayController>();
        gameObject.AddComponent<GameControl>();

        ResourceManager.Init();
        ResourceManager.InitResourceConfig(Resources.Load<TextAsset>(AssetUtility.GetResConfigAsset("ResourceConfig")));
        uIManager = new UIManager();
        uIManager.SetRoot(new GameObject("UIRoot").transform);

        ObdetecAdManager.Init();
        Singleton<GameData>.Instance.InitData();
        uIManager.OpenUIForm("MainForm");
        // The level waits behind the menu.
        GameControl.Instance.LoadLV();
    }

    private void Update()
    {
        uIManager.Update(Time.deltaTime, Time.unscaledDeltaTime);
    }
}
